// Stand-in for the radio, not part of the program: these machines lack the device, so this
// plays the radio's side of the protocol that ProgramTools speaks, on its end of a
// pseudo-terminal pair, against a memory that lasts while it runs.
using System;
using System.IO.Ports;
using System.Text;

namespace MELLATIA.Stubs
{
    public class RadioStandIn
    {
        /// <summary>
        /// Channels at 0x0000 to 0x00F0, settings at 0x0100, password at 0x0160; blank is 0xFF.
        /// </summary>
        public readonly byte[] Memory = new byte[0x170];
        private readonly SerialPort port;

        public RadioStandIn(SerialPort port)
        {
            this.port = port;
            for (int i = 0; i < Memory.Length; i++)
                Memory[i] = 0xFF;
        }

        static void Main(string[] args)
        {
            SerialPort port = new SerialPort(args[0], 9600, Parity.None, 8, StopBits.One);
            port.Open();
            Console.WriteLine("Radio stand-in on " + args[0]);
            new RadioStandIn(port).Run();
        }

        /// <summary>
        /// Serves one session after another until the port fails.
        /// </summary>
        public void Run()
        {
            while (true)
            {
                WaitFor(".Program");
                Send(0x06);
                if (port.ReadByte() != 0x20)
                    continue;
                Send(Encoding.ASCII.GetBytes("P_QY_V8"));
                if (port.ReadByte() != 0x06)
                    continue;
                Send(0x06);
                byte[] pwd = ReadBytes(6);
                bool match = true;
                for (int i = 0; i < 6; i++)
                    match &= pwd[i] == Memory[0x160 + i];
                Console.WriteLine(match ? "password accepted" : "password refused");
                Send(match ? (byte)0x4F : (byte)0x15);
                if (match)
                    Serve();
            }
        }

        /// <summary>
        /// Answers reads (0x52) and writes (0x57) of blocks and acknowledgements until 0x45.
        /// </summary>
        private void Serve()
        {
            while (true)
            {
                int command = port.ReadByte();
                if (command == 0x45)
                {
                    Console.WriteLine("session ended");
                    return;
                }
                if (command == 0x06)
                {
                    Send(0x06);
                }
                else if (command == 0x52 || command == 0x57)
                {
                    byte[] head = ReadBytes(3);
                    int address = head[0] << 8 | head[1];
                    byte[] block = new byte[head[2]];
                    if (command == 0x52)
                    {
                        Array.Copy(Memory, address, block, 0, block.Length);
                        Send(new byte[] { 0x57, head[0], head[1], head[2] });
                        Send(block);
                        Print("sent  ", address, block);
                    }
                    else
                    {
                        block = ReadBytes(block.Length);
                        Array.Copy(block, 0, Memory, address, block.Length);
                        Send(0x06);
                        Print("stored", address, block);
                    }
                }
            }
        }

        private void WaitFor(string text)
        {
            int matched = 0;
            while (matched < text.Length)
            {
                int b = port.ReadByte();
                if (b == text[matched])
                    matched++;
                else
                    matched = b == text[0] ? 1 : 0;
            }
        }
        private byte[] ReadBytes(int count)
        {
            byte[] bytes = new byte[count];
            for (int i = 0; i < count; i++)
                bytes[i] = (byte)port.ReadByte();
            return bytes;
        }
        private void Send(params byte[] bytes)
        {
            port.Write(bytes, 0, bytes.Length);
        }
        private static void Print(string what, int address, byte[] block)
        {
            Console.WriteLine(what + " " + address.ToString("X4") + ": " + BitConverter.ToString(block).Replace('-', ' '));
        }
    }
}
