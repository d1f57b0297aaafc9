/*
 * Builds a long-poll player status reply. The constructor reads the client's revision-number and
 * fills in fixed placeholder state, meaning no volume, no shuffle or repeat, and empty track
 * strings. It then blocks until the session's CtrlIntRevision reaches the requested revision, and
 * finally sets Cmsr to the next revision so the client's following poll will wait for a later
 * change. GetBytes writes the fields as tagged entries in a fixed order inside a "caci" container.
 */
using System.Net;
using System.Reflection;
using System.Text;
using System.IO;
using log4net;

namespace Solbelia.DACP{
  public class PlayerStatusUpdateResponse : SessionBoundResponse{
    private static readonly ILog LOG = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    // revision number of status update
    // warning clients will wait till > on what they asked
    public int Cmsr;
    
    // flag of player capabilities
    //   0x01   shuffle
    //   0x02   repeat
    public byte Caps;
    
    // player volume
    public int Cmvo;

    // currently shuffling
    public byte Cash;

    // repeat  all mode
    public byte Carp;
    
    // is visualizer on
    // 0 off, 1 audio, 2 fullscreen
    public byte Cavs;

    // aka fullscreen
    public byte Cafs;

    // aka captureVisualizerOutput
    public byte Cavc;
    
    public int Caas;
    
    public int Caar;
    
    public byte Cafe;
    
    // another flag ...
    public byte Cave;
    
    // song name,
    // song artist,
    // song album,
    // song genre,
    //
    // "cant" and "cast" would be time remaining/total in ms if there was a song
    public byte CeGS;
    public string Cann;
    public string Cana;
    public string Canl;
    public string Cang;
    public ulong Asai;
    public int Cmmk;
    public int Cant;
    public int Cast;

    public byte Casu;
    
    // current database, playlist, playlist track and track id

    public int CurrentDatabase = 0; // 5.0 music library, so 0
    public int CurrentPlaylist = 0; // 5.0 music library, so 0
    public int CurrentPlaylistTrack = 0;
    public int CurrentTrack = 0; 

    public PlayerStatusUpdateResponse(HttpListenerRequest request):base(request){
      LOG.Debug("constructor PlayerStatusUpdateResponse");
      
      // A missing or non-numeric revision-number leaves TryParse's result at 0. The wait below
      // then returns immediately whenever CtrlIntRevision is 0 or more.
      string ctrlIntId = request.QueryString["revision-number"];

      int currentCtlIntId;
      int.TryParse(ctrlIntId, out currentCtlIntId);
      
      Cmsr = currentCtlIntId;
      // 3 sets both capability bits listed above, 0x01 | 0x02, meaning shuffle and repeat.
      Caps = 3;
      Cmvo = 0;
      Cash = 0;
      Carp = 0;
      Cavc = 1;
      Cavs = 1;
      Cafs = 1;
      CeGS = 0;
      Caas = 2;
      Caar = 6;

      // some flag, not sure what it is
      Cafe = 1;
      Cave = 1;
      // currently playing track name
      Cann = "";
      // artist name
      Cana = "";
      // album name
      Canl = "";
      // genre name
      Cang = "";
      // a 64 bit hashcode for album art
      Asai = (ulong) GetHashCode(); 
      Cmmk = 1; // aka hasCurrentTrack      
      // Together with Cast, this reports 1000 ms elapsed: 179000 remaining out of 180000 total.
      Cant = 179000;
      Cast = 180000;
      Casu = 1;

      LOG.DebugFormat("Checking revision, want: {0}", Cmsr);

      // This polls every 200 ms with no time limit, holding the request's thread. For example, if
      // the client asks for revision 5 while the session is at 3, the constructor returns only
      // once the session reaches 5.
      while (Cmsr > Session.CtrlIntRevision) {
        System.Threading.Thread.Sleep(200);
        }

      LOG.InfoFormat("SATISFYING Request to see if State has changed; Cmsr: {0} Session.CtrlIntRevision: {1}", Cmsr, Session.CtrlIntRevision);

      // with at least Cmsr + 1, they request status:update again, which we hold until
      // we have a change
      this.Cmsr = Session.CtrlIntRevision + 1;
    }

    /// <summary>
    /// Mstt comes from the base class and is written first; the remaining tags follow in this fixed
    /// order, and the whole list becomes the content of the "caci" container.
    /// </summary>
    public override byte[] GetBytes(){
      byte[] packet = null;
      using (MemoryStream stream = new MemoryStream()) {
        BinaryWriter bw = new BinaryWriter(stream, new UTF8Encoding(false));
        DACPResponse.StreamInteger(bw, "mstt", this.Mstt);
        DACPResponse.StreamInteger(bw, "cmsr", this.Cmsr);
        DACPResponse.StreamByte(bw, "caps", this.Caps);
        DACPResponse.StreamInteger(bw, "cmvo", this.Cmvo);
        DACPResponse.StreamByte(bw, "cash", this.Cash);
        DACPResponse.StreamByte(bw, "carp", this.Carp);
        DACPResponse.StreamByte(bw, "cavc", this.Cavc);
        DACPResponse.StreamByte(bw, "cavs", this.Cavs);
        DACPResponse.StreamByte(bw, "cafs", this.Cafs);
        DACPResponse.StreamByte(bw, "cafe", this.Cafe);
        DACPResponse.StreamByte(bw, "cave", this.Cave);
        DACPResponse.StreamByte(bw, "casu", this.Casu);
        // "ceGS" is written only when it equals 1. The constructor sets it to 0, so it appears
        // only if a caller changes the field before GetBytes.
        if (this.CeGS == 1) {
          DACPResponse.StreamByte(bw, "ceGS", this.CeGS);
        }
        DACPResponse.StreamInteger(bw, "caas", this.Caas);
        DACPResponse.StreamInteger(bw, "caar", this.Caar);

        // "capr" carries four integers in this order: database, playlist, playlist track, track.
        // All four default to 0.
        int[] capr = new int[4];
        capr[0] = this.CurrentDatabase;
        capr[1] = this.CurrentPlaylist;
        capr[2] = this.CurrentPlaylistTrack;
        capr[3] = this.CurrentTrack;

        DACPResponse.StreamIntArray(bw, "capr", capr);
        DACPResponse.StreamString(bw, "cann", this.Cann);
        DACPResponse.StreamString(bw, "cana", this.Cana);
        DACPResponse.StreamString(bw, "canl", this.Canl);
        DACPResponse.StreamString(bw, "cang", this.Cang);
        DACPResponse.StreamLong(bw, "asai", this.Asai);
        DACPResponse.StreamInteger(bw, "cmmk", this.Cmmk);
        DACPResponse.StreamInteger(bw, "cant", this.Cant);
        DACPResponse.StreamInteger(bw, "cast", this.Cast);

        // Flushing pushes any bytes still buffered in the writer into the stream before ToArray
        // copies it.
        bw.Flush();

        packet = stream.ToArray();
        
      }
      
      byte[] data = DACPResponse.CreateDACPResponseBytes("caci", packet);
      return data;
    }
  }
}
