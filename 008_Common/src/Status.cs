using System;

namespace Common
{
	/// <summary>
	/// Error Codes returned by the FileCourier system.  This implementation
	/// stipulates that the Codes:
	/// <P/>
	/// (1) are global for FileCourier
	/// (2) remain fixed (never change past results)
	/// (3) added to in the future
	/// <P/>
	/// This leads to codes being separated into groups of 100
	/// like COMMON => 0-99 etc.
	/// </summary>
	public enum ErrorCodes
	{
		/// <summary>
		/// Values are implicit: NO_ERROR = 0 through CUSTOMER_DELETED = 5. Inserting a member
		/// shifts every later value, so new codes must be added at the end of their group.
		/// </summary>
		NO_ERROR,
		INVALID_CUSTOMER_STATUS,            //the status for the requested customer is not allow for the current operation
		NOT_REGISTERED,                     //the login information does not exist in our system
		NOT_ENOUGH_FUND,                    //not enough fund to fulfill the request
		CUSTOMER_SUSPENDED,                 //the customer cannot login into the system because it has been suspend for cause
		CUSTOMER_DELETED,                   //the customer cannot login into the system because it has been deleted

		/// <summary>
		/// FT_READY is 100, and the following members run on to FT_FILEMISSING = 110. Blank lines
		/// do not affect numbering.
		/// </summary>
		FT_READY = 100,                     //file is ready
		FT_NOTFOUND,                        //file courier not a valid user
		FT_CANCELED,                        //file has already been cancelled
		FT_EXPIRED,                         //expired the file
		FT_MAXED,                           //tried to much, file permanatly removed!
		FT_INVALIDPWD,                      //passowrd incorrect for file
		FT_PWLOCKED,                        //too many password tries - lock out file
		FT_FILEERROR,                       //cannot read file from file server

		FT_FCTOOBUSY,                       //the file courier cannot do anything else now
		FT_FILELOCKED,                      //the file is lock by a FCS-Get service
		FT_FILEMISSING,                     //the file has been deleted from the disk for unknown reasons

		/// <summary>
		/// The explicit 200 starts a new group, as long as the FT group stays below 200.
		/// </summary>
		CS_ISSUER_DORM = 200				//the issuer is not awake to process any requests now

	};
    /// <summary>
    /// FileCourier File Header Version Code
    /// </summary>
    public enum FileHeaderVersion
    {
        /// <summary>
        /// These version numbers are explicit values, so reordering the members leaves them
        /// unchanged.
        /// </summary>
        ORIGINAL_FILE_HEADER = 100,
        LIVE_FILE_HEADER = 110
    }
}
