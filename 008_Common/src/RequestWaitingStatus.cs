namespace Common
{
	/// <summary>
	/// Summary description for RequestWaitingStatus.
	/// </summary>
	public class RequestWaitingStatus
	{
		//The Glorius Request Waiting State of the Universe
        public const byte GENERAL_ERROR = 0x00;
		/// <summary>
		/// These are const, so their values are compiled into callers. Changing one requires
		/// rebuilding every assembly that uses it.
		/// </summary>
		public const byte NOT_CONNECTED = 0x01;
		public const byte REQUESTED = 0x02;
		public const byte HEATBEAT_SUCCESSFUL = 0x03; //means that at least we have a hearbeat between the FP and the DB
		public const byte COURIER_SERVER_DOWN = 0x04; //means that we had a successful hearbeat between the FP and DB but no response from Courier
			
		public RequestWaitingStatus()
		{
		}
	}
}
