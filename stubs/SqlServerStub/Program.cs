// SQL Server stand-in for alllogfile. It is not SQL Server: a small TDS server on 127.0.0.1
// that answers what System.Data.SqlClient sends (PRELOGIN with no encryption, LOGIN7, RPC),
// accepts any login, and carries out the two stored procedures the program calls,
// update_traffic1_auto and delete_trafic_auto, on traffic rows it keeps in memory. Any other
// request gets a TDS error. After each call it prints the call and the rows it then holds.
// Usage: mono SqlServerStub.exe [port]   (default 1433)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStub
{
	public class TrafficRow
	{
		public int Dealer, Showroom, Indiq, Count;
		public DateTime Date;

		public override string ToString()
		{
			return "dealer " + Dealer + ", showroom " + Showroom + ", " + Date.ToString("yyyy-MM-dd HH:mm:ss")
				+ ", counter " + Indiq + ", count " + Count;
		}
	}

	public class TdsServer
	{
		/// <summary>The traffic table. Lock it while reading.</summary>
		public readonly List<TrafficRow> Rows = new List<TrafficRow>();
		/// <summary>The stored procedures this database holds. Lock Rows while changing it.</summary>
		public readonly HashSet<string> Procedures = new HashSet<string> { "update_traffic1_auto", "delete_trafic_auto" };
		private readonly TcpListener listener;

		public TdsServer(int port)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
		}

		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
			new TdsServer(port).Start();
			Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + port);
			Thread.Sleep(Timeout.Infinite);
		}

		public void Start()
		{
			listener.Start();
			new Thread(() =>
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					new Thread(() => Serve(client)) { IsBackground = true }.Start();
				}
			}) { IsBackground = true }.Start();
		}

		private void Serve(TcpClient client)
		{
			try
			{
				using (client)
				using (NetworkStream stream = client.GetStream())
				{
					byte type;
					byte[] message;
					while ((message = ReadMessage(stream, out type)) != null)
					{
						if (type == 0x12)
							Send(stream, Prelogin());
						else if (type == 0x10)
							Send(stream, LoginAck());
						else if (type == 0x03)
							Send(stream, Rpc(message));
						else
							Send(stream, Error("Only stored procedure calls (RPC) are served here.", 0xFD));
					}
				}
			}
			catch (IOException)
			{
			}
		}

		// A message is one or more packets; each has an 8-byte header and the last has status bit 1 (EOM).
		private static byte[] ReadMessage(Stream stream, out byte type)
		{
			MemoryStream body = new MemoryStream();
			type = 0;
			while (true)
			{
				byte[] header = ReadExactly(stream, 8);
				if (header == null)
					return null;
				type = header[0];
				byte[] payload = ReadExactly(stream, ((header[2] << 8) | header[3]) - 8);
				if (payload == null)
					return null;
				body.Write(payload, 0, payload.Length);
				if ((header[1] & 1) != 0)
					return body.ToArray();
			}
		}

		private static byte[] ReadExactly(Stream stream, int count)
		{
			byte[] buffer = new byte[count];
			for (int read = 0, n; read < count; read += n)
				if ((n = stream.Read(buffer, read, count - read)) == 0)
					return null;
			return buffer;
		}

		// Replies go out as one tabular-result packet (type 4, EOM); they are far below the packet size.
		private static void Send(Stream stream, byte[] payload)
		{
			int length = payload.Length + 8;
			byte[] packet = new byte[length];
			packet[0] = 0x04;
			packet[1] = 0x01;
			packet[2] = (byte)(length >> 8);
			packet[3] = (byte)length;
			packet[6] = 1;
			payload.CopyTo(packet, 8);
			stream.Write(packet, 0, length);
		}

		// Options VERSION, ENCRYPTION (2: not supported), INSTOPT, THREADID and MARS (off),
		// each named by token, offset and length (big-endian), then 0xFF and their data.
		private static byte[] Prelogin()
		{
			byte[][] data = { new byte[] { 12, 0, 0, 1, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
			MemoryStream reply = new MemoryStream();
			int offset = data.Length * 5 + 1;
			for (int i = 0; i < data.Length; i++)
			{
				reply.Write(new byte[] { (byte)i, (byte)(offset >> 8), (byte)offset, 0, (byte)data[i].Length }, 0, 5);
				offset += data[i].Length;
			}
			reply.WriteByte(0xFF);
			foreach (byte[] d in data)
				reply.Write(d, 0, d.Length);
			return reply.ToArray();
		}

		// LOGINACK for TDS 7.4, then DONE.
		private static byte[] LoginAck()
		{
			MemoryStream reply = new MemoryStream();
			BinaryWriter w = new BinaryWriter(reply);
			string name = "SqlServerStub";
			w.Write((byte)0xAD);
			w.Write((ushort)(10 + name.Length * 2));
			w.Write((byte)1);
			w.Write(new byte[] { 0x74, 0, 0, 4 });
			WriteBVarchar(w, name);
			w.Write(new byte[] { 1, 0, 0, 0 });
			WriteDone(w, 0xFD, 0);
			return reply.ToArray();
		}

		private static void WriteBVarchar(BinaryWriter w, string text)
		{
			w.Write((byte)text.Length);
			w.Write(Encoding.Unicode.GetBytes(text));
		}

		// DONE or DONEPROC with no row count, as a procedure with SET NOCOUNT ON ends.
		private static void WriteDone(BinaryWriter w, byte token, ushort status)
		{
			w.Write(token);
			w.Write(status);
			w.Write((ushort)0);
			w.Write(0L);
		}

		// ERROR (severity 16), then DONE or DONEPROC with the error bit.
		private static byte[] Error(string text, byte token)
		{
			Console.WriteLine("error: " + text);
			MemoryStream reply = new MemoryStream();
			BinaryWriter w = new BinaryWriter(reply);
			string server = "SqlServerStub";
			w.Write((byte)0xAA);
			w.Write((ushort)(4 + 1 + 1 + 2 + text.Length * 2 + 1 + server.Length * 2 + 1 + 4));
			w.Write(50000);
			w.Write((byte)1);
			w.Write((byte)16);
			w.Write((ushort)text.Length);
			w.Write(Encoding.Unicode.GetBytes(text));
			WriteBVarchar(w, server);
			w.Write((byte)0);
			w.Write(1);
			WriteDone(w, token, 2);
			return reply.ToArray();
		}

		// RPC: ALL_HEADERS, procedure name (US_VARCHAR), option flags, then the parameters,
		// each a B_VARCHAR name, a status byte, the type and the value. The program sends
		// int as INTN (0x26) and datetime as DATETIMN (0x6F).
		private byte[] Rpc(byte[] m)
		{
			try
			{
				int p = BitConverter.ToInt32(m, 0);
				int nameLength = BitConverter.ToUInt16(m, p);
				if (nameLength == 0xFFFF)
					throw new NotSupportedException("procedure id " + BitConverter.ToUInt16(m, p + 2) + " is not served");
				string proc = Encoding.Unicode.GetString(m, p + 2, nameLength * 2);
				p += 4 + nameLength * 2;
				Dictionary<string, object> args = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
				while (p < m.Length)
				{
					string name = Encoding.Unicode.GetString(m, p + 1, m[p] * 2);
					p += 1 + m[p] * 2 + 1;
					byte type = m[p];
					if (type != 0x26 && type != 0x6F)
						throw new NotSupportedException("parameter " + name + " has type 0x" + type.ToString("X2"));
					int length = m[p + 2];
					p += 3;
					if (length == 0)
						args[name] = null;
					else if (type == 0x26)
						args[name] = BitConverter.ToInt32(m, p);
					else
						args[name] = new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(m, p))
							.AddTicks(BitConverter.ToUInt32(m, p + 4) * TimeSpan.TicksPerSecond / 300);
					p += length;
				}
				Call(proc, args);
			}
			catch (Exception e)
			{
				return Error(e.Message, 0xFE);
			}
			MemoryStream reply = new MemoryStream();
			WriteDone(new BinaryWriter(reply), 0xFE, 0);
			return reply.ToArray();
		}

		private void Call(string proc, Dictionary<string, object> args)
		{
			lock (Rows)
			{
				if (!Procedures.Contains(proc))
					throw new KeyNotFoundException("Could not find stored procedure '" + proc + "'.");
				int dealer = (int)args["@dealer_id"], showroom = (int)args["@showroom_id"];
				DateTime start = (DateTime)args["@StartDATE"];
				if (proc == "update_traffic1_auto")
				{
					TrafficRow row = new TrafficRow { Dealer = dealer, Showroom = showroom, Date = start, Count = (int)args["@count"], Indiq = (int)args["@indiq"] };
					Rows.RemoveAll(r => r.Dealer == dealer && r.Showroom == showroom && r.Date == start && r.Indiq == row.Indiq);
					Rows.Add(row);
				}
				else
				{
					DateTime end = (DateTime)args["@EndDATE"];
					Rows.RemoveAll(r => r.Dealer == dealer && r.Showroom == showroom && r.Date >= start && r.Date <= end);
				}
				StringBuilder text = new StringBuilder(proc);
				foreach (KeyValuePair<string, object> arg in args)
					text.Append(" " + arg.Key + "=" + (arg.Value is DateTime ? ((DateTime)arg.Value).ToString("yyyy-MM-dd HH:mm:ss") : arg.Value));
				text.AppendLine().AppendLine("rows: " + Rows.Count);
				foreach (TrafficRow row in Rows)
					text.AppendLine("  " + row);
				Console.Write(text);
			}
		}
	}
}
