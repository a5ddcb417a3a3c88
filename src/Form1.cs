/*
 * Runs a serial-port configurator: it fills setting combo boxes, reads lookup lists from
 * dataTCP.xml in the working directory, builds request frames, sends them and parses the replies.
 * A caller first assigns the port combo box and the refresh button, opens the port through COM,
 * then calls a GetZhiLing_ builder and passes its frame to FaSong. Builders set JSCS, and some set
 * ifxcdy; FaSong and JieShou read both, so the builder call must come right before the send it
 * belongs to. JieShou returns a checked frame, a one-byte code 0 (nothing received) or 1 (no valid
 * frame), or a two-byte code 3 plus the device error code. RecordLog appends each send, receive
 * and parse step to a daily log file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Xml;
using System.Collections.Generic;


namespace M_busToModbusPeiZhi
{
	/// <summary>
	/// Its working controls are handed in through setter-only properties; InitializeComponent
	/// creates only serialPort1 and timer1 and places no controls on the form.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
        /// <summary>
        /// Names the protocol group whose instrument makers GetData_YiBiaoCS lists. Set it,
        /// directly or through CurXieYiLeiXing, before the YiBiaoChangShang setter runs.
        /// </summary>
        public string _CurXieYiLeiXing = "";
        public string PZ_TZM = "khconfig";
        /// <summary>
        /// Number of 100 ms polls JieShou waits with no new bytes before giving up: 20 gives about
        /// 2 s and 200 about 20 s. Each builder sets it, and JieShou_ raises it to 200 for its
        /// resends.
        /// </summary>
        int JSCS = 20;
        /// <summary>
        /// Live countdown copied from JSCS at the start of each JieShou call. It is reset to JSCS
        /// whenever the received byte count grows, and Close sets it to 0 so the wait loop fails
        /// its next test.
        /// </summary>
        public int jscs;
        bool congFa = true;//C第一次发送如果没反应，是否再次发送
        /// <summary>
        /// Chooses FaSong's path: true gives one write and one listen, false gives up to five
        /// attempts. GetZhiLing_04 sets it true and GetZhiLing_10 and GetZhiLing_09 set it false;
        /// the other builders leave it as it was.
        /// </summary>
        bool ifxcdy = false;
        /// <summary>
        /// Frame that JieShou_ uses both as the address template for parsing and as the bytes it
        /// resends; jszl receives the reply it accepts.
        /// </summary>
        byte[] fszl = null;
        public byte[] jszl = null;
        /// <summary>
        /// Hides Form.Close rather than overriding it, so it runs only when called through a Form1
        /// reference. Zeroing jscs first makes a polling JieShou loop stop at its next test; the
        /// port is then closed before the form.
        /// </summary>
        public void Close()
        {
            jscs = 0;
            serialPort1.Close();
            base.Close();
        }

        private ComboBox CBserialport;

		/// <summary>
		/// Must be assigned before But_ShuaXin, because that setter immediately calls GetComList,
		/// which fills this combo box.
		/// </summary>
		public ComboBox Com_list
		{
			set
			{
				this.CBserialport = value;

			}
		}
		/// <summary>
		/// Refills the port combo box with the names SerialPort.GetPortNames reports and selects
		/// the first. If no ports are found, the existing items and selection are left untouched.
		/// </summary>
		private void GetComList()
		{
			// COM
			String[] str = System.IO.Ports.SerialPort.GetPortNames();
			if (str.Length > 0)
			{
				CBserialport.Items.Clear();
				for (int i = 0; i < str.Length; i++)
				{
					CBserialport.Items.Add(str[i]);
				}
				CBserialport.SelectedIndex = 0;
			}

		}
		/// <summary>
		/// Both COM overloads forward to COMOC; this two-argument form uses no parity.
		/// </summary>
		public void COM(Button but_comOpen, int btl)
		{
            COMOC(but_comOpen, btl, Parity.None);
		}
        public void COM(Button but_comOpen, int btl,Parity p)
        {
            COMOC(but_comOpen, btl,p);
        }

		/// <summary>
		/// Acts as a toggle keyed on the button's caption. With the open caption it applies the
		/// combo box's port name, the baud rate and the parity, opens the port, locks the port
		/// combo and refresh button and flips the caption. Otherwise it closes the port and undoes
		/// those changes. A failure only shows a message box and the caption is left as it was, so
		/// the caption still tells which state the port is in.
		/// </summary>
		private void COMOC(Button but_comOpen, int btl,Parity p)
		{
			if (but_comOpen.Text.Trim() == "打开串口")
			{
				try
				{
					// Dispose closes any port still open on this object before the new name and
					// rate are set.
					serialPort1.Dispose();
					serialPort1.PortName = CBserialport.Text.Trim();
					serialPort1.BaudRate = btl;
                    serialPort1.Parity = p;
					serialPort1.Open();
					CBserialport.Enabled = false;
					this.butShuaXin.Enabled = false;
					but_comOpen.Text = "关闭串口";

				}
				catch
				{
					MessageBox.Show(this, "串口打开失败!", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
				}
			}
			else
			{
				try
				{
					serialPort1.Close();

					CBserialport.Enabled = true;
					this.butShuaXin.Enabled = true;
					but_comOpen.Text = "打开串口";
				}
				catch
				{
					MessageBox.Show(this, "串口关闭失败!", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
				}
			}
		}
		private System.Windows.Forms.PictureBox butShuaXin;
		/// <summary>
		/// The setter wires the image-swap and click handlers to the given picture box and then
		/// fills the port list, so Com_list has to be set first. Assigning the property twice
		/// attaches every handler twice.
		/// </summary>
		public PictureBox But_ShuaXin
		{
			get { return butShuaXin; }
			set
			{
				butShuaXin = value;
				butShuaXin.Click += new System.EventHandler(this.ButShuaXin_Click);
				butShuaXin.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButShuaXin_MouseDown);
				butShuaXin.MouseEnter += new System.EventHandler(this.ButShuaXin_MouseEnter);
				butShuaXin.MouseLeave += new System.EventHandler(this.ButShuaXin_MouseLeave);
				butShuaXin.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButShuaXin_MouseUp);
				this.GetComList();
			}
		}
		private void ButShuaXin_Click(object sender, System.EventArgs e)
		{
			this.GetComList();
		}

		/// <summary>
		/// These four handlers swap the refresh picture between three resource images for the
		/// hover, pressed and released states. Mouse-up goes back to the hover image because the
		/// pointer is still over the control.
		/// </summary>
		private void ButShuaXin_MouseEnter(object sender, System.EventArgs e)
		{
			butShuaXin.Image = M_busToModbusPeiZhi.Properties.Resources.but_ShuaXin2;
		}

		private void ButShuaXin_MouseLeave(object sender, System.EventArgs e)
		{
			butShuaXin.Image = M_busToModbusPeiZhi.Properties.Resources.but_ShuaXin1;
		}

		private void ButShuaXin_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			butShuaXin.Image = M_busToModbusPeiZhi.Properties.Resources.but_ShuaXin3;
		}

		private void ButShuaXin_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			butShuaXin.Image = M_busToModbusPeiZhi.Properties.Resources.but_ShuaXin2;
		}

		/// <summary>
		/// Fills the baud-rate list with text entries and preselects index 0 (300). Converting the
		/// selected text to the int that COM expects is left to the caller.
		/// </summary>
		public ComboBox BoTeLv
		{
			set
			{
				
				string[] strs ={ "300", "600", "1200", "2400", "4800", "9600", "19200",
					"38400",
					"57600",
					 "115200","256000"
				};
				value.Items.Clear();
				foreach (string str in strs)
				{
					value.Items.Add(str);
				}
				value.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Index positions 0, 1 and 2 match the numeric values of Parity.None, Parity.Odd and
		/// Parity.Even.
		/// </summary>
		public ComboBox JiaoYanWei
		{
			set
			{
				string[] strs ={ "无", "奇校验", "偶校验" };
				value.Items.Clear();
				foreach (string str in strs)
				{
					value.Items.Add(str);
				}
				value.SelectedIndex = 0;
			}
		}
		/// <summary>
		/// Like the other fixed-list setters, it replaces any existing items and selects index 0.
		/// </summary>
		public ComboBox ShuJuGeShi
		{
			set
			{
				string[] strs ={ "float", "float inverse" };
				value.Items.Clear();
				foreach (string str in strs)
				{
					value.Items.Add(str);
				}
				value.SelectedIndex = 0;
			}
		}
        public ComboBox MbusGZFS
		{
			set
			{
				string[] strs ={ "循环读取模式", "触发读取模式"};
				value.Items.Clear();
				foreach (string str in strs)
				{
					value.Items.Add(str);
				}
				value.SelectedIndex = 0;
			}
		}

        List<ITems> shebeixinghao = null;
        /// <summary>
        /// Binds the combo box to the SBXH entries of dataTCP.xml, showing Key and returning Value.
        /// The same list is kept in shebeixinghao.
        /// </summary>
        public ComboBox SheBeiXingHao
        {
            set
            {
				shebeixinghao = GetData("SBXH");
                value.DataSource = shebeixinghao;
                value.DisplayMember = "Key";
                value.ValueMember = "Value";
            }
        }
		
		public ComboBox XieYiLeiXing
		{
			set
			{
				List<ITems> XieYi = GetData("XieYiType");
				value.DataSource = XieYi;
				value.DisplayMember = "Key";
				value.ValueMember = "Value";

			}
		}
		/// <summary>
		/// Wrapper over the public _CurXieYiLeiXing field; writing either one changes the same
		/// value.
		/// </summary>
		public string CurXieYiLeiXing
		{
            get { return _CurXieYiLeiXing; }
            set { _CurXieYiLeiXing = value; }
		}


		public ComboBox YiBiaoXingHao
		{
			set
			{
				List<ITems> YiBiaoXingHao = GetData("YiBiaoType");
				value.DataSource = YiBiaoXingHao;
				value.DisplayMember = "Key";
				value.ValueMember = "Value";

			}
		}
        /// <summary>
        /// Reloads the YiBiaoType list from the file on every call and returns the Key of the first
        /// entry whose Value text equals the number. For example, 5 matches value "5" but not "05".
        /// Returns an empty string when nothing matches.
        /// </summary>
        public string GetYBLX(int ybbh)
        {
            List<ITems> YiBiaoXingHao = GetData("YiBiaoType");
			string str = ybbh + "";
            for (int i = 0; i < YiBiaoXingHao.Count; i++)
            {
                if (YiBiaoXingHao[i].Value.ToString() == str)
                {
                    return YiBiaoXingHao[i].Key.ToString();
                }
            }
            return "";
        }
        List<ITems> YiBiaoCS = null;
        /// <summary>
        /// Needs _CurXieYiLeiXing set first, since GetData_YiBiaoCS keeps only that protocol's
        /// makers.
        /// </summary>
        public ComboBox YiBiaoChangShang
        {
            set
            {
				
                YiBiaoCS = GetData_YiBiaoCS("YiBiaoChangShang");
                value.DataSource = YiBiaoCS;
                value.DisplayMember = "Key";
                value.ValueMember = "Value";

            }
        }

		List<ITems> YiBiaoCSAll = null;
		/// <summary>
		/// Fills YiBiaoCSAll, which the one-argument GetYBCS searches; that overload cannot be used
		/// before this setter has run.
		/// </summary>
		public ComboBox YiBiaoChangShangAll
		{
			set
			{

				YiBiaoCSAll = GetData_YiBiaoCSAll("YiBiaoChangShang");
				value.DataSource = YiBiaoCSAll;
				value.DisplayMember = "Key";
				value.ValueMember = "Value";

			}
		}
		/// <summary>
		/// Linear search of the cached YiBiaoCSAll list by Value. When makers of several protocols
		/// share a value, the first one in file order wins; no match gives the fixed fallback name.
		/// </summary>
		public string GetYBCS(string csbh)
		{
			for (int i = 0; i < YiBiaoCSAll.Count; i++)
			{
				if (YiBiaoCSAll[i].Value.ToString() == csbh)
				{
					return YiBiaoCSAll[i].Key;
				}
			}
			return "未知厂商";
		}
		
		/// <summary>
		/// Reads dataTCP.xml afresh and looks only under the YiBiaoChangShang child whose element
		/// name is xylx, matching csbh against each entry's value attribute. Unlike the
		/// one-argument overload, it needs no cached list and keeps makers of different protocols
		/// apart.
		/// </summary>
		public string GetYBCS(string xylx,string csbh)
		{
			string xmlurl = Directory.GetCurrentDirectory();
			xmlurl += "\\dataTCP.xml";
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(xmlurl);
			XmlNode xn = xmlDoc.SelectSingleNode("NewDataSet");
			foreach (XmlNode xnn in xn)
			{
				XmlElement xe = (XmlElement)xnn;
				if (xe.Name == "YiBiaoChangShang")
				{
					XmlNodeList xnl1 = xe.ChildNodes;//通过"小表名"就能访问下面的子节点
					foreach (XmlNode xnn1 in xnl1)
					{
						XmlElement xe1 = (XmlElement)xnn1;

						if (xe1.Name == xylx)
						{
							XmlNodeList xnl2 = xe1.ChildNodes;//通过"大表名"的名，访问大表里面子节点的值
							foreach (XmlNode xnn2 in xnl2)
							{
								XmlElement xe2 = (XmlElement)xnn2;

								try
								{

									if (xe2.GetAttribute("value") == csbh)
									{
										return xe2.GetAttribute("name");
									}

								}
								catch
								{


								}
							}


						}

					}
				}
			}
			return "未知厂商";

		}

		public ComboBox DuQuFangShi
		{
			set
			{
				string[] strs ={ "单次", "循环"};
				value.Items.Clear();
				foreach (string str in strs)
				{
					value.Items.Add(str);
				}
				value.SelectedIndex = 0;
			}
		}
		
		/// <summary>
		/// 返回CRC校验高字节和低字节
		/// </summary>
		/// <param name="data">要校验的字节数组</param>
		/// <param name="tou">校验开始位置</param>
		/// <param name="wei">校验结束位置（不含）</param>
		/// <returns>返回CRC校验高字节和低字节</returns>
		public byte[] Crc(byte[] data, int tou, int wei)
		{
            // Wraps CrcXiaoYan.CRC16 over indices tou up to, but not including, wei, and splits
            // the result with DataTo.IntToByte. Every frame builder here writes element [1] and
            // then [0] into the two trailing bytes, and JieShou compares received bytes in the
            // same order, so that pairing must stay consistent.
            int crcDT = CrcXiaoYan.CRC16(data, tou, wei);
            byte[] bts = DataTo.IntToByte(crcDT);
			return bts;
		}
		/// <summary>
		/// 返回CRC校验高字节和低字节
		/// </summary>
		/// <param name="data">要校验的字节数组</param>
		/// <param name="length">校验长度</param>
		/// <returns>返回CRC校验高字节和低字节</returns>
		public byte[] Crc(byte[] data, int length)
		{
            // Same as the three-argument form with the range starting at index 0.
            int crcDT = CrcXiaoYan.CRC16(data, 0, length);
            byte[] bts = DataTo.IntToByte(crcDT);
			return bts;
		}

		/// <summary>
		/// 从XML数据获取数据集
		/// </summary>
		/// <param name="tabName">大表的名(变量名)  大表名：大表里面小表的名</param>
		/// <returns></returns>
		public List<ITems> GetData_YiBiaoCS(string tabName)
		{
			// Each call reloads the whole XML file from the current working directory, so a change
			// of working directory changes which file is read.
			string filePath = Directory.GetCurrentDirectory();
			return GetData_YiBiaoCS(tabName, filePath + "\\dataTCP.xml", null);
		}
		/// <summary>
		/// Walks NewDataSet, then the element named tabName, then the child named after
		/// _CurXieYiLeiXing, and turns each grandchild into an ITems from its name, value and YBBBH
		/// attributes. A grandchild whose YBBBH is missing or not a 16-bit number makes
		/// Convert.ToInt16 throw and is skipped; the other entries keep file order. A supplied
		/// xmlDoc is reused and its content replaced by Load.
		/// </summary>
		public List<ITems> GetData_YiBiaoCS(string tabName, string url, XmlDocument xmlDoc)
		{
			List<ITems> dt = new List<ITems>();
			if (xmlDoc == null) xmlDoc = new XmlDocument();
			xmlDoc.Load(url);
			ITems fzkj;
			XmlNode xn = xmlDoc.SelectSingleNode("NewDataSet");
			XmlNodeList xnl = xn.ChildNodes;  //只有小表1,小表2
			foreach (XmlNode xnn in xnl)
			{
				XmlElement xe = (XmlElement)xnn;

				if (xe.Name == tabName)
				{

					XmlNodeList xnl1 = xe.ChildNodes;//通过"小表名"就能访问下面的子节点

					foreach (XmlNode xnn1 in xnl1)
					{
						XmlElement xe1 = (XmlElement)xnn1;

						if (xe1.Name == this._CurXieYiLeiXing)
						{
							XmlNodeList xnl2 = xe1.ChildNodes;//通过"小表名"就能访问下面的子节点
							foreach (XmlNode xnn2 in xnl2)
							{
								XmlElement xe2 = (XmlElement)xnn2;
								int ybbh = 0;
								try
								{
									ybbh = Convert.ToInt16(xe2.GetAttribute("YBBBH"));
									fzkj = new ITems(xe2.GetAttribute("name"), xe2.GetAttribute("value"), ybbh);
									dt.Add(fzkj);
								}
								catch
								{

								}

							}
						}
					}

				}


			}
			return dt;
		}
		public List<ITems> GetData_YiBiaoCSAll(string tabName)
		{
			string filePath = Directory.GetCurrentDirectory();
			return GetData_YiBiaoCSAll(tabName, filePath + "\\dataTCP.xml", null);
		}
		/// <summary>
		/// Same walk as GetData_YiBiaoCS but without the protocol filter, so the makers of every
		/// protocol group are concatenated in file order.
		/// </summary>
		public List<ITems> GetData_YiBiaoCSAll(string tabName, string url, XmlDocument xmlDoc)
		{
			List<ITems> dt = new List<ITems>();
			if (xmlDoc == null) xmlDoc = new XmlDocument();
			xmlDoc.Load(url);
			ITems fzkj;
			XmlNode xn = xmlDoc.SelectSingleNode("NewDataSet");
			XmlNodeList xnl = xn.ChildNodes;  //只有小表1,小表2
			foreach (XmlNode xnn in xnl)
			{
				XmlElement xe = (XmlElement)xnn;

				if (xe.Name == tabName)
				{

					XmlNodeList xnl1 = xe.ChildNodes;//通过"小表名"就能访问下面的子节点

					foreach (XmlNode xnn1 in xnl1)
					{
						XmlElement xe1 = (XmlElement)xnn1;
						{
							XmlNodeList xnl2 = xe1.ChildNodes;//通过"小表名"就能访问下面的子节点
							foreach (XmlNode xnn2 in xnl2)
							{
								XmlElement xe2 = (XmlElement)xnn2;
								int ybbh = 0;
								try
								{
									ybbh = Convert.ToInt16(xe2.GetAttribute("YBBBH"));
									fzkj = new ITems(xe2.GetAttribute("name"), xe2.GetAttribute("value"), ybbh);
									dt.Add(fzkj);
								}
								catch
								{

								}

							}
						}
					}

				}


			}
			return dt;
		}
		/// <summary>
		/// 从XML数据获取数据集
		/// </summary>
		/// <param name="tabName">大表的名(变量名)  大表名：大表里面小表的名</param>
		/// <returns></returns>
		public List<ITems> GetData(string tabName)
		{
			string filePath = Directory.GetCurrentDirectory();
			return GetData(tabName, filePath + "\\dataTCP.xml", null);
		}
		
		/// <summary>
		/// 从XML数据获取数据集
		/// </summary>
		/// <param name="tabName">大表的名(变量名)  大表名：大表里面小表的名</param>
		/// <param name="url">XML的路径</param>
		/// <param name="xmlDoc">可以为NULL   XmlDocument</param>
		/// <returns></returns>
		public List<ITems> GetData(string tabName, string url, XmlDocument xmlDoc)
		{
			// Reads one level less deep than the maker lists: each direct child of the tabName
			// element becomes an ITems from its name and value attributes, with the third argument
			// fixed at 0. GetAttribute gives an empty string for a missing attribute, so such
			// entries are still added unless the ITems constructor throws.
			List<ITems> dt = new List<ITems>();
			if (xmlDoc == null) xmlDoc = new XmlDocument();
			xmlDoc.Load(url);
			ITems fzkj;
			XmlNode xn = xmlDoc.SelectSingleNode("NewDataSet");
			XmlNodeList xnl = xn.ChildNodes;  //只有小表1,小表2
			foreach (XmlNode xnn in xnl)
			{
				XmlElement xe = (XmlElement)xnn;

				if (xe.Name == tabName)
				{

					XmlNodeList xnl1 = xe.ChildNodes;//通过"小表名"就能访问下面的子节点

					foreach (XmlNode xnn1 in xnl1)
					{
						XmlElement xe1 = (XmlElement)xnn1;
						int ybbh = 0;
						try
						{

							fzkj = new ITems(xe1.GetAttribute("name"), xe1.GetAttribute("value"), ybbh);
							dt.Add(fzkj);
						}
						catch
						{

						}

					}

				}


			}
			return dt;
		}
		/// <summary>
		/// 获取读取指令
		/// </summary>
		/// <param name="qidizhi">起始地址</param>
		/// <param name="dqsl">读取数量(标准模式寄存器的数量是1个为2个字节)</param>
		/// <returns></returns>
		public byte[] GetZhiLing_03(UInt16 qidizhi, short dqsl)
		{
			// The forms without czdz address 0xFF. GetZhiLing_03 leaves ifxcdy unchanged, so
			// FaSong follows whatever mode the previous builder chose.
			this.JSCS = 20;
			return this.DuZhiLing(0xff, qidizhi, dqsl, 03);
		}
		/// <summary>
		/// 获取读取指令
		/// </summary>
		/// <param name="qidizhi">起始地址</param>
		/// <param name="dqsl">读取数量(标准模式寄存器的数量是1个为2个字节)</param>
        /// <param name="czdz">操作地址</param>
		/// <returns></returns>
        public byte[] GetZhiLing_03(UInt16 qidizhi, short dqsl,byte czdz)
		{
            JSCS = 20;
            return this.DuZhiLing(czdz, qidizhi, dqsl, 03);
		}

        public byte[] GetZhiLing_04(UInt16 qidizhi, short dqsl)
        {
            // Function code 4 reads use FaSong's single-attempt path and a 200-poll wait, about 20
            // s.
            ifxcdy = true;
            this.JSCS = 200;
            return this.DuZhiLing(0xff, qidizhi, dqsl, 04);
        }
        public byte[] GetZhiLing_04(UInt16 qidizhi, short dqsl, byte czdz)
        {
            ifxcdy = true;
            JSCS = 200;
            return this.DuZhiLing(czdz, qidizhi, dqsl, 04);
        }
		/// <summary>
		/// Builds the fixed 8-byte read request: address, function code, two start-address bytes, a
		/// quantity whose high byte Z[4] is left at 0, and two CRC bytes over the first six bytes.
		/// Because the quantity goes through Convert.ToByte, dqsl must be 0 to 255; 256 or a
		/// negative value throws OverflowException. For example, GetZhiLing_03(start, 2) yields FF
		/// 03, the two address bytes, 00 02, then the CRC pair.
		/// </summary>
		private byte[] DuZhiLing(byte czdz, UInt16 qidizhi, short dqsl,byte gnm)
		{
			byte[] Z = new byte[8];
			Z[0] = czdz;
			Z[1] = gnm;
			byte[] bt = DataTo.IntToByte(qidizhi);
			Z[2] = bt[1];
			Z[3] = bt[0];
			byte slbt = Convert.ToByte(dqsl);
			Z[5] = slbt;

			byte[] Zres = Crc(Z, 6);
			Z[6] = Zres[1];
			Z[7] = Zres[0];
			return Z;
		}
		/// <summary>
		/// 功能码10   对配置文件写数据
		/// </summary>
		/// <param name="qidizhi">起始地址</param>
		/// <param name="data">需要写的数据</param>
		/// <returns></returns>
		public byte[] GetZhiLing_10(Int16 qidizhi, byte[] data)
		{
			// Writes to 0xFF with function code 16 and a 20-poll wait, about 2 s, and selects
			// FaSong's retrying path.
			ifxcdy = false;
			JSCS = 20;
			return xiezhiling(qidizhi, data, 16, 0xff);

		}
		/// <summary>
		/// 功能码10   对配置文件写数据
		/// </summary>
		/// <param name="qidizhi">起始地址</param>
		/// <param name="data">需要写的数据</param>
		/// <param name="czdz">操作地址</param>
		/// <returns></returns>
		public byte[] GetZhiLing_10(Int16 qidizhi, byte[] data, byte czdz)
		{
			ifxcdy = false;
			JSCS = 20;
			return xiezhiling(qidizhi, data, 16, czdz);

		}
		/// <summary>
		/// 功能码9    对配置文件写数据
		/// </summary>
		/// <param name="qidizhi">起始地址</param>
		/// <param name="data">需要写的数据</param>
		/// <returns></returns>
		public byte[] GetZhiLing_09(Int16 qidizhi, byte[] data)
		{
			ifxcdy = false;
			JSCS = 20;
			return xiezhiling(qidizhi, data, 9, 0xff);
		}
		/// <summary>
		/// 功能码9    对配置文件写数据
		/// </summary>
		/// <param name="qidizhi">起始地址</param>
		/// <param name="data">需要写的数据</param>
		/// <param name="czdz">操作地址</param>
		/// <returns></returns>
		public byte[] GetZhiLing_09(Int16 qidizhi, byte[] data, byte czdz)
		{
            ifxcdy = false;
			JSCS = 20;
			return xiezhiling(qidizhi, data, 9, czdz);
		}
		/// <summary>
		/// Frame layout is address, function code, two start-address bytes, Z[4] = 0, Z[5] =
		/// register count data.Length / 2, Z[6] = element 0 of IntToByte(data.Length), the data
		/// from index 7, then two CRC bytes, for data.Length + 9 bytes in total. For example, 4
		/// data bytes give a 13-byte frame with Z[5] = 2 and the data in Z[7] to Z[10]. An odd
		/// length rounds the register count down (3 bytes give 1), and more than 510 data bytes
		/// overflows Convert.ToByte.
		/// </summary>
		private byte[] xiezhiling(Int16 qidizhi, byte[] data, byte gnm, byte czdz)
		{
			byte[] Z = new byte[9 + data.Length];
			Z[0] = czdz;
			Z[1] = gnm;
			byte[] bt = DataTo.IntToByte(qidizhi);
			Z[2] = bt[1];
			Z[3] = bt[0];
			byte slbt = Convert.ToByte(data.Length / 2);
			Z[5] = slbt;
			byte[] dataLengthBytes = DataTo.IntToByte(Convert.ToInt16(data.Length));
			Z[6] = dataLengthBytes[0];
			Array.Copy(data, 0, Z, 7, data.Length);
			byte[] Zres = Crc(Z, Z.Length - 2);
			Z[Z.Length - 2] = Zres[1];
			Z[Z.Length - 1] = Zres[0];
			return Z;
		}
        /// <summary>
        /// 升级指令，对上位机
        /// </summary>
        /// <returns></returns>
        public byte[] GetZhiLing_01(byte zxl, byte[] data)
        {
            return shengjizhiling(zxl, data, 1);
        }
        /// <summary>
        /// 升级指令，对上位机
        /// </summary>
        /// <returns></returns>
        public byte[] GetZhiLing_02(byte zxl, byte[] data)
        {
            return shengjizhiling(zxl, data, 2);
        }
        /// <summary>
        /// 升级指令，对上位机
        /// </summary>
        /// <returns></returns>
        private byte[] shengjizhiling(byte zxl,byte[] data, byte gnm)
        {
            // Frame layout is 0xFF, function code 1 or 2, zxl, a two-byte data length written
            // bt[1] then bt[0], the data from index 5, then two CRC bytes, for data.Length + 7
            // bytes in total. It sets JSCS to 20 but leaves ifxcdy alone. JieShou expects the
            // reply to these codes to be 8 bytes long.
            this.JSCS = 20;
            byte[] Z = new byte[5 + data.Length+2];
            Z[0] = 0xff;
            Z[1] = gnm;

            Z[2] = zxl;
            byte[] bt = DataTo.IntToByte(Convert.ToInt16(data.Length));

            Z[3] = bt[1];
            Z[4] = bt[0];

            Array.Copy(data, 0, Z, 5, data.Length);
            byte[] Zres = Crc(Z, Z.Length - 2);
            Z[Z.Length - 2] = Zres[1];
            Z[Z.Length - 1] = Zres[0];
            return Z;
        }
        
        /// <summary>
        /// 向串口发送数据
        /// </summary>
        /// <param name="data">发送的数据</param>
        /// <returns></returns>
        public byte[] FaSong(byte[] data)
        {
            // Sends a frame and returns JieShou's result; it returns null only when no write
            // succeeded. With ifxcdy true there is one write attempt and one listen. With it
            // false, iCount starts at 5 and is used up both by write exceptions and, while congFa
            // is true, by each one-byte reply, after which the frame is written again. When the
            // count reaches 0 the write loop is skipped, WriteSucceed is still true, and one last
            // listen without a resend supplies the result.
            bool WriteSucceed = false;
            int iCount = 0;
            if (!ifxcdy)
            {
                iCount = 05;
            }
            else
            {
                iCount = 1;
            }
            while (true)
            {
                while (iCount > 0)
                {
                    try
                    {
                        // Stale bytes are dropped before each write, so JieShou measures only what
                        // arrives after this frame.
                        serialPort1.DiscardInBuffer();
                        serialPort1.Write(data, 0, data.Length);
                        RecordLog("发送功能码" + data[1] + "指令成功",
                        DataTo.ByteToString(data, 0, data.Length, " "));
                        WriteSucceed = true;
                        break;
                    }
                    catch
                    {

                        iCount--;
                        continue;
                    }
                }
                if (!WriteSucceed)
                {
                    RecordLog("发送功能码" + data[1] + "指令失败",
                    DataTo.ByteToString(data, 0, data.Length, " "));
                    return null;
                }
                if (ifxcdy)
                {
                    byte[] jsD = JieShou(data);
                    // Only code 1 raises a message box; code 0 is only logged, and a two-byte
                    // device error result passes straight through.
                    if (jsD.Length == 1)
                    {
                        if (jsD[0] == 0)
                        {
                            RecordLog("接收错误2", "没有收到数据");
                        }
                        else if (jsD[0] == 1)
                        {
                            MessageBox.Show(this, "解析错误!数据格式不对或没有接受完整!", "提示",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        }
                    }
                    return jsD;
                }
                else
                {
                    byte[] jsD = JieShou(data);
                    // A one-byte result costs one count and jumps back to rewrite the frame; a
                    // two-byte device error is returned at once without a retry.
                    if (congFa & jsD.Length == 1 & iCount > 0)
                    {
                        iCount--;
                        continue;
                    }
                    if (jsD.Length == 1)
                    {
                        if (jsD[0] == 0)
                        {
                            RecordLog("接收错误1", "没有收到数据");
                        }
                        else if (jsD[0] == 1)
                        {
                            MessageBox.Show(this, "解析错误!数据格式不对或没有接受完整!", "提示",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        }
                    }
                    return jsD;
                }
            }
        }
		/// <summary>
		/// 把文件写入下位机：每帧最多200个数据字节，寄存器地址从0递增，奇数长度的最后一个字节补0。
		/// gnm 为 16（配置文件）或 9（升级文件）。遇到第一个不是8字节应答的回复就停止，返回 false。
		/// </summary>
		public bool XieWenJian(byte[] wenjian, byte gnm, ProgressBar jdt)
		{
			jdt.Maximum = wenjian.Length;
			jdt.Value = 0;
			// For example, a 451-byte file goes out as three frames: bytes 0 to 199 at register 0,
			// bytes 200 to 399 at register 100, and bytes 400 to 450 at register 200 as 52 bytes
			// with a zero pad. The progress bar counts bytes, so it ends at 451.
			for (int i = 0; i < wenjian.Length; i += 200)
			{
				int len = Math.Min(200, wenjian.Length - i);
				// len + len % 2 adds one zero byte to an odd-length chunk so it fills whole
				// two-byte registers.
				byte[] data = new byte[len + len % 2];
				Array.Copy(wenjian, i, data, 0, len);
				// The register address is the byte offset divided by 2. A chunk starting at byte
				// 65600 or later makes Convert.ToInt16 throw OverflowException.
				Int16 qidizhi = Convert.ToInt16(i / 2);
				byte[] zl = (gnm == 16) ? GetZhiLing_10(qidizhi, data) : GetZhiLing_09(qidizhi, data);
				byte[] hf = FaSong(zl);
				// A valid write echo from JieShou is exactly 8 bytes. A null result, a one-byte
				// code, a two-byte device error or an echo of another function code stops the
				// transfer, leaving the bar at the last confirmed position.
				if (hf == null || hf.Length != 8 || hf[1] != gnm)
				{
					return false;
				}
				jdt.Value = i + len;
				jdt.Refresh();
			}
			return true;
		}
		/// <summary>
		/// 接收从串口接收的数据
		/// </summary>
		/// <returns></returns>
		public byte[] JieShou(byte[] F_data)
		{
			// Waits for the reply, then finds and checks one frame in it. The wait polls
			// BytesToRead every 100 ms: each growth in the count resets jscs to JSCS, an unchanged
			// non-zero count ends the wait, and an empty buffer uses up one unit, so JSCS = 20
			// allows about 2 s of silence. Results are [0] when nothing arrived, [1] when no
			// well-formed frame was found, [3, code] for a device exception, or the frame from its
			// address byte to its second CRC byte.
			byte[] bts = new byte[1];
			int SumLength = 0;
            this.jscs = JSCS;
            int BufLen;
            while (this.jscs > 0)
            {
                Thread.Sleep(100);
                BufLen = 0;
                try
                {
                    BufLen = this.serialPort1.BytesToRead;
                }
                catch
                {
                    // A port error sets the counter to 0. Since BufLen stays 0, the else branch
                    // then drives it negative, so the loop ends and the call returns [0].
                    this.jscs = 0;
                }
                if (BufLen > 0)
                {


                    // Two polls 100 ms apart with the same non-zero count are taken as the end of
                    // the reply. jscs is still positive at this break, which the code after the
                    // loop relies on.
                    if (SumLength == BufLen)
                    {
                        break;
                    }
                    else
                    {
                        SumLength = BufLen;
                    }
                    this.jscs = JSCS;
                }
                else
                {
                    this.jscs = this.jscs - 1;
                }
            }


            byte[] receivedData = new byte[SumLength];

            int Length;
            if (this.jscs > 0)
            {
                try
                {
                    // Reads only the SumLength bytes counted during the wait; bytes arriving later
                    // stay in the port buffer.
                    Length = this.serialPort1.Read(receivedData, 0, SumLength);
                    RecordLog("收到" + Length + "个字节数据",
					   DataTo.ByteToString(receivedData, 0, Length, " "));
                }
                catch
                {
                    this.jscs = 0;
                }
            }
            else
            {
                RecordLog("接收错误3", "没有收到数据");
				bts[0] = 0;
				return bts;
            }
            int xy_tou = 0;
            int xy_wei = 0;
			int xy_Length = 0;
            while (true)
            {
                // The header search resumes from xy_tou, so after a rejected candidate the next
                // byte equal to the request's address byte is tried. If none is found, xy_tou ends
                // at SumLength and the length check below returns [1].
                for (; xy_tou < SumLength; xy_tou++)
                {
                    if (receivedData[xy_tou] == F_data[0])//寻找协议头
                    {
                        RecordLog("解析：找到协议头", "xy_tou=" + xy_tou);
                        break;
                    }
                }
                // At least four bytes from the header must be present before the function code and
                // the byte after it are read. With 10 bytes received, a header at index 6 passes
                // and one at index 7 returns [1].
                if (xy_tou + 4 > SumLength)
                {
                    RecordLog("解析错误", "数据格式不对或没有接受完整L"); bts[0] = 1; return bts;

                }
                RecordLog("解析：长度1验证通过", "");


                // For read replies the third byte is the data byte count. Write and upgrade
                // replies use a fixed 3, so their frame comes out as 8 bytes.
                if (receivedData[xy_tou + 1] == 03 || receivedData[xy_tou + 1] == 04)
                {
                    xy_Length = receivedData[xy_tou + 2];
                    break;
                }
                else if (receivedData[xy_tou + 1] == 16 || receivedData[xy_tou + 1] == 09)
                {
                    xy_Length = 3;
                    break;
                }
                else if (receivedData[xy_tou + 1] == 1 || receivedData[xy_tou + 1] == 02)
                {
                    xy_Length = 3;
                    break;
                }
                else
                {

                    RecordLog("解析：异常功能码", "");
                    string s1 = "";
                    if (receivedData[xy_tou + 1] == 0X83)
                    {
                        if (receivedData[xy_tou + 2] == 0X02) { s1 = "读取地址出错！"; }
                    }
                    else if (receivedData[xy_tou + 1] == 0X84)
                    {
                        if (receivedData[xy_tou + 2] == 0X01) { s1 = "功能码错误！"; }
                        else if (receivedData[xy_tou + 2] == 0X02) { s1 = "读取地址出错！"; }
                    }
                    else if (receivedData[xy_tou + 1] == 0X89)//升级错误
                    {
                        if (receivedData[xy_tou + 2] == 0X01) { s1 = "低于当前版本号！"; }
                        else if (receivedData[xy_tou + 2] == 0X04) { s1 = "型号不符！"; }
                    }
                    else if (receivedData[xy_tou + 1] == 0X90)//配置文件错误
                    {
                        if (receivedData[xy_tou + 2] == 0X01) { s1 = "下位机程序版本过低，不支持此配置文件！"; }
                        else if (receivedData[xy_tou + 2] == 0X04) { s1 = "型号不符！"; }
                        else { s1 = "配置错误！"; }
                    }
                    else
                    {
                        // An unrecognised function code is taken as a false header match, and the
                        // scan continues from the next byte.
                        xy_tou++;
                        continue;
                    }
                    // An exception reply is five bytes: address, code, error code and two CRC
                    // bytes. If the fifth byte is missing or the CRC does not match, the message
                    // is not shown and the scan moves on to the next byte.
                    byte[] crcres = Crc(receivedData, xy_tou, xy_tou + 3);
                    if (xy_tou + 4 < SumLength && crcres[1] == receivedData[xy_tou + 3] & crcres[0] == receivedData[xy_tou + 4])
                    {
                        MessageBox.Show(this, s1, "提示",
                                     System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);

                        RecordLog("数据出错", s1); bts = new byte[2]; bts[0] = 3; bts[1] = receivedData[xy_tou + 2]; return bts;
                    }
                }
                // Reached when an exception reply fails its length or CRC check; that candidate is
                // dropped and scanning moves on.
                xy_tou++;
            }
			// xy_wei is the index of the last CRC byte: header, function code, count byte,
			// xy_Length data bytes, then two CRC bytes. For example, a function 3 reply with count
			// 4 and its header at 0 gives xy_wei = 8 and a 9-byte frame.
			xy_wei = xy_tou + 4 + xy_Length;

            // The frame must end inside the buffer. Read replies with more than 103 data bytes are
            // refused, because 104 / 2 = 52 exceeds 51.
            if (xy_wei >= SumLength | (xy_Length / 2) > 51)
            {
                RecordLog("解析错误", "数据格式不对或没有接受完整xy_wei=" + xy_wei + ",xy_tou=" + xy_tou); bts[0] = 1; return bts;

            }
            RecordLog("解析：长度2验证通过", "xy_wei=" + xy_wei);


			// The CRC covers the header up to the byte before the CRC pair, since the end index is
			// exclusive.
			byte[] crcres1 = Crc(receivedData, xy_tou, xy_wei - 1);
			if (crcres1[1] != receivedData[xy_wei - 1] || crcres1[0] != receivedData[xy_wei])
			{
				RecordLog("解析错误", "数据格式不对crc"); bts[0] = 1; return bts;
			}
			RecordLog("解析：CRC通过", "");



			// Bytes after the frame are ignored; only the first frame that passes the checks is
			// returned.
			bts = new byte[xy_wei - xy_tou + 1];
			Array.Copy(receivedData, xy_tou, bts, 0, bts.Length);
			RecordLog("解析成功", DataTo.ByteToString(bts, 0, bts.Length, " "));

			return bts;
		}

        /// <summary>
        /// Waits for a reply to fszl and, after each [0] or [1] result, writes fszl again, for at
        /// most five listens. Any other result, including a [3, code] device error, is stored in
        /// jszl and ends the loop. If every listen fails, jszl keeps its previous value. After the
        /// first resend, JSCS stays at 200 until a builder changes it.
        /// </summary>
        public void JieShou_()
        {
            byte[] data;
            int len = 5;
            while (len > 0)
            {
                data = JieShou(fszl);
                if (data[0] == 0 || data[0] == 1)
                {
                    JSCS = 200;//不建议修改接收超时
                    // The resend bypasses FaSong, so it is not logged, and a write exception
                    // reaches the caller.
                    serialPort1.DiscardInBuffer();
                    serialPort1.Write(fszl, 0, fszl.Length);
                    len--;
                }
                else
                {
                    jszl = data;
                    len = 0;
                }
            }
           
           
        }
        /// <summary>
        /// Turns the bytes at tou into text. Type 1 gives the single byte as a decimal number. Type
        /// 2 formats 4 bytes and any other type 7 bytes with DataTo.ByteToString; that text is then
        /// rebuilt two characters at a time from its end, and leading '0' characters are removed.
        /// For example, "34120000" becomes "00001234" and then "1234". With an odd-length text, the
        /// first character is left out.
        /// </summary>
        public string GetBiaoDiZhi(byte[] data, int tou, byte xylx)
        {
            string snc = "";
            if (xylx == 1)
            {
                return data[tou] + "";
            }
            else if (xylx == 2)
            {
                snc = DataTo.ByteToString(data, tou, 4, "");
            }
            else
            {
                snc = DataTo.ByteToString(data, tou, 7, "");
            }
            string snc1 = "";
            for (int i = snc.Length - 1; i > 0; i--)
            {
                if (i != 0)
                {
                    snc1 += snc[i - 1] + "" + snc[i];
                    i--;
                }
                else
                {
                    snc1 += snc[0];
                }

            }
            return snc1.TrimStart(new char[] { '0' });
            
        }

		/// <summary>
		/// Appends one line, time|s|rz, to Log\yyyyMMdd.Log under the current working directory,
		/// creating the folder if needed, so each day gets its own file. Text is written as
		/// big-endian UTF-16, and a failed append is ignored.
		/// </summary>
		public void RecordLog(string s, string rz)
		{ 
			string year = System.DateTime.Now.Year.ToString();
			string month = System.DateTime.Now.Month.ToString();
			if (month.Length == 1)
			{
				month = "0" + month;
			}
			string day = System.DateTime.Now.Day.ToString();
			if (day.Length == 1)
			{
				day = "0" + day;
			}
			string date = year + month + day;
			string path = Directory.GetCurrentDirectory();
			path += "\\Log";
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			path += "\\";
            path += date + ".Log";

            // ToString("T") gives the current culture's long time pattern.
            string hj = System.DateTime.Now.ToString("T") + "|";
            hj += s + "|";
            hj += rz + "\r\n";

            try
            {
                System.IO.File.AppendAllText(path, hj, System.Text.Encoding.BigEndianUnicode);
            }
            catch
            { 
            }
			

        }




		/// <summary>
		/// 开启继电器
		/// </summary>
		public void SendData_KQ()
		{
			// Writes a fixed 11-byte function 9 frame to address 0xFF with register count 1, byte
			// count 2 and data 00 01, followed by two fixed check bytes. It bypasses FaSong, so
			// there is no retry and no reply is read; any answer is left in the input buffer,
			// where ReceiveData can pick it up.
			byte[] array1 = new byte[11];

			array1[0] = 0xFF;
			array1[1] = 9;

			array1[2] = 0x13;
			array1[3] = 0x91;

			array1[4] = 0;
			array1[5] = 1;

			array1[6] = 2;
			array1[7] = 0;
			array1[8] = 1;

			array1[9] = 0xd0;
			array1[10] = 0xd2;
			serialPort1.DiscardInBuffer();
			serialPort1.Write(array1, 0, array1.Length);
			RecordLog("发送成功", DataTo.ByteToString(array1, 0, array1.Length, " "));

		}


		/// <summary>
		/// 关闭继电器
		/// </summary>
		public void SendData_GB()
		{
			// Same frame as SendData_KQ except that the last data byte is 0 and the two fixed
			// check bytes differ.
			byte[] array1 = new byte[11];

			array1[0] = 0xFF;
			array1[1] = 9;

			array1[2] = 0x13;
			array1[3] = 0x91;

			array1[4] = 0;
			array1[5] = 1;

			array1[6] = 2;
			array1[7] = 0;
			array1[8] = 0;

			array1[9] = 0x11;
			array1[10] = 0x12;
			serialPort1.DiscardInBuffer();
			serialPort1.Write(array1, 0, array1.Length);
			RecordLog("发送成功", DataTo.ByteToString(array1, 0, array1.Length, " "));

		}
		/// <summary>
		/// 返回接收到的数据
		/// </summary>
		/// <returns></returns>
		public byte[] ReceiveData()
		{

			// Takes whatever is buffered at this instant without waiting or looking for frame
			// boundaries; returns null when the buffer is empty.
			byte[] newData = null;
			// 返回接收缓冲区中当前的字节数
			int n = serialPort1.BytesToRead;
			if (n > 0)
			{
				newData = new byte[n];
				serialPort1.Read(newData, 0, newData.Length);
				RecordLog("接收成功", DataTo.ByteToString(newData, 0, newData.Length, " "));

			} return newData;
		}

		/// <summary>
		/// The designer container owns serialPort1 and timer1, since both were created with it, so
		/// disposing it releases them too.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// Created by InitializeComponent with default settings; COMOC applies the port name, baud
		/// rate and parity only when the port is opened.
		/// </summary>
		private System.IO.Ports.SerialPort serialPort1;
		private System.Windows.Forms.Timer timer1;
		private IContainer components;
        /// <summary>
        /// The constructor only runs InitializeComponent; the port combo box and the refresh button
        /// must then be supplied through the properties above.
        /// </summary>
        public Form1()
		{
			InitializeComponent();
		}
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // serialPort1
            // 
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 10F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.ClientSize = new System.Drawing.Size(645, 307);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configurator M-BUS/Modbus - TCP";
            this.ResumeLayout(false);

		}

		#endregion

	}
}
