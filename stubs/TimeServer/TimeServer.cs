// Replacement of the online time page MainLogic.timeURL names: answers every GET with today's date.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TimeServer
{
	// An HTTP server on 127.0.0.1 (a free port) answering any request with the local clock in the
	// page's form: "nyear=2026; nmonth=12; nday=14; nwday=1; nhrs=9; nmin=53; nsec=26;".
	public class TimeServer
	{
		readonly TcpListener mListener;
		readonly Thread mThread;

		public string Url { get; private set; }

		TimeServer()
		{
			mListener = new TcpListener(IPAddress.Loopback, 0);
			mListener.Start();
			Url = "http://127.0.0.1:" + ((IPEndPoint)mListener.LocalEndpoint).Port + "/time.asp";
			mThread = new Thread(Serve);
			mThread.IsBackground = true;
			mThread.Start();
		}

		public static TimeServer Start()
		{
			return new TimeServer();
		}

		public void Stop()
		{
			mListener.Stop();
			mThread.Join();
		}

		// The page's text for the given moment; nwday counts from Sunday = 0.
		static string Page(DateTime now)
		{
			return "nyear=" + now.Year + "; nmonth=" + now.Month + "; nday=" + now.Day + "; nwday=" + (int)now.DayOfWeek
				+ "; nhrs=" + now.Hour + "; nmin=" + now.Minute + "; nsec=" + now.Second + ";";
		}

		void Serve()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = mListener.AcceptTcpClient();
				}
				catch (SocketException)
				{
					return; // Stop() closed the listener.
				}
				catch (ObjectDisposedException)
				{
					return;
				}
				ThreadPool.QueueUserWorkItem(delegate { Answer(client); });
			}
		}

		static void Answer(TcpClient client)
		{
			using (client)
			{
				try
				{
					NetworkStream stream = client.GetStream();
					stream.ReadTimeout = 5000;
					ReadRequestHead(stream);
					byte[] body = Encoding.ASCII.GetBytes(Page(DateTime.Now));
					string head = "HTTP/1.1 200 OK\r\nContent-Type: text/html; charset=us-ascii\r\nContent-Length: " + body.Length
						+ "\r\nConnection: close\r\n\r\n";
					byte[] headBytes = Encoding.ASCII.GetBytes(head);
					stream.Write(headBytes, 0, headBytes.Length);
					stream.Write(body, 0, body.Length);
				}
				catch (IOException)
				{
					// The client went away; nothing to answer.
				}
			}
		}

		// Reads up to the blank line ending the request's head (a GET has no body).
		static void ReadRequestHead(NetworkStream stream)
		{
			int matched = 0;
			while (matched < 4)
			{
				int b = stream.ReadByte();
				if (b < 0)
				{
					return;
				}
				char c = (char)b;
				if (c == (matched % 2 == 0 ? '\r' : '\n'))
				{
					matched++;
				}
				else
				{
					matched = c == '\r' ? 1 : 0;
				}
			}
		}
	}
}
