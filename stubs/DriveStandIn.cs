// DriveStandIn: a stand-in for one Modbus servo drive, for trying Tritex without a device.
//
// It answers as one drive would, on loopback and on a pty only:
//   --tcp PORT     Modbus TCP on 127.0.0.1:PORT, and the UDP discovery / configuration blob
//                  on UDP 127.0.0.1:PORT (the port number UDPNetwork asks on)
//   --rtu PATH     Modbus RTU on a serial line: one end of a pty pair made with
//                  socat -d -d pty,raw,echo=0,link=/tmp/ttyDrive pty,raw,echo=0,link=/tmp/ttyTritex
//   --id N         Modbus id on the serial line (default 1; TCP answers unit id 1)
//   --name TEXT --type N --ready 1|0   the identity the ping (Report Server ID, 0x11) reports
//   --mac TEXT     the MAC id the UDP discovery reply reports
//   --firmware N   the firmware version in register 1 (default 120; the sample drive file takes
//                  100 to 299)
//   --current N    the rated continuous current in register 200 (default 250, 0.01 A)
//   --ramp REG     adds 1 to register REG every 500 ms (a value to watch on a page)
//   --lifetime S   exits after S seconds (tests pass it so the stand-in never outlives them)
// It keeps a table of 65536 holding registers (0 at start) that writes change and reads return.
// The command register 300 and the security key 301 act as the sample drive file's (TYPE_V1):
// writing 2 to 300 saves the user parameters, 4 the factory parameters, which is refused (an
// exception reply) unless 301 holds 0x5AA5; a command carried out reads back 0.
// Lines on stdin: "set REG VALUE", "get REG" (prints "REG VALUE"), "saves" (prints "saves USER
// FACTORY", the saves carried out), "badcrc N" (the next N RTU replies carry a wrong CRC),
// "quit". Functions: 03/04 read, 06/16 write, 0x11 ping.
// Build: mcs -out:stubs/bin/DriveStandIn.exe stubs/DriveStandIn.cs
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

class DriveStandIn
{
	static ushort[] registers = new ushort[65536];
	static string name = "Stand-in drive";
	static int driveType = 1;
	static bool ready = true;
	static string mac = "00-1A-2B-3C-4D-5E";
	static byte rtuId = 1;
	static int badCrc;
	static byte[] config = { 127, 0, 0, 1, 255, 0, 0, 0, 127, 0, 0, 1 };
	static object sync = new object();
	const int CommandRegister = 300, SecurityKeyRegister = 301;
	static int userSaves, factorySaves;

	static int Main(string[] args)
	{
		int tcpPort = 0, ramp = -1, lifetime = 0;
		registers[1] = 120;
		registers[200] = 250;
		string rtu = null;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			switch (args[i])
			{
			case "--tcp": tcpPort = int.Parse(args[i + 1]); break;
			case "--rtu": rtu = args[i + 1]; break;
			case "--id": rtuId = byte.Parse(args[i + 1]); break;
			case "--name": name = args[i + 1]; break;
			case "--type": driveType = int.Parse(args[i + 1]); break;
			case "--ready": ready = args[i + 1] != "0"; break;
			case "--mac": mac = args[i + 1]; break;
			case "--firmware": registers[1] = ushort.Parse(args[i + 1]); break;
			case "--current": registers[200] = ushort.Parse(args[i + 1]); break;
			case "--ramp": ramp = int.Parse(args[i + 1]); break;
			case "--lifetime": lifetime = int.Parse(args[i + 1]); break;
			default: Console.Error.WriteLine("unknown argument " + args[i]); return 2;
			}
		}
		if (tcpPort == 0 && rtu == null)
		{
			Console.Error.WriteLine("usage: DriveStandIn [--tcp PORT] [--rtu PTY] [--id N] [--name TEXT] [--type N] [--ready 1|0] [--mac TEXT] [--firmware N] [--current N] [--ramp REG] [--lifetime S]");
			return 2;
		}
		if (tcpPort != 0)
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, tcpPort);
			listener.Start();
			UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, tcpPort));
			Start(delegate { AcceptTcp(listener); });
			Start(delegate { ServeUdp(udp); });
		}
		if (rtu != null)
		{
			FileStream fs = new FileStream(rtu, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
			Start(delegate { ServeRtu(fs); });
		}
		if (ramp >= 0)
			Start(delegate { while (true) { Thread.Sleep(500); lock (sync) registers[ramp]++; } });
		Start(ReadCommands);
		Console.WriteLine("ready");
		Console.Out.Flush();
		if (lifetime > 0)
			Thread.Sleep(lifetime * 1000);
		else
			Thread.Sleep(Timeout.Infinite);
		return 0;
	}

	static void Start(ThreadStart body)
	{
		Thread t = new Thread(body);
		t.IsBackground = true;
		t.Start();
	}

	// Commands on stdin; at its end the stand-in goes on serving.
	static void ReadCommands()
	{
		string line;
		while ((line = Console.In.ReadLine()) != null)
		{
			string[] w = line.Trim().Split(' ');
			string answer = "ok";
			lock (sync)
			{
				if (w[0] == "set" && w.Length == 3)
					registers[int.Parse(w[1])] = (ushort)int.Parse(w[2]);
				else if (w[0] == "get" && w.Length == 2)
					answer = w[1] + " " + registers[int.Parse(w[1])];
				else if (w[0] == "saves" && w.Length == 1)
					answer = "saves " + userSaves + " " + factorySaves;
				else if (w[0] == "badcrc" && w.Length == 2)
					badCrc = int.Parse(w[1]);
				else if (w[0] == "quit")
					Environment.Exit(0);
				else
					answer = "?";
			}
			Console.WriteLine(answer);
			Console.Out.Flush();
		}
	}

	// The Modbus application layer: a request PDU in, the reply PDU out (null: no reply).
	static byte[] Answer(byte[] pdu)
	{
		if (pdu.Length < 1)
			return null;
		byte fc = pdu[0];
		lock (sync)
		{
			if ((fc == 3 || fc == 4) && pdu.Length >= 5)
			{
				int addr = pdu[1] << 8 | pdu[2], n = pdu[3] << 8 | pdu[4];
				if (n < 1 || n > 125 || addr + n > 65536)
					return new byte[] { (byte)(fc | 0x80), 2 };
				byte[] r = new byte[2 + 2 * n];
				r[0] = fc;
				r[1] = (byte)(2 * n);
				for (int i = 0; i < n; i++)
				{
					r[2 + 2 * i] = (byte)(registers[addr + i] >> 8);
					r[3 + 2 * i] = (byte)registers[addr + i];
				}
				return r;
			}
			if (fc == 6 && pdu.Length >= 5)
			{
				int addr = pdu[1] << 8 | pdu[2];
				ushort value = (ushort)(pdu[3] << 8 | pdu[4]);
				if (addr == CommandRegister && Refused(value))
					return new byte[] { (byte)(fc | 0x80), 3 };
				registers[addr] = value;
				if (addr == CommandRegister)
					Execute(value);
				return (byte[])pdu.Clone();
			}
			if (fc == 16 && pdu.Length >= 6)
			{
				int addr = pdu[1] << 8 | pdu[2], n = pdu[3] << 8 | pdu[4];
				if (n < 1 || n > 123 || addr + n > 65536 || pdu.Length < 6 + 2 * n)
					return new byte[] { (byte)(fc | 0x80), 2 };
				int at = CommandRegister - addr;
				bool command = at >= 0 && at < n;
				ushort value = command ? (ushort)(pdu[6 + 2 * at] << 8 | pdu[7 + 2 * at]) : (ushort)0;
				if (command && Refused(value))
					return new byte[] { (byte)(fc | 0x80), 3 };
				for (int i = 0; i < n; i++)
					registers[addr + i] = (ushort)(pdu[6 + 2 * i] << 8 | pdu[7 + 2 * i]);
				if (command)
					Execute(value);
				return new byte[] { fc, pdu[1], pdu[2], pdu[3], pdu[4] };
			}
			if (fc == 0x11)
			{
				byte[] text = Encoding.ASCII.GetBytes(name);
				byte[] r = new byte[5 + text.Length];
				r[0] = fc;
				r[1] = (byte)(3 + text.Length);
				r[2] = (byte)(driveType >> 8);
				r[3] = (byte)driveType;
				r[4] = (byte)(ready ? 0xFF : 0x00);
				text.CopyTo(r, 5);
				return r;
			}
		}
		return new byte[] { (byte)(fc | 0x80), 1 };
	}

	// A factory save while the security key is not set is refused.
	static bool Refused(ushort command)
	{
		return command == 4 && registers[SecurityKeyRegister] != 0x5AA5;
	}

	// Carries out a command written to the command register; an unknown one stays there.
	static void Execute(ushort command)
	{
		if (command == 2)
			userSaves++;
		else if (command == 4)
			factorySaves++;
		else
			return;
		registers[CommandRegister] = 0;
	}

	// ------------------------------------------------------------------------ Modbus TCP
	static void AcceptTcp(TcpListener listener)
	{
		while (true)
		{
			TcpClient client = listener.AcceptTcpClient();
			Start(delegate { ServeTcp(client); });
		}
	}

	static void ServeTcp(TcpClient client)
	{
		try
		{
			NetworkStream s = client.GetStream();
			byte[] head = new byte[7];
			while (ReadFull(s, head, 7))
			{
				int len = head[4] << 8 | head[5];
				if (len < 2 || len > 260)
					break;
				byte[] pdu = new byte[len - 1];
				if (!ReadFull(s, pdu, pdu.Length))
					break;
				byte[] r = Answer(pdu);
				byte[] frame = new byte[7 + r.Length];
				Array.Copy(head, frame, 4);
				frame[4] = (byte)((r.Length + 1) >> 8);
				frame[5] = (byte)(r.Length + 1);
				frame[6] = head[6];
				r.CopyTo(frame, 7);
				s.Write(frame, 0, frame.Length);
			}
		}
		catch (IOException) {}
		client.Close();
	}

	static bool ReadFull(Stream s, byte[] buf, int n)
	{
		int got = 0;
		while (got < n)
		{
			int k = s.Read(buf, got, n - got);
			if (k <= 0)
				return false;
			got += k;
		}
		return true;
	}

	// ------------------------------------------------------------------------ UDP
	// 0x01 discovery -> 0x81 + MAC text; 0x02 read the configuration blob -> 0x82 + blob;
	// 0x03 + blob writes it -> 0x83.
	static void ServeUdp(UdpClient udp)
	{
		while (true)
		{
			IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
			byte[] req = udp.Receive(ref from);
			byte[] r = null;
			lock (sync)
			{
				if (req.Length == 1 && req[0] == 1)
				{
					byte[] text = Encoding.ASCII.GetBytes(mac);
					r = new byte[1 + text.Length];
					r[0] = 0x81;
					text.CopyTo(r, 1);
				}
				else if (req.Length == 1 && req[0] == 2)
				{
					r = new byte[1 + config.Length];
					r[0] = 0x82;
					config.CopyTo(r, 1);
				}
				else if (req.Length > 1 && req[0] == 3)
				{
					config = new byte[req.Length - 1];
					Array.Copy(req, 1, config, 0, config.Length);
					r = new byte[] { 0x83 };
				}
			}
			if (r != null)
				udp.Send(r, r.Length, from);
		}
	}

	// ------------------------------------------------------------------------ Modbus RTU
	static void ServeRtu(FileStream fs)
	{
		byte[] buf = new byte[300];
		int n = 0;
		while (true)
		{
			int k = fs.Read(buf, n, buf.Length - n);
			if (k <= 0)
			{
				Thread.Sleep(20);
				continue;
			}
			n += k;
			// A request's length follows from its function code; bytes that start no known
			// request are dropped one at a time.
			while (n >= 2)
			{
				int need = buf[1] == 0x11 ? 4 : buf[1] == 16 ? (n >= 7 ? 9 + buf[6] : 0) : 8;
				if (need == 0 || n < need)
					break;
				byte[] frame = new byte[need];
				Array.Copy(buf, frame, need);
				ushort crc = Crc(frame, need - 2);
				if (frame[need - 2] == (byte)crc && frame[need - 1] == (byte)(crc >> 8))
				{
					Array.Copy(buf, need, buf, 0, n - need);
					n -= need;
					if (frame[0] == rtuId)
						ReplyRtu(fs, frame);
				}
				else
				{
					Array.Copy(buf, 1, buf, 0, n - 1);
					n--;
				}
			}
			if (n == buf.Length)
				n = 0;
		}
	}

	static void ReplyRtu(FileStream fs, byte[] frame)
	{
		byte[] pdu = new byte[frame.Length - 3];
		Array.Copy(frame, 1, pdu, 0, pdu.Length);
		byte[] r = Answer(pdu);
		byte[] reply = new byte[r.Length + 3];
		reply[0] = rtuId;
		r.CopyTo(reply, 1);
		ushort crc = Crc(reply, reply.Length - 2);
		lock (sync)
		{
			if (badCrc > 0)
			{
				badCrc--;
				crc ^= 0x5A5A;
			}
		}
		reply[reply.Length - 2] = (byte)crc;
		reply[reply.Length - 1] = (byte)(crc >> 8);
		fs.Write(reply, 0, reply.Length);
		fs.Flush();
	}

	static ushort Crc(byte[] b, int n)
	{
		ushort crc = 0xFFFF;
		for (int i = 0; i < n; i++)
		{
			crc ^= b[i];
			for (int j = 0; j < 8; j++)
				crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
		}
		return crc;
	}
}
