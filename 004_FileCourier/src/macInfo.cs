/*
 * Collects a machine identity into static fields. The constructor asks the native FCID.dll for a
 * MAC address text and, on success, also records the host name and first resolved IP.
 * GetMACAddress turns that text into a number, and issuer IDs are built and checked by packing a
 * random value above the low 48 bits that hold the MAC. The static fields are shared by all
 * instances and reset by each construction, so a macInfo must be constructed before the static
 * methods read m_Mac.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Net ;




namespace FileCourier
{
	/// <summary>
    ///  Summary description for macInfo.
	/// </summary>
	public class macInfo
	{
		[DllImport("FCID.dll", SetLastError=true)]
		private static extern bool Win98GetMac([MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] byte[] lpMacAdd);


		[DllImport("kernel32")]
		private static extern long GetVolumeInformation( string PathName,StringBuilder VolumeNameBuffer, uint VolumeNameSize,ref uint VolumeSerialNumber,ref uint MaximumComponentLength,ref uint FileSystemFlags, StringBuilder FileSystemNameBuffer, uint FileSystemNameSize);

		public static string	m_Mac     = null ; 
		public static string    m_HDSerial= null ;
		public static string	m_IP      = null ;
		public static string	m_Dns     = null ;
		public static string	m_HostName= null ; 
		public static long      m_ValidatedIssuerId = 0 ;
		
		/// <summary>
		/// Constructor for macInfo
		/// </summary>
		public macInfo()
		{
			m_IP		    = "0.0.0.0";
			m_Dns		    = "0.0.0.0";
			m_HostName	    = "localhost";
			m_Mac		    = "0" ;
			m_HDSerial	    = "0" ;
			//
			//Now get Mac Address which is the ID of the machine
			//
			
			byte[] m = new byte[20];
			try
			{
				if ( Win98GetMac(m)  ) 
				{
					// System Management is present...
					
					string mac= Encoding.ASCII.GetString(m , 0 , 17  );
					

					if(mac.Length>0) //everythign was on the up and up
					{
						m_Mac=mac;
						FrmFCActivity.LogLine ( " Customer ID was read with Win98 call.  ID: " + mac );

						//Now get IP
						try
						{
							m_HostName = System.Net.Dns.GetHostName();
							System.Net.IPHostEntry ienteerHostEntry = System.Net.Dns.Resolve(m_HostName);
							System.Net.IPAddress[] ipaAddresses =ienteerHostEntry.AddressList; 
							m_IP= ipaAddresses[0].ToString();
							FrmFCActivity.LogLine ( " HostName is: " + m_HostName + " ip is: " + m_IP );
							
						}
						catch ( Exception )
						{
						}

					}
					else
					{
						m_Mac="0";
						FrmFCActivity.LogLine ( MultiLang.LocalizedStrings.ml_string(211 ,  " System Management not present, Customer ID Win98 return 0 lenght value." ) ) ;
						throw new ArgumentNullException() ;

					}

				}
				else
				{
					FrmFCActivity.LogLine ( "System Management exception, Customer ID cannot be read."  );
					
					m_Mac="0";
					throw new ArgumentNullException() ;
				}

		
			}
			catch( DllNotFoundException DLLException)
			{
				FrmFCActivity.LogLine ( "Can't find FCID.dll.  Exception message: " + DLLException.ToString());
				ApplicationException appException = new ApplicationException(MultiLang.LocalizedStrings.ml_string(210,"FileCourier is missing required files.  Please reinstall FileCourier."));
				throw appException;
			}
			catch( Exception )
			{
				// m_HDSerial is set to "0" at the top of the constructor, so this handler raises
				// the broadband ApplicationException.
				if ( m_HDSerial =="0" ) 
				{
					FrmFCActivity.LogLine ( "No valid BroadBand network connection available;  Shutting Down" );

					ApplicationException appException = new ApplicationException(MultiLang.LocalizedStrings.ml_string(209,"Broadband network connection not available."));
					throw appException;
				}
				else
				{
					m_Mac=m_HDSerial;
				}

			}
	
	

			
		}
		
		
		
		///<summary>
		/// gets the mac address of the system
		///<return>mac address of the machine</return>
		///</summary> 
		public static long GetMACAddress()
		{
			
			string mac = m_Mac  ;

			FrmFCActivity.LogLine ( "MAC Address:" +	 mac ) ;
			
			if( mac.Length > 0 ) //we have/had broadband connection with a unique address:
			{
				long macAddressPart = 0 ;
				string macAddressNoDots = mac.Replace(":","" );
				FrmFCActivity.LogLine ( "FileCourier ID=" +	macAddressNoDots ) ;
				try
				{
					// Colons are removed and the rest parsed as hex: 00:1A:2B:3C:4D:5E becomes
					// 0x001A2B3C4D5E; text that does not parse leaves 0.
					macAddressPart = Convert.ToInt64( macAddressNoDots , 16 ) ;
				}
				catch
				{
				}
				return macAddressPart ;
			}
			
			else
			{
				
				return (long)-1 ;
			}
		}
		
		public bool ValidateIssuerID ( long issuerId ) 
		{
			
			FrmFCActivity.LogLine ( "MAC Address:" +	GetMACAddress() ) ;
			FrmFCActivity.LogLine ( "Issuer ID:" +	issuerId ) ;
			// Keeps the low 48 bits, where GenerateNewIssuerID puts the MAC, and drops the random
			// value above them.
			long issuerMac = ( 0x0000FFFFFFFFFFFF & issuerId  ); //mask out the random component so we can validate just the mac!
			FrmFCActivity.LogLine ( "mac from Issuer ID:" +	issuerMac ) ;
			if ( issuerMac == GetMACAddress() ) 
			{
				m_ValidatedIssuerId = issuerId ;
				return true ; 
			}
			return false ;
		}

		public long GenerateNewIssuerID() 
		{

			FrmFCActivity.LogLine ( "MAC Address:" +	GetMACAddress() ) ;
			System.Random r = new Random() ; 
			long rand = r.Next( 100  , 0x1000 ) ; //number between 100 and 4095
			FrmFCActivity.LogLine ( "Random ID:" +	rand ) ;
			// The random value lands in bits 48 and up: 100 becomes 0x0064000000000000, and even
			// 4095 stays below the sign bit, so the sum stays positive for a 48-bit MAC.
			long randomCompleteIssuerId = rand << 48 ;
			FrmFCActivity.LogLine ( "shifted Issuer ID:" +	randomCompleteIssuerId ) ;
			long issuerId = randomCompleteIssuerId + GetMACAddress() ;
			FrmFCActivity.LogLine ( " New Issuer ID: " +	issuerId ) ;

			return issuerId;

		}


		public string GetVolumeSerial ( String strDriveLetter )
		{
	
			uint	   serNum = 0;
			uint       maxCompLen =0;
			StringBuilder  volLabel =new StringBuilder(256);	// Label
			uint       volFlags   =0;
			StringBuilder  fsName=new StringBuilder(256);	// File System Name

			// A drive letter C becomes C:\, the root path the API expects; serNum starts at 0, so
			// "0" is returned if the call leaves it unset.
			strDriveLetter +=":\\";
				
			long ret = GetVolumeInformation(strDriveLetter,volLabel, (uint)volLabel.Capacity,ref serNum,ref maxCompLen,ref volFlags,fsName, (uint)fsName.Capacity);
			return Convert.ToString(serNum);
		}
		

		
	}
}
