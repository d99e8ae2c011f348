/*
 * Turns the one command-line argument into a hand-built std.basic_string, opens a PinpadVerifone
 * with it, then reads the port's DCB and timeouts back through the handle the pad keeps at its
 * start and prints them. Exit code 2 means a wrong argument count, 1 an IOException while opening,
 * and 0 success.
 */
using System;
using System.IO;

namespace d.Ejemplo
{
    /// <summary>
    /// Sets up a PinpadVerifone on the port named by the first argument at 9600 baud, 8 data bits,
    /// no parity, one stop bit and 3000 ms, and prints what the port then reports.
    /// </summary>
    internal static class Program
    {
        private static unsafe int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: mono Ejemplo.exe PORT");
                return 2;
            }
            // Capacity is 15 for inline text and the length otherwise: "COM3" gives size 4 and
            // capacity 15.
            std.basic_string puerto = default;
            // Names under 16 chars go in the string's inline buffer; longer ones get a heap block
            // one byte longer for the terminating 0, so a 20-char name takes 21 bytes.
            sbyte* texto = (args[0].Length < 16) ? (sbyte*)&puerto : (sbyte*)Module1.@new((ulong)args[0].Length + 1);
            for (int i = 0; i < args[0].Length; i++)
            {
                texto[i] = (sbyte)args[0][i];
            }
            texto[args[0].Length] = 0;
            if (args[0].Length >= 16)
            {
                *(sbyte**)&puerto = texto;
            }
            *(ulong*)((byte*)&puerto + 16) = (ulong)args[0].Length;
            *(ulong*)((byte*)&puerto + 24) = (args[0].Length < 16) ? 15uL : (ulong)args[0].Length;
            Configuracion config = default;
            *(uint*)&config = 9600u;
            ((byte*)&config)[4] = 8;
            PinpadVerifone pad = default;
            try
            {
                // The ctor copies the name into the pad, so the local string is freed in finally
                // whether or not opening succeeds.
                Module1.ctor(&pad, &puerto, &config, 3000u);
            }
            catch (IOException ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
            finally
            {
                Module1.dtor(&puerto);
            }
            void* handle = *(void**)&pad;
            _DCB dcb = default;
            _COMMTIMEOUTS timeouts = default;
            Module1.GetCommState(handle, &dcb);
            Module1.GetCommTimeouts(handle, &timeouts);
            byte* estado = (byte*)&dcb;
            // Parity 0, 1 and 2 print as N, O and E, and the last value is
            // ReadTotalTimeoutConstant.
            Console.WriteLine("{0}: {1} baud, {2} data bits, parity {3}, {4} stop bits, read timeout {5} ms", args[0], *(uint*)(estado + 4), estado[18], "NOE"[estado[19]], (estado[20] == 2) ? 2 : 1, *(uint*)((byte*)&timeouts + 8));
            Module1.CloseHandle(handle);
            // Frees the pad's own copy of the port name at +8.
            Module1.dtor((std.basic_string*)((byte*)&pad + 8));
            return 0;
        }
    }
}
