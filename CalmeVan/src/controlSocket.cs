using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.ComponentModel;
using System.Diagnostics;

namespace CalmeVan
    {
    //
    // this class holds the configuration of the control packet
    //
    public class controlPacket
	{
		public UInt32 pid;
		public UInt64 address;
		public UInt32 size;
		public UInt32 width;
		public UInt32 height;
		public UInt32 linepitch;
		public UInt32 channels;
		public UInt32 co;
		public UInt32 imgNr;
		public Int32 type = -1;
	}

	//
	// This class holds the information about the connected client
	// 
	public class StateObject
	{
		//
		// Client Socket
		// 
		public Socket workSocket = null;
		//
		// Buffer for incoming data
		//
		public const int BufferSize = 256;
		public byte[] buffer = new byte[BufferSize];
		public StringBuilder sb = new StringBuilder();
	}

	//
	// Async socket listener class
	//
	class asyncSocketListener
	{
		private bool m_acceptingConnections = false; // true if we are currently accepting connections

		// reference to the updateViewer() function that is responsible for configuring the stream
		// and starts the acquisition process
		private delegate Int32 updateFunction(controlPacket packet);
		private static updateFunction m_cbUpdateFunction = null;

		//
		// The worker object
		//
		private BackgroundWorker m_bw = new BackgroundWorker();
		private String m_ip = "";
		private int m_port = -1;
		// object which requests invokes the background worker routine
		static Object m_sender = null;


		// 
		// Constructor
		// port is the port we'd like to listen to
		//
		public asyncSocketListener(String ip, int port, Func<controlPacket, Int32> callBackFct)
			{
			m_ip = ip;
			m_port = port;
			//Set up BackgroundWorker
			m_bw.WorkerReportsProgress = false;
			m_bw.WorkerSupportsCancellation = true;
			m_bw.DoWork += new DoWorkEventHandler(StartListening);
			m_bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
			m_bw.WorkerReportsProgress = true;
			m_bw.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
			// register the callback function
			m_cbUpdateFunction = new updateFunction(callBackFct);

			m_bw.RunWorkerAsync();
		}

		/// <summary>
		/// Thread routine for asyncSocketListener
		/// </summary>
		private void StartListening(object sender, DoWorkEventArgs e)
			{
			BackgroundWorker worker = sender as BackgroundWorker;
			m_sender = sender;


			// Establish the local endpoint for the socket.
			IPEndPoint localEndPoint = new IPEndPoint(IPAddress.Parse(m_ip), m_port);

			// Create a TCP/IP socket.
			Socket listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

			// Bind the socket to the local endpoint and listen for incoming connections.
			try
				{
				listener.Bind(localEndPoint);
				listener.Listen(100);
				m_acceptingConnections = true;
				
				// Start an asynchronous socket to listen for connections.
				while (true)
					{
					acceptDone.Reset();
					if(worker.CancellationPending == true) // abort signal from
						{
						e.Cancel = true;
						break;
						}
					Console.WriteLine("Waiting for a connection...");
					listener.BeginAccept(new AsyncCallback(AcceptCallback), listener);
					
					// Wait until a connection is made before continuing.
					acceptDone.WaitOne();
					}
				}
			catch (Exception eX)
				{
				System.Console.WriteLine("Error while opening the connection ..... " + eX.ToString());
				}
			}
		// make this class stoppable
		public Int32 stop()
			{
			m_bw.CancelAsync();
			acceptDone.Set();
			return 0;
			}
		// returns true if we are currently accepting connections
		public Boolean isAccepting()
			{
			return m_acceptingConnections;
			}
		// Thread signal.
		private static ManualResetEvent connectDone = new ManualResetEvent(false);
		private static ManualResetEvent sendDone = new ManualResetEvent(false);
		private static ManualResetEvent receiveDone = new ManualResetEvent(false);
		private static ManualResetEvent acceptDone = new ManualResetEvent(false);

		// The response from the remote device.
		private static String response = String.Empty;

		// callback function for accepting a new client
		public static void AcceptCallback(IAsyncResult ar)
			{
			// Signal the main thread to continue.
			acceptDone.Set();

			// Get the socket that handles the client request.
			Socket listener = (Socket)ar.AsyncState;
			Socket handler = listener.EndAccept(ar);

			// Create the state object.
			StateObject state = new StateObject();
			state.workSocket = handler;
			handler.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0,
				new AsyncCallback(ReadCallback), state);
			}

		// Callback function for reading from the TCP/IP socket if there is a client allocated
		public static void ReadCallback(IAsyncResult ar)
			{
			string content = string.Empty; // TCP/IP packet content
			// Retrieve the state object and the handler socket
			StateObject state = (StateObject)ar.AsyncState;
			Socket handler = state.workSocket;
			int bytesRead = 0;
			try
				{
				bytesRead = handler.EndReceive(ar);
				}
			catch (Exception)
				{
				// occurs in case the client device is disconnected while we're reading from it
				// the corresponding event is then captured by this exception
				helper.errorOccuredBox("Client disconnected!\n");
				return;
				}
			if (bytesRead > 0)
				{
				// There  might be more data, so store the data received so far.
				state.sb.Append(new string(state.buffer.Select<byte, char>(Convert.ToChar).ToArray(),
					0, bytesRead));

				// Check for end-of-file tag. If it is not there, read
				// more data.
				content = state.sb.ToString();
				if (content.IndexOf((char)0) > -1) // ((char)0) is not visible in the debug window!
					{
					// All the data has been read from the 
					// client. we have received at least 108 bytes
					Int32 remainingBytes = content.Length;
					while (remainingBytes >= 108) 
						{
						String str = state.sb.ToString(); // extract content
						remainingBytes = str.Length;
						Trace.WriteLine("remainingBytes:"+remainingBytes);
						if (remainingBytes < 108) // break off if there are no complete packets left
							{
							break;
							}
						Trace.WriteLine("str:"+ str);
						Trace.WriteLine("str.Length:"+ str.Length);
						state.sb.Remove(0, 108); // Remove consumed characters
						// extract the eventual packet
						String s = str.Substring(0, 108);  
						if (s.IndexOf("PID") != -1) // Valid Data
							{
							// we have received a control packet
							controlPacket cPacket = new controlPacket();
							// test if it is ok
							Boolean hasError = false;
							Int32 yp_out = -1;
							Byte yp_out_c = asyncSocketListener.extractUInt8FromString(s, "TYPE");
							yp_out = (Int32)yp_out_c;
							if (yp_out_c >= 0)
								{
								Trace.WriteLine("TYPE:"+yp_out);
								switch (yp_out)
									{
									case 0:
										cPacket.type = (int)cSharpWrapper.outImgType.OUT_TYPE_DEPTH;
										break;
									case 1:
										cPacket.type = (int)cSharpWrapper.outImgType.OUT_TYPE_3D_POINTS_XYZ;
										break;
									case 2:
										cPacket.type = (int)cSharpWrapper.outImgType.OUT_TYPE_RECTIFIED;
										break;
									default :
										helper.errorOccuredBox("unknown output type");
										hasError = true;
										break;
									}
								}

							// Conversion failed => no stream is opened
							if ((cPacket.address = asyncSocketListener.extractUInt64FromString(s, "ADDRESS")) == 0)
								{
								helper.errorOccuredBox("unknown address");
								hasError = true;
								}
							Trace.WriteLine("ADDRESS(decimal):"+cPacket.address);
							cPacket.pid = asyncSocketListener.extractUInt32FromString(s, "PID");
							Trace.WriteLine("PID:"+cPacket.pid);
							// PID is incremented after configuration of fpga
							// in order to start acquisition both steps have
							// to be completed 
							if ((cPacket.type >= 0) && (cPacket.pid > 0))
								{
								cPacket.size = asyncSocketListener.extractUInt32FromString(s, "SIZE");
								Trace.WriteLine("SIZE:"+cPacket.size);
								cPacket.width = asyncSocketListener.extractUInt32FromString(s, "WIDTH");
								Trace.WriteLine("WIDTH:"+cPacket.width);
								cPacket.height = asyncSocketListener.extractUInt32FromString(s, "HEIGHT");
								Trace.WriteLine("HEIGHT:"+cPacket.height);
								cPacket.linepitch = asyncSocketListener.extractUInt32FromString(s, "LINEPITCH");
								Trace.WriteLine("LINEPITCH:"+cPacket.linepitch);
								cPacket.channels = asyncSocketListener.extractUInt8FromString(s, "CHANNELS");
								Trace.WriteLine("CHANNELS:"+cPacket.channels);
								cPacket.co = asyncSocketListener.extractUInt8FromString(s, "CO");
								Trace.WriteLine("CO:"+cPacket.co);
								cPacket.imgNr = asyncSocketListener.extractUInt32FromString(s, "IMGNR");
								Trace.WriteLine("IMGNR:"+cPacket.imgNr);
								}
							else
								{
								helper.errorOccuredBox("wrong PID/ADDRESS sent!");
								hasError = true;
								}

							// start configuring the viewer and the corresponding tcp/ip connection
							if ( (hasError == false) && (m_cbUpdateFunction != null) )
								{
								try
									{
									((BackgroundWorker)m_sender).ReportProgress(0, cPacket);
									}
								catch (InvalidOperationException)
									{
									// worker has already completed; packet cannot be reported
									}
								}
							}
						}
					}
				handler.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0, new AsyncCallback(ReadCallback), state);
				}
			}


		// this function handles the callbacks of the background worker
		private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
			{
			controlPacket controlPacketObj = (controlPacket)(e.UserState);
			if (m_cbUpdateFunction(controlPacketObj) != 0)
				{
				helper.errorOccuredBox("Update CB function not set, or error while calling");
				}
			}
		// called by background thread
		private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
			{
			if (e.Cancelled == true)
				{
				//Die gracefully
				}
			else if (e.Error != null)
				{
				//Die gracefully
				}
			m_acceptingConnections = false;
			}

		//
		// Miscellaneous helper functions
		//
		private static UInt64 extractUInt64FromString(String str, String sstr)
			{
			ulong ret = 0;
			int pos = str.IndexOf(sstr);
			if (pos != -1)
				{
				int start = pos + sstr.Length + 1;
				String ss = (start + 8 <= str.Length) ? str.Substring(start, 8) : String.Empty;
				if (ss.Length == 8)
					{
					ulong uVal = 0;

					char[] charValues = ss.ToCharArray();
					uVal = (ulong)charValues[7];
					ulong byte1 = uVal << 8; uVal = (ulong)charValues[6];
					ulong byte2 = (byte1 + uVal) << 8; uVal = (ulong)charValues[5];
					ulong byte3 = (byte2 + uVal) << 8; uVal = (ulong)charValues[4];
					ulong byte4 = (byte3 + uVal) << 8; uVal = (ulong)charValues[3];
					ulong byte5 = (byte4 + uVal) << 8; uVal = (ulong)charValues[2];
					ulong byte6 = (byte5 + uVal) << 8; uVal = (ulong)charValues[1];
					ulong byte7 = (byte6 + uVal) << 8;
					uVal = (ulong)charValues[0];
					ret = byte7 + uVal;
					}
				}
			return ret;
			}
		private static UInt32 extractUInt32FromString(String str, String sstr)
			{
			UInt32 ret = 0;
			int pos = str.IndexOf(sstr);
			if (pos != -1)
				{
				int start = pos + sstr.Length + 1;
				String ss = (start + 4 <= str.Length) ? str.Substring(start, 4) : String.Empty;
				if (ss.Length == 4)
					{
					UInt32 uVal = 0;

					char[] charValues = ss.ToCharArray();
					uVal = (Byte)charValues[3];
					UInt32 byte1 = uVal << 8;
					uVal = (Byte)charValues[2];
					UInt32 byte2 = (byte1 + uVal) << 8;
					uVal = (Byte)charValues[1];
					UInt32 byte3 = (byte2 + uVal) << 8;
					uVal = (Byte)charValues[0];
					ret = byte3 + uVal;
					}
				}
			return ret;
			}
		private static Byte extractUInt8FromString(String str, String sstr)
			{
			Byte ret = 0;
			int pos = str.IndexOf(sstr);
			if (pos != -1)
				{
				int start = pos + sstr.Length + 1;
				String ss = (start + 1 <= str.Length) ? str.Substring(start, 1) : String.Empty;
				if (ss.Length == 1)
					{
					Byte uVal = 0;

					char[] charValues = ss.ToCharArray();
					uVal = (Byte)charValues[0];
					ret = uVal;
					}
				}
			return ret;
			}

	
		}
	}
