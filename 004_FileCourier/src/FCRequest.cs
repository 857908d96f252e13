/*
 * Builds a request object for one file ticket. A constructor looks up the ticket row by the
 * identity's FileID, then the file row by the ticket's File_ID. It picks a FileHeader subtype from
 * the ticket's sign and pay flags and a cache flag, gives the header a copy of the identity, and
 * registers the request in a static table keyed by UniqueID. If either lookup throws
 * ApplicationException, a plain FileHeader is used and the request is still registered.
 */
using System;
using System.Collections;
using System.Net.Sockets;
using System.Security.Cryptography;

using ZalsaTra;
using FendaLix.AccessDB;

namespace FileCourier
{
	/// <summary>
	/// Pairs the chosen header with the ticket and file rows it came from; all instances share one
	/// registry of requests.
	/// </summary>
	public class FCRequest
	  {
		/// <summary>
		/// Null after Initialize until a ticket constructor assigns it.
		/// </summary>
		public	FileHeader				m_fHeader;
		
		// Database object
		private FTDataBase			m_ftDBase;
		/// <summary>
		/// Set to null when either lookup throws ApplicationException.
		/// </summary>
		public tblFileTicket		m_tblFileTicket;
		/// <summary>
		/// Stays null if the ticket lookup or its own lookup threw.
		/// </summary>
		public tblFile				m_tblFile;
		// Complete list of all requests indexed by ticketID
		public static Hashtable		m_activeRequests;

		/// <summary>
		/// Reset to 0 by Initialize; nothing in these constructors advances it.
		/// </summary>
		public	int							m_sendingBlockNumber;
		#region Constructors etc ...
		/// <summary>
		/// Same steps as the two-argument constructor, but with the cache flag held false.
		/// </summary>
		public FCRequest(FileTicketIdentity	ftid_)
		  {
			this.Initialize();
							
			// Get a database object
			bool foundTicket =true;
			this.m_ftDBase = new FTDataBase();
			try
			  {
			    this.m_tblFileTicket = new tblFileTicket(FTDataBase.GetStrConn(), this.m_ftDBase.ThisAppInstance.ApplicationInstanceID, 
					  System.Convert.ToInt32(ftid_.FileID));
			    // Needs the ticket row's File_ID, so it must run after the ticket lookup.
			    this.m_tblFile =new tblFile(FTDataBase.GetStrConn(), this.m_ftDBase.ThisAppInstance.ApplicationInstanceID, m_tblFileTicket.File_ID);
			  }
			catch(ApplicationException)
			  {
			    this.m_tblFileTicket = null;
				foundTicket = false;
			    // Fallback path: a plain header, so the request can still be found by its
			    // UniqueID.
			    this.m_fHeader = new FileHeader();
				this.m_fHeader.FileTicketID = FCRequest.ftidFactory(ftid_);
			    // Hashtable.Add throws ArgumentException if this UniqueID is already registered.
			    FCRequest.m_activeRequests.Add(this.m_fHeader.FileTicketID.UniqueID, this);
			  }
			if(foundTicket)
			  {
				bool isCache = false;
			    // Create the correct type of delivery
				if(m_tblFileTicket.FTHolderSign && !m_tblFileTicket.FTHolderPay)
				  {
					// isCache stays false here, so each branch creates its non-cached type.
					if(isCache)
				      this.m_fHeader = new CachedCertifiedFileHeader();
					else
				      this.m_fHeader = new CertifiedFileHeader();
				  }
			    else if(m_tblFileTicket.FTHolderPay&& m_tblFileTicket.FTHolderPay)
				  {
					// Reached whenever FTHolderPay is true, for example sign true and pay true,
					// since the branch above requires pay false.
					if(isCache)
				      this.m_fHeader = new CachedCollectFileHeader();
					else
				      this.m_fHeader = new CollectFileHeader();
				  }
			    else
				  {
					// Reached when FTHolderPay is false and FTHolderSign is false.
					if(isCache)
				      this.m_fHeader = new CachedFileHeader();
					else
				      this.m_fHeader = new FileHeader();
				  }
			    // The header gets a new identity object, so later changes to ftid_ itself do not
			    // reach it.
			    this.m_fHeader.FileTicketID = FCRequest.ftidFactory(ftid_);
			    FCRequest.m_activeRequests.Add(this.m_fHeader.FileTicketID.UniqueID, this);
			  }
		  }
		public FCRequest(FileTicketIdentity	ftid_, bool isCache_)
		  {
			this.Initialize();
							
			// Get a database object
			bool foundTicket =true;
			this.m_ftDBase = new FTDataBase();
			try
			  {
			    this.m_tblFileTicket = new tblFileTicket(FTDataBase.GetStrConn(), this.m_ftDBase.ThisAppInstance.ApplicationInstanceID, 
					  System.Convert.ToInt32(ftid_.FileID));
			    this.m_tblFile =new tblFile(FTDataBase.GetStrConn(), this.m_ftDBase.ThisAppInstance.ApplicationInstanceID, m_tblFileTicket.File_ID);
			  }
			catch(ApplicationException)
			  {
			    this.m_tblFileTicket = null;
				foundTicket = false;
			    this.m_fHeader = new FileHeader();
				this.m_fHeader.FileTicketID = FCRequest.ftidFactory(ftid_);
			    FCRequest.m_activeRequests.Add(this.m_fHeader.FileTicketID.UniqueID, this);
			  }
			if(foundTicket)
			  {
			    // Create the correct type of delivery
				if(m_tblFileTicket.FTHolderSign && !m_tblFileTicket.FTHolderPay)
				  {
					// isCache_ selects the Cached variant of each header type.
					if(isCache_)
				      this.m_fHeader = new CachedCertifiedFileHeader();
					else
				      this.m_fHeader = new CertifiedFileHeader();
				  }
			    else if(m_tblFileTicket.FTHolderPay&& m_tblFileTicket.FTHolderPay)
				  {
					if(isCache_)
				      this.m_fHeader = new CachedCollectFileHeader();
					else
				      this.m_fHeader = new CollectFileHeader();
				  }
			    else
				  {
					if(isCache_)
				      this.m_fHeader = new CachedFileHeader();
					else
				      this.m_fHeader = new FileHeader();
				  }
			    this.m_fHeader.FileTicketID = FCRequest.ftidFactory(ftid_);
			    FCRequest.m_activeRequests.Add(this.m_fHeader.FileTicketID.UniqueID, this);
			  }
		  }
		public FCRequest()
		  {
			this.Initialize();
		  }
		/// <summary>
		/// Called first by every constructor; it creates the shared table only on first use.
		/// </summary>
		private void Initialize()
		  {
			this.m_sendingBlockNumber = 0;
			this.m_fHeader = null;
			if(FCRequest.m_activeRequests == null)
			  FCRequest.m_activeRequests = new Hashtable();
		  }
		/// <summary>
		/// Copies each listed property into a new identity.
		/// </summary>
		public static FileTicketIdentity ftidFactory(FileTicketIdentity originalftid)
		  {
			FileTicketIdentity newFTId = new FileTicketIdentity();
				
			newFTId.FileID = originalftid.FileID;
				newFTId.UniqueID = originalftid.UniqueID;
				newFTId.IsInfoOnly = originalftid.IsInfoOnly;
				newFTId.PreviousUniqueID = originalftid.PreviousUniqueID;
				newFTId.TicketPassword = originalftid.TicketPassword;
				newFTId.ReceiverIPAddress= originalftid.ReceiverIPAddress;
				newFTId.IssuerID = originalftid.IssuerID;
				newFTId.ReceiverID = originalftid.ReceiverID;
				newFTId.ReceiverCookie = originalftid.ReceiverCookie;
				newFTId.StartBlockNumber= originalftid.StartBlockNumber;
				newFTId.IsAdvancedControl = originalftid.IsAdvancedControl;
				newFTId.ReceiverCustomerID = originalftid.ReceiverCustomerID;
				newFTId.ReceiverEmailAddress = originalftid.ReceiverEmailAddress;
				newFTId.IsDormantIssuer = originalftid.IsDormantIssuer;
				newFTId.PasswordAttemptCount = originalftid.PasswordAttemptCount;
				newFTId.FileTicketPassword = originalftid.FileTicketPassword;
				newFTId.LastPasswordAttempt= originalftid.LastPasswordAttempt;

				return newFTId;
		  }
		#endregion
	  }
}
