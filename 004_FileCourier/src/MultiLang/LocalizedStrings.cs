using System.Text;
using System.Reflection ;
using System.Resources;
using System.Threading ;
using System.Globalization ;
namespace MultiLang
{
/// <summary>

/// This Class exposes method ml_string(int StringID, string Text) as interface to get the good version of the requested string
///that belongs to entire FileCourier Application
/// </summary>
	internal class LocalizedStrings 
	{  
    
		static ResourceManager ResMgr;
		
		/// <summary>
		/// Constructor for string Messages
		/// </summary>
		static LocalizedStrings()
		{

			StringBuilder sb = new StringBuilder();
			// The resource base name is the assembly name followed by ".MultiLang".
			sb.Append ( System.Reflection.Assembly.GetExecutingAssembly().GetName().Name ) ;
			sb.Append (".MultiLang");
			ResMgr = new ResourceManager(sb.ToString() , System.Reflection.Assembly.GetExecutingAssembly() );
			

				
		}


		/// <summary>
		/// Method wich returns the string that is suitable for application's language settings
		/// StringID is the message identifier (current defined )
		/// Text is the application source language ( english ) version of the message
		/// </summary>
		public static string ml_string(int StringID, string Text)
		{
			try
			{

				// Uses the thread's current UI culture. A missing key gives null without throwing,
				// and then the English text given; the fallbacks below run only on exceptions.
				return ResMgr.GetString(StringID.ToString()) ?? Text;
			}
			catch
			{
				try
				{
					// Side effect: the calling thread's CurrentCulture stays en-US after this
					// returns.
					CultureInfo thesystemculture = new CultureInfo ( "en-US" ,false);

					Thread.CurrentThread.CurrentCulture = thesystemculture ;
					return ResMgr.GetString(StringID.ToString(),thesystemculture );

				}
				catch
				{
					try
					{
						// Last attempt with neutral "en", which also changes the thread culture.
						CultureInfo thesystemculture = new CultureInfo ( "en" ,false);
						Thread.CurrentThread.CurrentCulture = thesystemculture ;
						
						return ResMgr.GetString(StringID.ToString(),thesystemculture);
                	
					}
					catch
					{
						return " " ; // if string isn't present in resources, application.resources return space to avoid  propagation of focus.
					}
				}
			}
		}  
	}
}
