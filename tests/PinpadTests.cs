/*
 * Opens each pad type on a pseudo-terminal and reads the line settings back with tcgetattr to see
 * what the constructor set. Pty owns the terminal pair and decodes the speed, control flags and
 * read timeout from a raw termios buffer. Config lays out a Configuracion byte by byte, and SetUp
 * builds the port name as a basic_string, constructs the pad and always frees its own name. Close
 * releases the handle and the pad's name string, so each constructed pad must be closed once. The
 * pad's fields are read at fixed offsets: the handle at 0, the name at 8, the baud at 40, the data
 * bits at 44 and the time limit at 48.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;

namespace d.Tests
{
    /// <summary>
    /// A pseudo-terminal from libc's openpty; its settings are read back from the terminal.
    /// </summary>
    internal sealed class Pty : IDisposable
    {
        [DllImport("libc")] private static extern int openpty(out int master, out int slave, byte[] name, IntPtr termp, IntPtr winp);
        [DllImport("libc")] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] private static extern uint cfgetospeed(byte[] termios);
        [DllImport("libc")] internal static extern int close(int fd);

        private readonly int master, slave;
        internal readonly string Name;
        internal uint Speed, Cflag, Vtime;

        internal Pty()
        {
            // openpty writes the slave's path, NUL-terminated, into this buffer. The text up to
            // the first zero is the name.
            byte[] name = new byte[128];
            Assert.Equal(0, openpty(out master, out slave, name, IntPtr.Zero, IntPtr.Zero));
            Name = Encoding.ASCII.GetString(name, 0, Array.IndexOf(name, (byte)0));
        }

        internal void Read()
        {
            // 60 bytes cover the termios layout read here. c_cflag is the third 4-byte word, at
            // offset 8, and c_cc starts at offset 17, with VTIME at index 5.
            byte[] termios = new byte[60];
            Assert.Equal(0, tcgetattr(slave, termios));
            Speed = cfgetospeed(termios);
            Cflag = BitConverter.ToUInt32(termios, 8);
            Vtime = termios[17 + 5];
        }

        public void Dispose()
        {
            close(slave);
            close(master);
        }
    }

    public unsafe class PinpadTests
    {
        /// <summary>
        /// Linux termios constants: the speed codes for 9600 and 19200 baud and the flag bits
        /// compared below.
        /// </summary>
        private const uint B9600 = 13, B19200 = 14, CSIZE = 0x30, CS8 = 0x30, CSTOPB = 0x40, PARODD = 0x200;

        private static Configuracion Config(uint baud, byte dataBits, byte parity, byte stopBits)
        {
            // The baud is a uint at offset 0. Data bits, parity and stop bits follow as single
            // bytes at offsets 4, 5 and 6.
            Configuracion config = default;
            *(uint*)&config = baud;
            ((byte*)&config)[4] = dataBits;
            ((byte*)&config)[5] = parity;
            ((byte*)&config)[6] = stopBits;
            return config;
        }

        private static void SetUp(int kind, Pinpad* pad, string port, Configuracion config, uint maxTiempo)
        {
            std.basic_string name = default;
            Text.Set(&name, port);
            // The constructor keeps its own copy of the name, so the local string is freed
            // whatever the constructor does.
            try
            {
                if (kind == 0) Module1.ctor((PinpadDalvano*)pad, &name, &config, maxTiempo);
                else if (kind == 1) Module1.ctor((PinpadIngenico*)pad, &name, &config, maxTiempo);
                else Module1.ctor((PinpadVerifone*)pad, &name, &config, maxTiempo);
            }
            finally
            {
                Module1.dtor(&name);
            }
        }

        private static void Close(Pinpad* pad)
        {
            // The handle is the first word. The name string at offset 8 is freed separately.
            Module1.CloseHandle(*(void**)pad);
            Module1.dtor((std.basic_string*)((byte*)pad + 8));
        }

        [Fact]
        public void EachPadSetsUpItsPort()
        {
            for (int kind = 0; kind < 3; kind++)
            {
                using (Pty pty = new Pty())
                {
                    Pinpad pad = default;
                    SetUp(kind, &pad, pty.Name, Config(9600u, 8, 0, 0), 3000u);
                    pty.Read();
                    // A handle of -1 marks a port that failed to open.
                    Assert.True(*(void**)&pad != (void*)(-1));
                    Assert.Equal(pty.Name, Text.Get((std.basic_string*)((byte*)&pad + 8)));
                    Assert.Equal(9600u, *(uint*)((byte*)&pad + 40));
                    Assert.Equal(8, ((byte*)&pad)[44]);
                    Assert.Equal(3000u, *(uint*)((byte*)&pad + 48));
                    Assert.Equal(B9600, pty.Speed);
                    Assert.Equal(CS8, pty.Cflag & (CSIZE | PARODD | CSTOPB));
                    // The time limit reaches VTIME in tenths of a second: 3000 ms gives 30.
                    Assert.Equal(30u, pty.Vtime);
                    Close(&pad);
                }
            }
            // Storage as @new hands it over, still holding an earlier text's block and capacity.
            using (Pty pty = new Pty())
            {
                std.basic_string earlier = default;
                Text.Set(&earlier, "an earlier text, on the heap");
                // 56 bytes cover the pad's fields through the time limit at offset 48. The string
                // bits copied to offset 8 leave a live heap pointer there.
                Pinpad* raw = (Pinpad*)Module1.@new(56uL);
                *(std.basic_string*)((byte*)raw + 8) = earlier;
                SetUp(2, raw, pty.Name, Config(9600u, 8, 0, 0), 3000u);
                // The earlier block is still readable after construction, so the constructor has
                // not freed it. earlier is freed once, below.
                Assert.Equal("an earlier text, on the heap", Text.Get(&earlier));
                Assert.Equal(pty.Name, Text.Get((std.basic_string*)((byte*)raw + 8)));
                Close(raw);
                Module1.delete(raw);
                Module1.dtor(&earlier);
            }
        }

        /// <summary>
        /// A pseudo-terminal forces 8 data bits and clears the parity enable, so odd against even
        /// (PARODD) and two stop bits against one (CSTOPB) are what it can show.
        /// </summary>
        [Fact]
        public void ParityAndStopBitsReachTheTerminal()
        {
            using (Pty pty = new Pty())
            {
                Pinpad pad = default;
                // Parity 1 with stop bits 2 is expected to give PARODD and CSTOPB, and 500 ms
                // gives a VTIME of 5.
                SetUp(2, &pad, pty.Name, Config(19200u, 8, 1, 2), 500u);
                pty.Read();
                Assert.Equal(B19200, pty.Speed);
                Assert.Equal(PARODD | CSTOPB, pty.Cflag & (PARODD | CSTOPB));
                Assert.Equal(5u, pty.Vtime);
                Close(&pad);
                // Parity 2 with stop bits 0 clears both bits, giving even parity and one stop bit.
                SetUp(2, &pad, pty.Name, Config(9600u, 8, 2, 0), 3000u);
                pty.Read();
                Assert.Equal(0u, pty.Cflag & (PARODD | CSTOPB));
                Close(&pad);
            }
        }

        [Fact]
        public void APortThatDoesNotOpenOrRefusesItsSettingsThrows()
        {
            // One stack slot serves both failed set-ups.
            Pinpad* pad = stackalloc Pinpad[1];
            IOException missing = Assert.Throws<IOException>(() => SetUp(0, pad, "/dev/pinpad-missing", Config(9600u, 8, 0, 0), 3000u));
            Assert.Contains("/dev/pinpad-missing", missing.Message);
            using (Pty pty = new Pty())
            {
                // 12345 is not a standard speed, so the port opens but its settings are refused.
                // The handle left in the pad is -1.
                IOException refused = Assert.Throws<IOException>(() => SetUp(1, pad, pty.Name, Config(12345u, 8, 0, 0), 3000u));
                Assert.Contains(pty.Name, refused.Message);
                Assert.True(*(void**)pad == (void*)(-1));
            }
            // The name string at offset 8 is still released after the failures.
            Module1.dtor((std.basic_string*)((byte*)pad + 8));
        }
    }
}
