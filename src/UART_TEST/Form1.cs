/*
 * Tests a device over a serial link with ASCII frames. Button handlers build each outgoing frame
 * as "GHC", a two-character command code, usually a comma and the text box contents, and a
 * carriage return, and write it to serialPort1. uart_start opens the port and starts sys_main on
 * its own thread. sys_main reads one byte at a time through a state machine held in r_stat and the
 * other r_ fields, and reports through the SetText_ methods, which hand the work to the UI thread.
 * The uart_loop flag, written by both threads, marks whether a session is running, and closing the
 * port ends it.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Text;
using System.Windows.Forms;

namespace UART_TEST
{
    public partial class Form1 : Form
    {
        Thread uart_Thread = null;

        /// <summary>
        /// Last byte read by sys_main, from 0 to 255, kept as an int so it can go straight to
        /// uart_rcv_chg.
        /// </summary>
        private int r_dat;
        /// <summary>
        /// Receive state: 0 to 2 match the frame header, 3 to 8 a reply with a status, 10 and 11 a
        /// reply carrying data, and 20 to 24 an info frame. Each finished or rejected frame returns
        /// it to 0.
        /// </summary>
        private int r_stat;
		/// <summary>
		/// Counts the 0xff bytes at the start of a data reply; exactly four with no data selects
		/// the No PassWord text.
		/// </summary>
		private int r_pass_count;
        /// <summary>
        /// Command code parsed from the reply's two hex characters, or -1 if they are not hex. It
        /// chooses both the next state and the message.
        /// </summary>
        private int r_cmd;
		/// <summary>
		/// Status parsed from the two hex characters after the comma; 0 means success.
		/// </summary>
		private int rcv_status;
		private string[] r_buff = new string[256];
		private string snd_msg;
		private string snd_param;
		private string snd_uart_msg;
		/// <summary>
		/// Scratch text reused by several states: first the two command characters, then the two
		/// status characters, or the data text of a data reply.
		/// </summary>
		private string rcv_cmd;
		/// <summary>
		/// True while a session runs. The UI thread sets it, and either thread may clear it.
		/// </summary>
		private bool uart_loop = false;

		private string msg_idm="IDm Info";
		private string msg_urlset_s="URLSet Success";
		private string msg_urlset_e="URLSet Error";
		private string msg_idset_s="IDSet Success";
		private string msg_idset_e="IDSet Error";
		private string msg_setenc_s="SetEnc Success";
		private string msg_setenc_e="SetEnc Error";
		private string msg_mode_s="SetMode Success";
		private string msg_mode_e="SetMode Error";
		private string msg_setpwd_s="SetPassWord Success";
		private string msg_setpwd_e="SetPassWord Error";
		private string msg_mark_e="Maker Error";
		private string msg_cmd_e="Command Code Error";
		private string msg_no_data="No Data";
		private string msg_no_pass="No PassWord";

		/// <summary>
		/// Prefix of every outgoing frame.
		/// </summary>
		private string snd_header="GHC";

        public Form1()
        {
            InitializeComponent();
		}
		
        /// <summary>
        /// Reads the int's own memory as a null-terminated UTF-16 string. On a little-endian
        /// machine a value such as 0x41 is laid out as the char 0x0041 followed by a zero char,
        /// giving "A". A zero byte gives an empty string.
        /// </summary>
        private static unsafe string uart_rcv_chg(int rcv_dat)
        {
            return new string((char*)&rcv_dat);
		}

        delegate void SetText_data_callback(string text);
        delegate void SetText_polling_callback(string text);
        delegate void SetText_resp_callback(string text);

        /// <summary>
        /// Sets label7 from any thread. Off the UI thread it calls itself again through Invoke,
        /// which waits until the UI thread has set the label. SetText_resp and SetText_data do the
        /// same for label11 and label4.
        /// </summary>
        private void SetText_polling(string text)
        {

            if (label7.InvokeRequired)
            {
                SetText_polling_callback del = new SetText_polling_callback(SetText_polling);
                this.Invoke(del, new object[] { text });
            }
            else
            {
                label7.Text = text;
            }
        }

        private void SetText_resp(string text)
        {

            if (label11.InvokeRequired)
            {
                SetText_resp_callback del = new SetText_resp_callback(SetText_resp);
                this.Invoke(del, new object[] { text });
            }
            else
            {
                label11.Text = text;
            }
        }

        private void SetText_data(string text)
        {

            if (label4.InvokeRequired)
            {
                SetText_data_callback del = new SetText_data_callback(SetText_data);
                this.Invoke(del, new object[] { text });
            }
            else
            {
                label4.Text = text;
            }
        }


        /// <summary>
        /// Uses 115200 baud, 8 data bits, no parity and one stop bit. With no port chosen it
        /// returns silently and leaves uart_loop false, so callers that write afterwards get the
        /// port's not-open error.
        /// </summary>
        private void uart_start()
        {
			serialPort1.BaudRate = 115200;
            serialPort1.DataBits = 8;
            serialPort1.Parity = Parity.None;
            serialPort1.StopBits = StopBits.One;

            if (comboBox1.Text == "")
            {
				return;
            }
            serialPort1.PortName = comboBox1.Text;
			// Each session starts by looking for a header, so any half-parsed frame from before is
			// dropped.
			r_stat = 0;

 			try {
				//シリアルポート開く
			  	serialPort1.Open();
            // 例外を処理する
			} catch (System.IO.IOException er) {
		  		// An IOException from Open is shown and no session starts. Other exceptions from
		  		// Open reach the caller.
				MessageBox.Show(er.Message);
				return;
			}

            // Drops anything already buffered in either direction, so only bytes from this session
            // are parsed.
            serialPort1.DiscardInBuffer();
            serialPort1.DiscardOutBuffer();

			uart_Thread = new Thread(new ThreadStart(sys_main));
			// The flag must be true before Start; otherwise sys_main could see false at its first
			// check and exit at once.
			uart_loop = true;

            uart_Thread.Start();

            button1.Text = "End";
		}

        /// <summary>
        /// Toggles the session. Closing the port makes the ReadByte that sys_main waits in fail,
        /// and its catch clears uart_loop. If the thread already ended after a read error,
        /// uart_loop is false, so a click starts a new session.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
			if (uart_loop == true){
				serialPort1.Close();
				uart_loop = false;
                button1.Text = "START";
			}
			else{
				uart_start();
			}
		}

        /// <summary>
        /// Runs until uart_loop is false. "GHR98,00\r" passes through states 0 to 8 and shows
        /// SetEnc Success. "GHR12,abc\r" passes through states 10 and 11 and shows abc in label4.
        /// </summary>
        private void sys_main()
        {
			while(uart_loop == true){
				try {
					r_dat = serialPort1.ReadByte();
				} catch (System.Exception) {
					//受信エラー(COMポート閉じた)
					uart_loop = false;
					continue;
				}
				// Any byte that does not continue the header sends the parser back to state 0, so
				// bytes between frames are skipped.
				switch (r_stat){
					case 0: /* Header */
						if (r_dat == 0x47){
							r_stat = 1;
						}
						break;
					case 1: /* Header */
						if (r_dat == 0x48){
							r_stat = 2;
						}else{
							r_stat = 0;
						}
						break;
					case 2: /* Header */
						// After "GH", an "R" starts a reply to a sent command and an "I" starts an
						// info frame handled in states 20 to 24.
						if (r_dat == 0x52){
							r_stat = 3;
							r_cmd = 0x00;
						}else if (r_dat == 0x49){
							r_stat = 20;
						}else{
							r_stat = 0;
						}
						break;
					case 3: /* Command */
						rcv_cmd = uart_rcv_chg(r_dat);
						r_stat = 4;
						break;
					case 4: /* Command */
						rcv_cmd += uart_rcv_chg(r_dat);
						// Two hex-digit characters form the command, e.g. "9" then "8" gives 0x98.
						// Anything else gives -1, which no command uses.
						try{ r_cmd = Convert.ToInt16(rcv_cmd,16); }catch(System.Exception){ r_cmd = -1; }
						r_stat = 5;
						break;
					case 5: /* Mark1 */
						// Data replies go to state 10 to read text; every other command carries a
						// status, read in states 6 and 7.
						if (r_dat == 0x2c){
							switch(r_cmd){
							 case 0x87:
							 case 0x10 :
							 case 0x11 :
							 case 0x12 :
							 case 0x86 :
							 case 0x88 :
							 case 0x89 :
								// Each data reply counts its 0xff bytes for state 10 from zero.
								r_pass_count = 0;
								r_stat = 10;//read data
								break;
							 default :
								 r_stat = 6;//state
								 break;
							}
						}else{
							SetText_resp(msg_mark_e);
							r_stat = 0;
						}
						break;
					case 6: /* Status */
						rcv_cmd = uart_rcv_chg(r_dat);
						r_stat = 7;
						break;
					case 7: /* Status */
						rcv_cmd += uart_rcv_chg(r_dat);
						try{ rcv_status = Convert.ToInt16(rcv_cmd,16); }catch(System.Exception){ rcv_status = -1; }
						// A non-zero status adds the two raw characters to the error text, so
						// status "0A" for command 02 shows "URLSet Error0A". An unknown command
						// shows the command error and still waits for the closing carriage return.
						switch(r_cmd){
							case 0x0 :
							case 0x2 :
								if(rcv_status==0){ snd_msg = msg_urlset_s; }
								else{ snd_msg = msg_urlset_e; snd_msg += rcv_cmd; }
								break;
							case 0x1 :
								if(rcv_status==0){ snd_msg = msg_idset_s; }
								else{ snd_msg = msg_idset_e; snd_msg += rcv_cmd; }
								break;
							case 0x97 :
								if(rcv_status==0){ snd_msg = msg_setpwd_s; }
								else{ snd_msg = msg_setpwd_e; snd_msg += rcv_cmd; }
								break;
							case 0x98 :
								if(rcv_status==0){ snd_msg = msg_setenc_s; }
								else{ snd_msg = msg_setenc_e; snd_msg += rcv_cmd; }
								break;
							case 0x99 :
								if(rcv_status==0){ snd_msg = msg_mode_s; }
								else{ snd_msg = msg_mode_e; snd_msg += rcv_cmd; }
								break;
							default :
								snd_msg = msg_cmd_e;
								break;
						}
						r_stat = 8;//state
						break;
					case 8: /* Mark2 */
						// The message is shown only if a carriage return follows; either way the
						// parser returns to state 0.
						if (r_dat == 0x0d){
							SetText_resp(snd_msg);
						}else{
							SetText_resp(msg_mark_e);
						}
						r_stat = 0;
						break;
					case 10:/* read data */
						// A carriage return before any data byte means the reply had no text: four
						// 0xff bytes give No PassWord, and any other count gives No Data.
						if (r_dat == 0x0d){
							if( r_pass_count == 4 ){ SetText_data(msg_no_pass); }
							else{ SetText_data(msg_no_data); }
							r_stat = 0;
                        }
						else if(r_dat == 0xff){
							r_pass_count++;
						}else{
							// The first byte that is neither a carriage return nor 0xff starts the
							// text, even if it is not printable.
							rcv_cmd = uart_rcv_chg(r_dat);
							r_stat = 11;//state
						}
						break;
					case 11 : /* Mark2 */
						if (r_dat == 0x0d){
							SetText_data(rcv_cmd);
							r_stat = 0;
						}else{
							// Later bytes are kept only if they are printable ASCII; all others,
							// 0xff included, are dropped.
							if (r_dat >=0x20 && r_dat <= 0x7e){
								rcv_cmd += uart_rcv_chg(r_dat);
							}
						}
						break;
					case 20: /* Command */
						rcv_cmd = uart_rcv_chg(r_dat);
						r_stat = 21;
						break;
					case 21: /* Command */
						rcv_cmd += uart_rcv_chg(r_dat);
						try{ r_cmd = Convert.ToInt16(rcv_cmd,16); }catch(System.Exception){ r_cmd = -1; }
						// Only command 01 is known here. It clears label7 first, so a frame
						// without a parameter leaves label7 empty.
						switch(r_cmd){
							case 0x1 :
								SetText_polling("");
								snd_msg = msg_idm;
								break;
							default :
								snd_msg = msg_cmd_e;
								break;
						}
						r_stat = 22;
						break;
					case 22: /* Mark1 */
						if (r_dat == 0x2c){
							r_stat = 23;
						}else{
							SetText_resp(msg_mark_e);
							r_stat = 0;
						}
						break;
					case 23: /* PARM1 */
						// A carriage return right after the comma ends the frame with no
						// parameter.
						if (r_dat == 0x0d){
							SetText_resp(snd_msg);
							r_stat = 0;
						}else{
							snd_param = uart_rcv_chg(r_dat);
							r_stat = 24;
						}
						break;
					case 24: /* PARM1 */
						if (r_dat == 0x0d){
							if(snd_param == null){ snd_param = ""; }
							SetText_resp(snd_msg);
							// "GHI01,0123\r" shows IDm Info and puts 0123 in label7.
							if(r_cmd == 0x1){
								SetText_polling(snd_param);
							}
							r_stat = 0;
						}else{
							snd_param += uart_rcv_chg(r_dat);
						}
						break;
				}
			}
            return;
		}

        /// <summary>
        /// The port is closed first, so the receive thread's read fails and the thread stops; then
        /// the application exits.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            serialPort1.Close();
			if(uart_loop == true){
				uart_loop = false;
			}

            Application.Exit();
        }

        /// <summary>
        /// Text "abc" becomes "GHC00,abc\r", and characters outside ASCII are sent as '?'. If no
        /// session runs, this starts one first. If the port is still closed after that, the write
        /// throws, the error is shown and the button goes back to START.
        /// </summary>
        private void SetURL_2_Click(object sender, EventArgs e)
        {
			snd_uart_msg = snd_header;
			snd_uart_msg += "00,";
			snd_uart_msg += textBox1.Text;
			snd_uart_msg += "\r";
			byte[] msg = System.Text.Encoding.ASCII.GetBytes(snd_uart_msg);
			try{
				if(uart_loop == false){
					uart_start();
				}
				serialPort1.Write(msg, 0, msg.Length);
			}catch(System.Exception err) {
				MessageBox.Show(err.Message);
				if(uart_loop == false){
					button1.Text = "START";
				}
			}
		}

        private void SetID_Click(object sender, EventArgs e)
        {
			snd_uart_msg = snd_header;
			snd_uart_msg += "01,";
			snd_uart_msg += textBox1.Text;
			snd_uart_msg += "\r";
			byte[] msg = System.Text.Encoding.ASCII.GetBytes(snd_uart_msg);
			// This handler does not open the port itself, so a session must already be running;
			// without one the port's error is shown.
			try{ serialPort1.Write(msg, 0, msg.Length); }catch(System.Exception err){ MessageBox.Show(err.Message); }
		}

        private void SetEnc_Click(object sender, EventArgs e)
        {
			// Sends only when the text is exactly four characters; any other length sends nothing.
			if(textBox1.Text.Length == 4){
				snd_uart_msg = snd_header;
				snd_uart_msg += "98,";
				snd_uart_msg += textBox1.Text;
				snd_uart_msg += "\r";
				byte[] msg = System.Text.Encoding.ASCII.GetBytes(snd_uart_msg);
				try{ serialPort1.Write(msg, 0, msg.Length); }catch(System.Exception err){ MessageBox.Show(err.Message); }
			}
		}

        private void SetMode_Click(object sender, EventArgs e)
        {
			// Sends only when the text is exactly one character; any other length sends nothing.
			if(textBox1.Text.Length == 1){
				snd_uart_msg = snd_header;
				snd_uart_msg += "99,";
				snd_uart_msg += textBox1.Text;
				snd_uart_msg += "\r";
				byte[] msg = System.Text.Encoding.ASCII.GetBytes(snd_uart_msg);
				try{ serialPort1.Write(msg, 0, msg.Length); }catch(System.Exception err){ MessageBox.Show(err.Message); }
			}
		}

        private void SetPassWord_Click(object sender, EventArgs e)
        {
			// Uses the same four-character rule as SetEnc, with command 97.
			if(textBox1.Text.Length == 4){
				snd_uart_msg = snd_header;
				snd_uart_msg += "97,";
				snd_uart_msg += textBox1.Text;
				snd_uart_msg += "\r";
				byte[] msg = System.Text.Encoding.ASCII.GetBytes(snd_uart_msg);
				try{ serialPort1.Write(msg, 0, msg.Length); }catch(System.Exception err){ MessageBox.Show(err.Message); }
			}
		}

        /// <summary>
        /// Same as SetURL_2 but with command 02; replies to 00 and 02 share the URLSet texts.
        /// </summary>
        private void SetURL_Click(object sender, EventArgs e)
        {
			snd_uart_msg = snd_header;
			snd_uart_msg += "02,";
			snd_uart_msg += textBox1.Text;
			snd_uart_msg += "\r";
			byte[] msg = System.Text.Encoding.ASCII.GetBytes(snd_uart_msg);
			try{
				if(uart_loop == false){
					uart_start();
				}
				serialPort1.Write(msg, 0, msg.Length);
			}catch(System.Exception err) {
				MessageBox.Show(err.Message);
				if(uart_loop == false){
					button1.Text = "START";
				}
			}
		}

        /// <summary>
        /// Sends "GHC10,\r" with no payload and starts a session if needed. The reply is parsed as
        /// a data reply and shown in label4.
        /// </summary>
        private void GetURL_2_Click(object sender, EventArgs e)
        {
			snd_uart_msg = snd_header;
			snd_uart_msg += "10,";
			snd_uart_msg += "\r";
			byte[] msg = System.Text.Encoding.ASCII.GetBytes(snd_uart_msg);
			try{
				if(uart_loop == false){
					uart_start();
				}
				serialPort1.Write(msg, 0, msg.Length);
			}catch(System.Exception err) {
				MessageBox.Show(err.Message);
				if(uart_loop == false){
					button1.Text = "START";
				}
			}
		}

        /// <summary>
        /// Sends "GHC12\r", with no comma, and starts a session if needed, as GetURL_2 does.
        /// </summary>
        private void GetURL_Click(object sender, EventArgs e)
        {
			snd_uart_msg = snd_header;
			snd_uart_msg += "12";
			snd_uart_msg += "\r";
			byte[] msg = System.Text.Encoding.ASCII.GetBytes(snd_uart_msg);
			try{
				if(uart_loop == false){
					uart_start();
				}
				serialPort1.Write(msg, 0, msg.Length);
			}catch(System.Exception err) {
				MessageBox.Show(err.Message);
				if(uart_loop == false){
					button1.Text = "START";
				}
			}
		}

        /// <summary>
        /// This handler and the Get handlers after it write only if the port is already open. Codes
        /// 11 and 88 are sent with a trailing comma; 87, 89 and 86 are sent without one.
        /// </summary>
        private void GetID_Click(object sender, EventArgs e)
        {
			snd_uart_msg = snd_header;
			snd_uart_msg += "11,";
			snd_uart_msg += "\r";
			byte[] msg = System.Text.Encoding.ASCII.GetBytes(snd_uart_msg);
			try{ serialPort1.Write(msg, 0, msg.Length); }catch(System.Exception err){ MessageBox.Show(err.Message); }
		}

        private void GetMode_Click(object sender, EventArgs e)
        {
			snd_uart_msg = snd_header;
			snd_uart_msg += "89";
			snd_uart_msg += "\r";
			byte[] msg = System.Text.Encoding.ASCII.GetBytes(snd_uart_msg);
			try{ serialPort1.Write(msg, 0, msg.Length); }catch(System.Exception err){ MessageBox.Show(err.Message); }
		}

        private void GetEnc_Click(object sender, EventArgs e)
        {
			snd_uart_msg = snd_header;
			snd_uart_msg += "88,";
			snd_uart_msg += "\r";
			byte[] msg = System.Text.Encoding.ASCII.GetBytes(snd_uart_msg);
			try{ serialPort1.Write(msg, 0, msg.Length); }catch(System.Exception err){ MessageBox.Show(err.Message); }
		}

        private void GetPassWord_Click(object sender, EventArgs e)
        {
			snd_uart_msg = snd_header;
			snd_uart_msg += "87";
			snd_uart_msg += "\r";
			byte[] msg = System.Text.Encoding.ASCII.GetBytes(snd_uart_msg);
			try{ serialPort1.Write(msg, 0, msg.Length); }catch(System.Exception err){ MessageBox.Show(err.Message); }
		}

        private void GetVersion_Click(object sender, EventArgs e)
        {
			snd_uart_msg = snd_header;
			snd_uart_msg += "86";
			snd_uart_msg += "\r";
			byte[] msg = System.Text.Encoding.ASCII.GetBytes(snd_uart_msg);
			try{ serialPort1.Write(msg, 0, msg.Length); }catch(System.Exception err){ MessageBox.Show(err.Message); }
		}

        private void Form1_Load(object sender, EventArgs e)
        {
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Refills the list with the current port names each time it opens; clearing first keeps
        /// names from repeating.
        /// </summary>
        private void comboBox1_DropDown(object sender, EventArgs e)
        {
            string[] ports = SerialPort.GetPortNames();
            comboBox1.Items.Clear();
            comboBox1.Items.AddRange(ports);
        }
    }
}
