using System;
using System.Drawing;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
	///<summary>
	///  LpfFunc Class
	///</summary>
	public class lpfFunc : hpflpfFunc
	{

		public lpfFunc(int maxChannels, DalvitraDSP dsp) : base(maxChannels, dsp)
		{
			_supportsBypass = false;
			titleString = "Low Pass Filter";
			lowPassOnly = true;
		}

		public override string ShortName(){ return "LPF";}

		public override CalmeVanConstants.DSPFUNCTIONTYPES type  { get { return CalmeVanConstants.DSPFUNCTIONTYPES.LPF; } internal set {} }

		///<summary>
		///  Method internal to the library which returns the Function Option packet
		///  which encodes the desired changes to be made to a the Function parameters
		///  at the device. 
		///  <para><returns>a byte[] to be sent on as the payload of an AspDevMsg</returns></para>
		///</summary>
		internal override byte[] getFuncParamOption()
		{
			// Parameter packet: tag 0x81, a length of 6 (the bytes after the length byte), channel
			// type, channel, function code 16, filter type, then the frequency big-endian. For
			// example, 5000 Hz gives 19 and 136.
			byte[] option = new byte[8];
			option[0] = 0x81;
			option[1] = 6;
			option[2] = (byte)ChannelType;
			option[3] = (byte)IO_channel;
			option[4] = 16;
			option[5] = (byte)lpfType;
			option[6] = (byte)((float)lpfFreq/256);
			option[7] = (byte)((int)lpfFreq&0xff);
			return option;
		}

		internal override byte[] getFuncXOverParamOption()
		{
			// Crossover packet. Code 1 marks the low-pass side. Bit i of the mask is set when
			// channel i is shown.
			byte[] option = new byte[8];
			option[0] = 0x8A;
			option[1] = 0x06;
			option[2] = (byte)ChannelType;
			option[3] = (byte)IO_channel;
			option[4] = 1;
			option[5] = (byte)xType;
			int num = 0;
			for(int i=0;i<_showChannels.Length;i++)
				if(_showChannels[i])num += (int)Math.Pow(2,i);
			// With more than 8 channels the mask is low byte first, then high byte. For example,
			// channels 0 and 9 give 513, which is bytes 1 and 2. Only 16 channels fit.
			if(_showChannels.Length > 8)
			{
				option[6] = (byte)(num % 256);
				option[7] = (byte)(num /256);
			}
			else
			{
				option[6] = (byte)num;
				option[7] = 0x00;
			}
			return option;
		}
		
		internal override void processOption(byte[] option)
		{
			// option must hold at least one byte. Unknown tags are ignored.
			switch(option[0])
			{
				case 0x81:
					if(option.Length >= 8)
					{
						setLPFType(hpflpfFunc.convertlpfType(option[5]));
						setLPFFreq((option[6]*256) + option[7]);
					}
					break;
				case 0x8A:
					if(option.Length >= 7)
					{
						setXType(hpflpfFunc.XType(option[5]));
						int num = 0;
						// A 16-bit mask is read only when the length byte is 6 and both bytes are
						// present. Otherwise only channels 0 to 7 can be set, and every higher
						// channel is cleared.
						if(option[1] == 6 && option.Length >=8)
							num = option[6] + (option[7]*256);
						else
							num = option[6];
						for(int i=0;i<_showChannels.Length;i++)
							setShowChannel(i,(num & (int)Math.Pow(2,i))>0,true);
					}
					break;
			}
		}

		///<summary>
		///  Method to compare two <c>lpfFunc</c>s parameters aside from positions in the DSP
		///  <para><returns>a value indicating whether they have the same parameters.These will be the same in a well developed preset</returns></para>
		///  </para>
		///</summary>
		public override bool compare(dspFunc func)
		{
			// func must be an lpfFunc, otherwise the cast throws.
			return ((lpfFreq == ((lpfFunc)func).lpfFreq) && (lpfType == ((lpfFunc)func).lpfType));
		}

		///<summary>
		///Method to print the text information on the page of a graphics object
		///</summary>
		public override void Print(System.Drawing.Printing.PrintPageEventArgs ev, int vOffset, int hOffset)
		{
			System.Drawing.Graphics g = ev.Graphics;
			Brush b = new SolidBrush(Color.Black);
			System.Drawing.Font f = new System.Drawing.Font("Times New Roman", 10);
			
			g.DrawString("Block Type:",f,b,16 + hOffset,0 + vOffset);
			g.DrawString("Lpf Type:",f,b,16 + hOffset,15 + vOffset);
			g.DrawString("Lpf Freq:",f,b,16 + hOffset,30 + vOffset);
			g.DrawString("Link Group:",f,b,16 + hOffset,45 + vOffset);
			string lpfTypeStr="";
			// Types that are not listed print an empty string.
			switch(lpfType)
			{
				case HPFLPF_TYPE.BS12:
					lpfTypeStr = "Bessel 12dB/Oct";
					break;
				case HPFLPF_TYPE.BS18:
					lpfTypeStr = "Bessel 18dB/Oct";
					break;
				case HPFLPF_TYPE.BS24:
					lpfTypeStr = "Bessel 24dB/Oct";
					break;
				case HPFLPF_TYPE.BS48:
					lpfTypeStr = "Bessel 48dB/Oct";
					break;
				case HPFLPF_TYPE.BW12:
					lpfTypeStr = "Buttr. 12dB/Oct";
					break;
				case HPFLPF_TYPE.BWLR18:
					lpfTypeStr = "Btr-Lw. 18dB/Oct";
					break;
				case HPFLPF_TYPE.BW24:
					lpfTypeStr = "Buttr. 24dB/Oct";
					break;
				case HPFLPF_TYPE.BW48:
					lpfTypeStr = "Buttr. 48dB/Oct";
					break;
				case HPFLPF_TYPE.LR12:
					lpfTypeStr = "Linkw. 12dB/Oct";
					break;
				case HPFLPF_TYPE.LR24:
					lpfTypeStr = "Linkw. 24dB/Oct";
					break;
				case HPFLPF_TYPE.LR48:
					lpfTypeStr = "Linkw. 48dB/Oct";
					break;
			}
			g.DrawString(lpfTypeStr,f,b,140 + hOffset,15 + vOffset);	
			g.DrawString(lpfFreq + "Hz",f,b,140 + hOffset,30 + vOffset);
			g.DrawString(_linkGroup >=0? _linkGroup.ToString():"None" ,f,b,140 + hOffset,45 + vOffset);
			g.DrawString("Low Pass Filter Block",f,b,140 + hOffset,0 + vOffset);
			
			b.Dispose();
			f.Dispose();
		}
	}
}
