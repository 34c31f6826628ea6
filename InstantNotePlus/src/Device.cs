using System;
using System.Runtime.InteropServices;
using System.Text;
using OpenNETCF.Tapi;

namespace InstantNotePlus
{
	internal class Device
	{

		[DllImport("coredll.dll", EntryPoint="GetDeviceUniqueID")]
		private static extern int GetDeviceUniqueID([In, Out] byte[] appdata, int cbApplictionData, int dwDeviceIDVersion, [In, Out] byte[] deviceIDOuput, out uint pcbDeviceIDOutput);

		[DllImport("cellcore.dll")]
		internal static extern int lineGetGeneralInfo(IntPtr hLine, byte[] bCache);
	
		public static string GetID(string AppString) 
		{
			try
			{
				string ID = "";
				char[] myBaseTable = new char[16];
				//Indexes in the base table correspond to their values.
				myBaseTable[0x00] = '0';
				myBaseTable[0x01] = '1';
				myBaseTable[0x02] = '2';
				myBaseTable[0x03] = '3';
				myBaseTable[0x04] = '4';
				myBaseTable[0x05] = '5';
				myBaseTable[0x06] = '6';
				myBaseTable[0x07] = '7';
				myBaseTable[0x08] = '8';
				myBaseTable[0x09] = '9';
				myBaseTable[0x0A] = 'A';
				myBaseTable[0x0B] = 'B';
				myBaseTable[0x0C] = 'C';
				myBaseTable[0x0D] = 'D';
				myBaseTable[0x0E] = 'E';
				myBaseTable[0x0F] = 'F';

				// Each char is cast to a byte, so only its low 8 bits are kept.
				byte[] OwnerString = new byte[AppString.Length];
				for (int i=0;i<AppString.Length;i++)
				{
					OwnerString[i]=(byte)AppString[i];
				}
				int cbString = OwnerString.Length;
				byte[] myDevBuffer = new byte[20];
				uint cbDevBuffer = 20;
				int hr = 0;
				hr = GetDeviceUniqueID(OwnerString, cbString, 1, myDevBuffer, out cbDevBuffer);
		       
				//convert returned byte's array to string
				for(int i=0;i<= (myDevBuffer.Length - 1);i++) 
				{						
					// Each byte becomes two hex digits, high nibble first; for example, 0x3C gives
					// "3" then "C".
					ID += myBaseTable[(int)(myDevBuffer[i] >> 4) & 0x0F];
					ID += myBaseTable[(int)(myDevBuffer[i] & 0x0F)];
				}
					
				// The 20-byte buffer gives 40 hex digits, so only the first 20, which come from
				// the first 10 bytes, are returned.
				if (ID.Length>20) return ID.Substring(0,20);
				return ID;
			}
			catch
			{
				return "Unknown Device ID";
			}
		}


		public static string getIMEIInfo()
		{
			string imei="";

			try		
			{
				OpenNETCF.Tapi.Tapi tapi = new OpenNETCF.Tapi.Tapi();
				tapi.Initialize();
					
				Line tapiLine = tapi.CreateLine(0, LINEMEDIAMODE.INTERACTIVEVOICE, LINECALLPRIVILEGE.MONITOR);
				byte[] buff = new byte[512];
				// The buffer's own size, 512, is stored in its first four bytes before the call.
				BitConverter.GetBytes((int)512).CopyTo(buff, 0);
				if (lineGetGeneralInfo(tapiLine.hLine, buff) != 0) 
				{
					throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error(), "TAPI Error: " + Marshal.GetLastWin32Error().ToString("X"));
				}

				// Reads a byte length at offset 36 and a start offset at 40, then decodes that
				// span as UTF-16.
				int strLen = BitConverter.ToInt32(buff, 36);
				int strIndex = BitConverter.ToInt32(buff, 40);
				imei = Encoding.Unicode.GetString(buff, strIndex , strLen);
				// Keeps the text before the first null char.
				imei=imei.Substring(0,imei.IndexOf(Convert.ToChar(0)));		
			
				// Line and TAPI are released only when no exception occurred.
				tapiLine.Dispose();
				tapi.Shutdown();
			}
			catch(Exception x)
			{
				CommonDLL.debugAlarm.write("CommonFunctions_getIMEIInfo():"+x.Message);
			}

			// Caps the result at 15 chars; after a failure it stays empty.
			if (imei.Length>15) 
			{
				imei=imei.Substring(0,15);
			}
			return imei;
		}
	}
}
