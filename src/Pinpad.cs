using System.IO;

namespace d
{
    internal partial class Module1
    {
        /// <summary>
        /// Pinpad layout: +0 the port handle, +8 the port name, +40 the Configuracion (+0 baud
        /// rate, +4 data bits, +5 parity, +6 stop bits, as the same _DCB fields encode them), +48
        /// maxTiempo. A port that does not open or refuses its settings throws IOException, and a
        /// port that was opened is closed first.
        /// </summary>
        internal unsafe static void ctor(Pinpad* b, std.basic_string* puerto, Configuracion* config, uint maxTiempo)
        {
            std.basic_string* nombre = (std.basic_string*)((byte*)b + 8);
            // The pad's storage is raw: its name starts empty before it takes the port's.
            _Tidy(nombre, false, 0uL);
            op_Assign(nombre, puerto);
            *(Configuracion*)((byte*)b + 40) = *config;
            *(uint*)((byte*)b + 48) = maxTiempo;
            sbyte* texto = (16 <= *(ulong*)((byte*)nombre + 24)) ? *(sbyte**)nombre : (sbyte*)nombre;
            // GENERIC_READ | GENERIC_WRITE, no sharing, OPEN_EXISTING.
            void* handle = CreateFileA(texto, 3221225472u, 0u, null, 3u, 0u, null);
            *(void**)b = handle;
            if (handle == (void*)(-1))
            {
                throw new IOException("The port " + new string(texto) + " could not be opened.");
            }
            _DCB dcb = default(_DCB);
            _COMMTIMEOUTS timeouts = default(_COMMTIMEOUTS);
            *(uint*)(&dcb) = 28u;
            bool ok = GetCommState(handle, &dcb) != 0;
            *(uint*)((byte*)(&dcb) + 4) = *(uint*)config;
            *((byte*)(&dcb) + 18) = *((byte*)config + 4);
            *((byte*)(&dcb) + 19) = *((byte*)config + 5);
            *((byte*)(&dcb) + 20) = *((byte*)config + 6);
            ok = ok && SetCommState(handle, &dcb) != 0 && GetCommTimeouts(handle, &timeouts) != 0;
            // ReadTotalTimeoutConstant and WriteTotalTimeoutConstant.
            *(uint*)((byte*)(&timeouts) + 8) = maxTiempo;
            *(uint*)((byte*)(&timeouts) + 16) = maxTiempo;
            // PURGE_TXCLEAR | PURGE_RXCLEAR.
            ok = ok && SetCommTimeouts(handle, &timeouts) != 0 && PurgeComm(handle, 12u) != 0;
            if (!ok)
            {
                CloseHandle(handle);
                *(void**)b = (void*)(-1);
                throw new IOException("The port " + new string(texto) + " refused its settings.");
            }
        }
    }
}
