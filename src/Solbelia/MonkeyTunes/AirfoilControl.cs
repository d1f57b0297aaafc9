using System;
using log4net;
using Solbelia.DACP;

namespace Solbelia.MonkeyTunes
{
	/// <summary>
	/// Airfoil Control to support talking to Airfoil.
	/// </summary>
	public class AirfoilControl
	{
     
	    /// <summary>
	    /// The logger is named after the declaring type, so this class's output can be filtered or
	    /// leveled by its full type name.
	    /// </summary>
	    private static readonly ILog LOG = 
	        LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Initializes a new instance of the AirfoilControl class.
		/// </summary>
		public AirfoilControl()
		{	
		    // Any exception from the lookup is logged and swallowed, so constructing this class
		    // never throws when the software is absent.
		    try
		    {
                // attempt to get the COM control reference
                Type type = Type.GetTypeFromProgID("Airfoil.Application", true);
		    }
		    catch (Exception e)
		    {
                LOG.Warn("Airfoil is probably not installed, it cannot be detected");
                // The warning stays short; the exception detail is logged only at debug level.
                LOG.Debug("Failed to initialize Airfoil, probably not installed", e);
		    }
		}
       
        /// <summary>
        /// Prints the current speaker sets.
        /// </summary>
        public void PrintSpeakerSets()
        {
		}
        
        /// <summary>
        /// Prints the current audio sources.
        /// </summary>
        public void PrintAudioSources()
        {
		}
        
        /// <summary>
        /// Adds speakers to Airfoil.
        /// </summary>
        /// <param name="speakerResponse">the speaker response from DACP</param>
        public void AddSpeakers(SpeakerResponse speakerResponse)
        {
        }

		/// <summary>
		/// Set the speakers by id to play to.
		/// </summary>
		/// <param name="inSpeakerId">unique ID of the speakers set</param>
		public void SetSpeakers(ulong inSpeakerId)
		{
        }
        
        /// <summary>
        /// Sets the volume of the speaker set by a percentage 0-100
        /// </summary>
        /// <param name="volume">volume, a percentage from 0-100</param>
        public void SetVolume(float volume)
        {
        }

    }
    
}
