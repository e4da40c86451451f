// Stand-in for the radio on the serial port: a plain device model, not the radio's firmware.
// It reads the program's bytes on standard input and answers on standard output, so that socat
// can put it behind a pseudo-terminal:
//   socat PTY,link=/dev/ttyUSB0,raw,echo=0 EXEC:"mono RadioStandIn.exe 900"
// Models: 900 (900 MHz AT radio), p400 (its p400 variant), 400 (400 MHz AT radio) and a32x
// (a GNSS receiver whose relay commands reach a 400 MHz radio on its port C).
// Registers, the dealer channel table and the frequency restriction table live in memory and
// start from factory values; every answer is computed from them and from what is sent, as
// shared/radio-protocol.md lists what the program's handlers need, and is paced as on a
// 9600 bit/s serial line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace RadioStandIn
{
    enum RadioMode { Online, Command, Password, ChannelEditor, RestrictionMenu, RestrictionEntry }

    class Radio
    {
        const string DealerPassword = "deal%er";
        const char Esc = (char)27;
        static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        readonly string model;
        readonly Action<string> send;
        SortedDictionary<int, int> registers;
        // dealer channel index -> { frequency in Hz, bandwidth code, type }
        readonly SortedDictionary<int, int[]> dealerTable = new SortedDictionary<int, int[]>();
        readonly List<string>[] restrictions = new List<string>[12];
        RadioMode mode = RadioMode.Online;
        string input = "";
        readonly List<string> fields = new List<string>();
        int entry;

        public Radio(string model, Action<string> send)
        {
            this.model = model;
            this.send = send;
            Factory();
            int[] hz = { 461025000, 461075000, 462125000, 462375000, 464550000 };
            for (int i = 0; i < hz.Length; i++) dealerTable[i] = new[] { hz[i], 2, 2 };
            for (int k = 1; k <= 11; k++) restrictions[k] = new List<string>();
        }

        bool Is900 { get { return model != "400"; } }
        string SerialNumber { get { return model == "400" ? "40051230047" : model == "p400" ? "40077001215" : "90012345638"; } }
        public string Firmware { get { return Is900 ? "v2.04.05" : "v1.10.22"; } }

        void Factory()
        {
            if (Is900)
            {
                registers = new SortedDictionary<int, int> { { 101, 2 }, { 102, 7 }, { 103, 1 }, { 104, 150 }, { 105, 12 },
                    { 108, 30 }, { 109, 13 }, { 112, 30 }, { 113, 5 }, { 118, 1 }, { 140, 65535 }, { 141, 1 }, { 158, 0 }, { 248, 100 } };
                if (model == "p400") { registers[128] = 0; registers[193] = 0; }
            }
            else
            {
                registers = new SortedDictionary<int, int> { { 101, 2 }, { 102, 7 }, { 103, 5 }, { 105, 1 }, { 108, 30 },
                    { 116, 255 }, { 125, 2 }, { 131, 0 }, { 132, 1 }, { 158, 1 } };
            }
        }

        /// <summary>Received level in dBm: each 12.5 kHz channel is busy or quiet, highest at its centre.</summary>
        public static int Level(double kHz)
        {
            long slot = (long)Math.Round(kHz / 12.5);
            int h = (int)(slot * 2654435761L % 997);
            int top = h % 3 == 0 ? -62 - h % 20 : -96 - h % 18;
            return top - (int)Math.Round(Math.Abs(kHz - slot * 12.5));
        }

        public void Receive(char c)
        {
            if (c == Esc)
            {
                input = "";
                if (mode == RadioMode.ChannelEditor || mode == RadioMode.Password) mode = RadioMode.Command;
                else if (mode == RadioMode.RestrictionEntry) { mode = RadioMode.RestrictionMenu; Menu(); }
                else if (mode == RadioMode.RestrictionMenu) { mode = RadioMode.Command; send("OK\r\n"); }
                return;
            }
            if (c == '\n' || c > 0x7e) return;
            if (mode == RadioMode.Password) { Password(c); return; }
            if (c != '\r')
            {
                input += c;
                // The escape takes effect as soon as "+++" arrives, even in the middle of other
                // text, with no pause required before or after it, whereas the Hayes escape
                // sequence only counts when framed by guard times of silence.
                if ((mode == RadioMode.Online || mode == RadioMode.Command) && input.EndsWith("+++"))
                {
                    input = "";
                    mode = RadioMode.Command;
                    send("NO CARRIER\r\nOK\r\n");
                }
                else if (mode == RadioMode.Online && input.Length > 2) input = input.Substring(input.Length - 2);
                return;
            }
            string line = input;
            input = "";
            switch (mode)
            {
                case RadioMode.Command: send(line + "\r\n"); Execute(line.Trim().ToUpperInvariant()); break;
                case RadioMode.ChannelEditor: ChannelField(line.Trim()); break;
                case RadioMode.RestrictionMenu: OpenEntry(line.Trim()); break;
                case RadioMode.RestrictionEntry: RestrictionField(line.Trim()); break;
            }
        }

        void Reply(string text) { send(text + "\r\n"); }

        void Execute(string cmd)
        {
            if (cmd == "") return;
            if (!cmd.StartsWith("AT")) { Reply("ERROR"); return; }
            string c = cmd.Substring(2);
            // Any ATE command only answers OK, and command lines are still echoed afterwards,
            // whereas on Hayes-style modems ATE0 turns off the echo of typed commands.
            if (c == "" || c.StartsWith("E")) Reply("OK");
            else if (c == "&V") Listing();
            else if (c == "&W") Reply("OK");
            else if (c.StartsWith("&F")) { Factory(); Reply("OK"); }
            else if (c == "&H0" && Is900) { mode = RadioMode.RestrictionMenu; Menu(); }
            else if (c == "A") { Reply("OK"); mode = RadioMode.Online; }
            else if (c.StartsWith("I")) Information(c.Substring(1));
            else if (c.StartsWith("S")) Register(c.Substring(1));
            else if (c.StartsWith("N1 ")) Scan(c.Substring(3));
            else if (c == "P0?" && !Is900) DealerListing();
            else if (c == "P0=" && !Is900) { send("Password: "); mode = RadioMode.Password; }
            else Reply("ERROR");
        }

        void Listing()
        {
            var text = new StringBuilder();
            text.Append("Radio model " + (model == "p400" ? "p400" : Is900 ? "900 MHz" : "L400") + "\r\n");
            foreach (var r in registers) text.Append("S" + r.Key + "=" + r.Value + "\r\n");
            send(text + "OK\r\n");
        }

        // ATIn lists item n; a suffix after the number is not valid, so that listing ends with ERROR.
        void Information(string c)
        {
            string text = c.StartsWith("7") ? "S/N: " + SerialNumber : c.StartsWith("3") ? " " + Firmware : null;
            if (text == null) { Reply("ERROR"); return; }
            Reply(text);
            Reply(c.Length > 1 ? "ERROR" : "OK");
        }

        void Register(string c)
        {
            int at = c.IndexOfAny(new[] { '?', '=' });
            int number, value;
            if (at < 0 || !int.TryParse(c.Substring(0, at), out number)) { Reply("ERROR"); return; }
            if (c[at] == '?')
            {
                string text = ReadRegister(number);
                Reply(text == null ? "ERROR" : text + "\r\nOK");
            }
            else if (registers.ContainsKey(number) && int.TryParse(c.Substring(at + 1).Trim(), out value))
            {
                registers[number] = value;
                Reply("OK");
            }
            else Reply("ERROR");
        }

        string ReadRegister(int number)
        {
            if (Is900 && number == 123) return Level(902400 + registers[104] * 100).ToString(Invariant);
            if (!Is900 && number == 224)
                return dealerTable.ContainsKey(registers[132]) ? Level(dealerTable[registers[132]][0] / 1000.0).ToString(Invariant) : "N/A";
            if (!Is900 && (number == 131 || number == 132)) return registers[number] + " -" + ChannelFrequency(registers[number]);
            return registers.ContainsKey(number) ? registers[number].ToString(Invariant) : null;
        }

        string ChannelFrequency(int index)
        {
            return dealerTable.ContainsKey(index) ? (dealerTable[index][0] / 1e6).ToString("000.000000", Invariant) : "0.000000";
        }

        // ATN1 start stop step dwell: one line per step (kHz) from start to stop (MHz) with the level.
        void Scan(string args)
        {
            string[] a = args.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            double start, stop, step;
            if (a.Length < 3 || !double.TryParse(a[0], NumberStyles.Float, Invariant, out start)
                || !double.TryParse(a[1], NumberStyles.Float, Invariant, out stop)
                || !double.TryParse(a[2], NumberStyles.Float, Invariant, out step) || step <= 0 || stop < start)
            {
                Reply("ERROR");
                return;
            }
            int steps = (int)Math.Round((stop - start) * 1000 / step);
            for (int i = 0; i <= steps; i++)
            {
                double kHz = Math.Round(start * 1000 + i * step, 3);
                int level = Level(kHz);
                Reply(string.Format(Invariant, "{0:000.000} {1,4} {2}", kHz / 1000, level, new string('*', Math.Max(1, (level + 130) / 5))));
            }
            Reply("OK");
        }

        void DealerListing()
        {
            var text = new StringBuilder("Channel Number  Frequency (MHz)  Bandwidth (kHz)  Type\r\n");
            text.Append(new string('-', 52) + "\r\n\r\n");
            foreach (var d in dealerTable)
                text.Append(string.Format(Invariant, "{0,2} {1}  {2}  {3}\r\n", d.Key, ChannelFrequency(d.Key),
                    d.Value[1] == 1 ? "6.25" : d.Value[1] == 3 ? "25.0" : "12.5", d.Value[2]));
            send(text + "OK\r\n");
        }

        void Password(char c)
        {
            input += c;
            if (input == DealerPassword) { input = ""; mode = RadioMode.ChannelEditor; send("\r\nChannel: "); }
            else if (!DealerPassword.StartsWith(input)) { input = ""; mode = RadioMode.Command; send("\r\nERROR\r\n"); }
        }

        // Channel editor entries: index, frequency in Hz (0 empties the slot), bandwidth code, type.
        void ChannelField(string field)
        {
            fields.Add(field);
            if (fields.Count < 4) return;
            int index, hz, bandwidth, type;
            if (int.TryParse(fields[0], out index) && int.TryParse(fields[1], out hz)
                && int.TryParse(fields[2], out bandwidth) && int.TryParse(fields[3], out type) && index >= 0 && index < 64)
            {
                if (hz == 0) dealerTable.Remove(index);
                else dealerTable[index] = new[] { hz, bandwidth, type };
            }
            fields.Clear();
            send("Channel: ");
        }

        void Menu()
        {
            var text = new StringBuilder("\r\nFrequency restrictions\r\n");
            for (int k = 1; k <= 11; k++) text.Append(string.Format("{0,2}  {1}\r\n", k, string.Join(" ", restrictions[k])));
            send(text + "Entry (1-11), ESC to leave: ");
        }

        void OpenEntry(string field)
        {
            int k;
            if (!int.TryParse(field, out k) || k < 1 || k > 11) { Menu(); return; }
            entry = k;
            restrictions[k] = new List<string>();
            mode = RadioMode.RestrictionEntry;
            send("\r\nEntry " + k + " frequencies (MHz): ");
        }

        void RestrictionField(string field)
        {
            double mhz;
            if (double.TryParse(field, NumberStyles.Float, Invariant, out mhz) && mhz > 0 && restrictions[entry].Count < 4)
                restrictions[entry].Add(mhz.ToString("000.000", Invariant));
        }

        // What the receiver's relay commands read and set on this radio.
        public string ModeName
        {
            get { return registers[103] == 8 ? "HGPS" : registers[158] == 1 ? "PC1" : "PC3"; }
            set
            {
                if (value == "HGPS") { registers[103] = 8; registers[158] = 0; }
                else if (value == "PC1" || value == "PC3") { registers[103] = 5; registers[158] = value == "PC1" ? 1 : 0; }
            }
        }

        public string Power
        {
            get { return registers[108].ToString(Invariant); }
            set { int p; if (int.TryParse(value, out p)) registers[108] = p; }
        }

        public string Frequency
        {
            get { return ChannelFrequency(registers[131]); }
            set
            {
                foreach (var d in dealerTable)
                    if (ChannelFrequency(d.Key) == value) { registers[131] = d.Key; registers[132] = d.Key; }
            }
        }
    }

    /// <summary>
    /// A GNSS receiver: answers $JRELAY,PORTC,$JRADIO commands for the 400 MHz radio on its port C,
    /// and after $JCONN,C passes every byte to that radio until QUIT. It ignores +++ and AT.
    /// </summary>
    class Receiver
    {
        const string Relay = "$JRELAY,PORTC,$JRADIO,";
        readonly Radio radio;
        readonly Action<string> send;
        bool connected;
        string line = "";
        string pending = "";

        public Receiver(Radio radio, Action<string> send)
        {
            this.radio = radio;
            this.send = send;
        }

        public void Receive(char c)
        {
            if (connected)
            {
                pending += c;
                while (pending.Length > 0 && !"QUIT".StartsWith(pending))
                {
                    radio.Receive(pending[0]);
                    pending = pending.Substring(1);
                }
                if (pending == "QUIT") { connected = false; pending = ""; }
                return;
            }
            if (c != '\r' && c != '\n') { line += c; return; }
            int start = line.IndexOf("$J");
            if (start >= 0) Command(line.Substring(start));
            line = "";
        }

        void Command(string command)
        {
            if (command == "$JCONN,C") { connected = true; return; }
            if (!command.StartsWith(Relay)) return;
            string[] part = command.Substring(Relay.Length).Split(',');
            string value = part.Length > 1 ? part[1] : null;
            switch (part[0])
            {
                case "VERSION": Reply("VERSION", "L400," + radio.Firmware); break;
                case "MODE": if (value != null) radio.ModeName = value; Reply("MODE", radio.ModeName); break;
                case "POWER": if (value != null) radio.Power = value; Reply("POWER", radio.Power); break;
                case "FREQUENCY": if (value != null) radio.Frequency = value; Reply("FREQUENCY", radio.Frequency); break;
                case "PASSTHROUGH": send("$>\r\n"); break;
            }
        }

        void Reply(string name, string value) { send("$JRADIO,PORTC," + name + "," + value + "\r\n"); }
    }

    static class Program
    {
        static int Main(string[] args)
        {
            string model = args.Length > 0 ? args[0] : "";
            Stream output = Console.OpenStandardOutput();
            // A pty has no line rate: each answer takes the time it needs on a 9600 bit/s line.
            Action<string> send = text =>
            {
                byte[] bytes = Encoding.ASCII.GetBytes(text);
                output.Write(bytes, 0, bytes.Length);
                output.Flush();
                Thread.Sleep(bytes.Length * 1000 / 960);
            };
            Action<char> receive;
            if (model == "a32x") receive = new Receiver(new Radio("400", send), send).Receive;
            else if (model == "900" || model == "p400" || model == "400") receive = new Radio(model, send).Receive;
            else
            {
                Console.Error.WriteLine("usage: mono RadioStandIn.exe 900|p400|400|a32x");
                return 2;
            }
            Stream input = Console.OpenStandardInput();
            var buffer = new byte[4096];
            int count;
            while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
                for (int i = 0; i < count; i++) receive((char)buffer[i]);
            return 0;
        }
    }
}
