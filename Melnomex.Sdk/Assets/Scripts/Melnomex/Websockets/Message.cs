using System;
using System.IO;
using System.Text;
using System.Net.Sockets;
using System.Security.Cryptography;

namespace Melnomex.Websockets
{
	// One websocket message (RFC 6455): read frame by frame until the final one, or sent as one masked text frame.
	public class Message
	{
		private MemoryStream m_payload = new MemoryStream();

		private bool m_seenFinalFrame = false;

		public bool SeenFinalFrame()
		{
			return m_seenFinalFrame;
		}

		public void SetData(string data)
		{
			// This replaces the payload rather than appending to it, and leaves m_seenFinalFrame
			// unchanged.
			m_payload = new MemoryStream();
			byte []bytes = Encoding.UTF8.GetBytes(data);
			m_payload.Write(bytes, 0, bytes.Length);
		}

		// The text of the payload read so far (UTF-8).
		public string GetData()
		{
			return Encoding.UTF8.GetString(m_payload.ToArray());
		}

		// Reads one frame, appends its payload and notes the FIN bit.
		public void ReadFrame(Socket socket)
		{
			byte []header = ReadBytes(socket, 2);

			// Opcode bit 0x08 marks control frames. Their payload is still read, to keep the
			// stream aligned, but it is dropped and their FIN does not count.
			bool control = (header[0] & 0x08) != 0;
			if(!control)
				m_seenFinalFrame = (header[0] & 0x80) != 0;
			bool masked = (header[1] & 0x80) != 0;
			// 126 means a 2-byte length follows and 127 an 8-byte one. For example, 126 followed
			// by 0x01 0x2C gives 300.
			long length = header[1] & 0x7F;

			if(length == 126)
				length = ReadBigEndian(ReadBytes(socket, 2));
			else if(length == 127)
				length = ReadBigEndian(ReadBytes(socket, 8));

			byte []mask = masked ? ReadBytes(socket, 4) : null;
			byte []payload = ReadBytes(socket, (int)length);

			if(masked)
			{
				// The payload is XORed with the 4-byte key, cycling through it with i % 4.
				for(int i = 0; i < payload.Length; i++)
					payload[i] ^= mask[i % 4];
			}

			if(!control)
				m_payload.Write(payload, 0, payload.Length);
		}

		// Sends the payload as one final, masked text frame (client to server).
		public void Send(Socket socket)
		{
			byte []payload = m_payload.ToArray();
			MemoryStream frame = new MemoryStream();

			// FIN (0x80) is set, so the whole message goes out as a single frame.
			frame.WriteByte((byte)(0x80 | (int)Opcode.Text));

			// The 0x80 bit in the length byte marks the frame as masked. For example, 300 bytes
			// gives 0xFE, then 0x01 0x2C.
			if(payload.Length < 126)
			{
				frame.WriteByte((byte)(0x80 | payload.Length));
			}
			else if(payload.Length <= 0xFFFF)
			{
				frame.WriteByte(0x80 | 126);
				WriteBigEndian(frame, payload.Length, 2);
			}
			else
			{
				frame.WriteByte(0x80 | 127);
				WriteBigEndian(frame, payload.Length, 8);
			}

			// A fresh random mask is drawn for each frame, since client frames must be masked.
			byte []mask = new byte[4];
			RandomNumberGenerator.Fill(mask);
			frame.Write(mask, 0, 4);

			for(int i = 0; i < payload.Length; i++)
				frame.WriteByte((byte)(payload[i] ^ mask[i % 4]));

			socket.Send(frame.ToArray());
		}

		private static byte []ReadBytes(Socket socket, int count)
		{
			byte []data = new byte[count];
			int read = 0;

			// Receive may return fewer bytes than asked for, so this loops. A return of 0 means
			// the peer closed the connection.
			while(read < count)
			{
				int n = socket.Receive(data, read, count - read, SocketFlags.None);
				if(n == 0)
					throw new Exception("Websocket closed while reading a frame");
				read += n;
			}

			return data;
		}

		private static long ReadBigEndian(byte []bytes)
		{
			long value = 0;
			foreach(byte b in bytes)
				value = (value << 8) | b;
			return value;
		}

		private static void WriteBigEndian(Stream stream, long value, int count)
		{
			for(int i = count - 1; i >= 0; i--)
				stream.WriteByte((byte)(value >> (8 * i)));
		}
	}
}
