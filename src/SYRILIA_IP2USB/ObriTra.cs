/*
 * Controls a networked video device with selectable camera sources over either a serial line or an
 * HTTPS REST API, chosen by the COMMMODE text "Serial" or "REST API". Input handlers build a
 * command and pass it to SENDSTORECOMMAND. It sends the command at once, or parks it in the
 * 20-slot ring SQUEUE while IREADY shows a reply is still awaited. The WTIMEOUT wait resets the
 * link state if no reply comes. Serial lines reach STATUSPARSER and HTTPS replies reach
 * STATUSPARSERHTTP, which uses JSONPARSE and GETJSONVALUE. Both publish changed values to the
 * feedback outputs, then send the next queued command or start POLLDELAY, which re-arms polling.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;
using HttpsUtility.Symbols;

namespace UserModule_OBRITRA
{
    public class UserModuleClass_OBRITRA : SplusObject
    {
        /// <summary>
        /// Static, so this one lock object is shared by every instance of the module class rather
        /// than created per instance.
        /// </summary>
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        /// <summary>
        /// Digital input indexes 0 to 12. LogosSplusInitialize registers each input under its index
        /// in m_DigitalInputList, so these numbers fix the order of the module's digital inputs.
        /// </summary>
        private const uint MODULEENABLE__DigitalInput__ = 0;
        private const uint PANLEFT__DigitalInput__ = 1;
        private const uint PANRIGHT__DigitalInput__ = 2;
        private const uint TILTUP__DigitalInput__ = 3;
        private const uint TILTDOWN__DigitalInput__ = 4;
        private const uint ZOOMIN__DigitalInput__ = 5;
        private const uint ZOOMOUT__DigitalInput__ = 6;
        private const uint FACTORYRESET__DigitalInput__ = 7;
        private const uint REBOOT__DigitalInput__ = 8;
        private const uint GETVERSION__DigitalInput__ = 9;
        private const uint GETSTATUS__DigitalInput__ = 10;
        private const uint POLLINGENABLE__DigitalInput__ = 11;
        private const uint DEBUGENABLE__DigitalInput__ = 12;
        /// <summary>
        /// Analog inputs and the serial buffer input share one index range. Indexes 0 to 3 are the
        /// analog inputs and 4 is the RXIN__DOLLAR__ buffer; they are registered separately in
        /// m_AnalogInputList and m_StringInputList.
        /// </summary>
        private const uint CAMERASELECT__AnalogSerialInput__ = 0;
        private const uint AUDIOMODE__AnalogSerialInput__ = 1;
        private const uint RECALLPRESET__AnalogSerialInput__ = 2;
        private const uint SAVEPRESET__AnalogSerialInput__ = 3;
        private const uint RXIN__DOLLAR____AnalogSerialInput__ = 4;
        /// <summary>
        /// Digital outputs 0 to 5 are single feedback signals. Index 6 is only the base of the
        /// CONFIGUREDCAMERAIDFB block that follows.
        /// </summary>
        private const uint DEVICECONNECTEDFB__DigitalOutput__ = 0;
        private const uint ALLOWSTANDBYMODEFB__DigitalOutput__ = 1;
        private const uint ENABLEAECINTERFACEFB__DigitalOutput__ = 2;
        private const uint ENABLECDCNCMFB__DigitalOutput__ = 3;
        private const uint ENABLEUACINFB__DigitalOutput__ = 4;
        private const uint ENABLEUACOUTFB__DigitalOutput__ = 5;
        /// <summary>
        /// Base index of ten camera outputs. LogosSplusInitialize registers element n of
        /// CONFIGUREDCAMERAIDFB at this value plus n minus 1, so camera 1 takes index 6 and camera
        /// 10 takes index 15.
        /// </summary>
        private const uint CONFIGUREDCAMERAIDFB__DigitalOutput__ = 6;
        /// <summary>
        /// Analog and string outputs share one numbering. Indexes 0 and 1 go to the analog
        /// CAMERASELECTFB and DEVICETEMPERATUREFB, and 2 to 12 go to the string outputs.
        /// FIRMWAREVERSION is listed first but still sits at index 2, between the analog outputs
        /// and SERIALNUMBERFB.
        /// </summary>
        private const uint FIRMWAREVERSION__AnalogSerialOutput__ = 2;
        private const uint CAMERASELECTFB__AnalogSerialOutput__ = 0;
        private const uint DEVICETEMPERATUREFB__AnalogSerialOutput__ = 1;
        private const uint SERIALNUMBERFB__AnalogSerialOutput__ = 3;
        private const uint IPADDRESS__AnalogSerialOutput__ = 4;
        private const uint IPSUBNETMASK__AnalogSerialOutput__ = 5;
        private const uint IPGATEWAY__AnalogSerialOutput__ = 6;
        private const uint MACADDRESS__AnalogSerialOutput__ = 7;
        private const uint FRIENDLYNAME__AnalogSerialOutput__ = 8;
        private const uint AUDIOMODEFB__AnalogSerialOutput__ = 9;
        private const uint HDMIOUTRESOLUTIONFB__AnalogSerialOutput__ = 10;
        private const uint USBRESOLUTIONFB__AnalogSerialOutput__ = 11;
        private const uint TXOUT__DOLLAR____AnalogSerialOutput__ = 12;
        /// <summary>
        /// Parameter indexes start at 10. COMMMODE is compared against the exact texts "Serial" and
        /// "REST API". IP and APITOKEN are read only when COMMMODE is "REST API", where
        /// FunctionMain builds the base URL and the authorization header from them.
        /// </summary>
        private const uint COMMMODE__Parameter__ = 10;
        private const uint IP__Parameter__ = 11;
        private const uint APITOKEN__Parameter__ = 12;
        private DigitalInput MODULEENABLE;
        private DigitalInput PANLEFT;
        private DigitalInput PANRIGHT;
        private DigitalInput TILTUP;
        private DigitalInput TILTDOWN;
        private DigitalInput ZOOMIN;
        private DigitalInput ZOOMOUT;
        private DigitalInput FACTORYRESET;
        private DigitalInput REBOOT;
        private DigitalInput GETVERSION;
        private DigitalInput GETSTATUS;
        private DigitalInput POLLINGENABLE;
        private DigitalInput DEBUGENABLE;
        private AnalogInput CAMERASELECT;
        private AnalogInput AUDIOMODE;
        private AnalogInput RECALLPRESET;
        private AnalogInput SAVEPRESET;
        private BufferInput RXIN__DOLLAR__;
        private DigitalOutput DEVICECONNECTEDFB;
        private DigitalOutput ALLOWSTANDBYMODEFB;
        private DigitalOutput ENABLEAECINTERFACEFB;
        private DigitalOutput ENABLECDCNCMFB;
        private DigitalOutput ENABLEUACINFB;
        private DigitalOutput ENABLEUACOUTFB;
        private InOutArray<DigitalOutput> CONFIGUREDCAMERAIDFB;
        private AnalogOutput CAMERASELECTFB;
        private AnalogOutput DEVICETEMPERATUREFB;
        private StringOutput FIRMWAREVERSION;
        private StringOutput SERIALNUMBERFB;
        private StringOutput IPADDRESS;
        private StringOutput IPSUBNETMASK;
        private StringOutput IPGATEWAY;
        private StringOutput MACADDRESS;
        private StringOutput FRIENDLYNAME;
        private StringOutput AUDIOMODEFB;
        private StringOutput HDMIOUTRESOLUTIONFB;
        private StringOutput USBRESOLUTIONFB;
        private StringOutput TXOUT__DOLLAR__;
        private StringParameter COMMMODE;
        private StringParameter IP;
        private StringParameter APITOKEN;
        /// <summary>
        /// Loop counter shared by the camera feedback loops in STATUSPARSER and STATUSPARSERHTTP.
        /// Both write it, so it carries no meaningful value between calls.
        /// </summary>
        private ushort I = 0;
        /// <summary>
        /// Position and length of the value in the current serial KEY=value line, recomputed by
        /// STATUSPARSER for each line. GETJSONVALUE declares its own local LENGTHVALUE and leaves
        /// this field untouched.
        /// </summary>
        private ushort START = 0;
        private ushort LENGTHVALUE = 0;
        /// <summary>
        /// SENDSTORECOMMAND sets this to 1 when the outgoing command contains STATUS or status,
        /// which tells both parsers to read the reply as a status report. It is cleared once the
        /// status is published or when WTIMEOUT fires.
        /// </summary>
        private ushort ISTATUSREQUEST = 0;
        /// <summary>
        /// 1 while no reply is awaited. SENDSTORECOMMAND sends only while it is 1 and clears it
        /// before sending. The parsers set it back on a complete reply, as do WTIMEOUT,
        /// FunctionMain and a rising MODULEENABLE. While it is 0, new commands go into SQUEUE.
        /// </summary>
        private ushort IREADY = 0;
        /// <summary>
        /// Ring indexes into SQUEUE, each kept in 1 to 20. INEXTSEND is the next slot to send and
        /// INEXTSTORE the next free slot. Equal values mean the queue is empty, which is why the
        /// code clears the queue by setting one index equal to the other.
        /// </summary>
        private ushort INEXTSEND = 0;
        private ushort INEXTSTORE = 0;
        /// <summary>
        /// Gate for POLLINGENABLE: a push polls only while this is 1. SENDSTORECOMMAND and POLLING
        /// clear it; the POLLDELAY wait, WTIMEOUT and a rising MODULEENABLE set it.
        /// </summary>
        private ushort READYTOPOLL = 0;
        /// <summary>
        /// Last published selected source and temperature. The parsers compare new values against
        /// these and write CAMERASELECTFB and DEVICETEMPERATUREFB only when they differ.
        /// </summary>
        private ushort ISELECTEDSOURCEIDMEM = 0;
        private ushort ITEMPERATUREMEM = 0;
        /// <summary>
        /// Flags indexed by camera source id, allocated with 11 slots so ids up to 10 index
        /// directly. The parsers set a slot to 1 for each id found, and status completion copies
        /// slots 1 to 10 to CONFIGUREDCAMERAIDFB.
        /// </summary>
        private ushort[] CAMERAID;
        /// <summary>
        /// Copy of the MODULEENABLE level, kept by its change handler. SENDSTORECOMMAND neither
        /// sends nor queues anything while this is 0. It starts at 0, so no command leaves until
        /// MODULEENABLE has gone high.
        /// </summary>
        private ushort MODULEENABLEDLY = 0;
        private CrestronString LASTCOMMAND;
        /// <summary>
        /// One serial line taken from RXIN__DOLLAR__, up to 500 characters, handed to STATUSPARSER.
        /// </summary>
        private CrestronString SLINES;
        /// <summary>
        /// Command text built by MakeString in the analog input handlers before it is passed to
        /// SENDSTORECOMMAND.
        /// </summary>
        private CrestronString STEMPCOMMAND;
        /// <summary>
        /// Command currently awaiting a reply. STATUSPARSER checks it to decide whether incoming
        /// lines are status fields and whether an ACK follows REBOOT or RSTR. The HTTPS traces
        /// print it, and WTIMEOUT empties it.
        /// </summary>
        private CrestronString MCOMMAND;
        /// <summary>
        /// Full request URL for REST mode: _URL followed by the command text.
        /// </summary>
        private CrestronString STEMPSEND;
        /// <summary>
        /// Firmware text assembled as major.minor.build by either parser. It is compared with
        /// SFIRMMEM so that FIRMWAREVERSION is written only on change.
        /// </summary>
        private CrestronString SFIRMVERSION;
        /// <summary>
        /// SMAC, SIP and the fields ending in MEM hold the last value sent to each string output,
        /// so repeated identical reports do not rewrite the outputs.
        /// </summary>
        private CrestronString SMAC;
        private CrestronString SIP;
        private CrestronString SFIRMMEM;
        private CrestronString SSUBNETMEM;
        private CrestronString SGATEWAYMEM;
        /// <summary>
        /// Serial firmware parts. They are filled one at a time from the MAJOR, MINOR and BUILD
        /// status lines and joined when the ACK closing the status reply arrives.
        /// </summary>
        private CrestronString SMAJOR;
        private CrestronString SMINOR;
        private CrestronString SBUILD;
        private CrestronString SSERIALNUMBERMEM;
        private CrestronString SFRIENDLYNAMEMEM;
        private CrestronString SUSBRESOLUTIONMEM;
        private CrestronString SHDMIRESOLUTIONMEM;
        private CrestronString SAUDIOSWITCHMODEMEM;
        /// <summary>
        /// REST base URL and header line, built once in FunctionMain from the IP and APITOKEN
        /// parameters.
        /// </summary>
        private CrestronString _URL;
        private CrestronString _HEADERS;
        private CrestronString _CONTENT;
        /// <summary>
        /// Accumulates HTTPS body pieces in STATUSPARSERHTTP until their total length matches the
        /// reported content length.
        /// </summary>
        private CrestronString RESPONSE_CONTENT;
        /// <summary>
        /// Command ring buffer. Slots 1 to 20 are used; slot 0 is never touched by the queue logic.
        /// </summary>
        private CrestronString[] SQUEUE;
        /// <summary>
        /// Value arrays that run parallel to the token arrays. JSONPARSE writes the value it finds
        /// for GENERALTOKEN[n] into GENERALINFO[n], and likewise for the configuration pair.
        /// VIDEOINFO uses slots 2 to 4 for HDMI resolution, selected source and USB format.
        /// </summary>
        private CrestronString[] GENERALINFO;
        private CrestronString[] CONFIGURATIONINFO;
        private CrestronString[] VIDEOINFO;
        /// <summary>
        /// Search keys refilled by JSONPARSE on each call. Their index order fixes which
        /// GENERALINFO and CONFIGURATIONINFO slot each value lands in.
        /// </summary>
        private CrestronString[] GENERALTOKEN;
        private CrestronString[] CONFIGURATIONTOKEN;
        private CrestronString[] VIDEOTOKEN;
        SplusTcpClient TCPCLIENT;
        /// <summary>
        /// HTTPS client created in LogosSimplSharpInitialize. SENDSTORECOMMAND issues GET requests
        /// through it, and replies come back through the delegate that FunctionMain attaches in
        /// REST mode.
        /// </summary>
        SimplHttpsClient HTTPSOBJ;
        /// <summary>
        /// Delegates for the named waits, created in LogosSplusInitialize and passed to CreateWait.
        /// WTIMEOUT and POLLDELAY are also cancelled by name elsewhere.
        /// </summary>
        private Crestron.Logos.SplusObjects.SplusObject.WaitFunction WTIMEOUT_Callback;
        private Crestron.Logos.SplusObjects.SplusObject.WaitFunction POLLDELAY_Callback;
        private Crestron.Logos.SplusObjects.SplusObject.WaitFunction __SPLS_TMPVAR__WAITLABEL_0___Callback;
        private Crestron.Logos.SplusObjects.SplusObject.WaitFunction __SPLS_TMPVAR__WAITLABEL_1___Callback;
        private SplusNVRAM _SplusNVRAM = null;
        /// <summary>
        /// Runs when the WTIMEOUT wait started by FTIMEOUT expires without a reply having cancelled
        /// it. It treats the device as unreachable: it marks it disconnected, makes the module
        /// ready to send and poll again, forgets the command in flight and discards any queued
        /// commands.
        /// </summary>
        public void WTIMEOUT_CallbackFn(object stateInfo)
        {
        Wait __LocalWait__ = (Wait)stateInfo;
        SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
        __LocalWait__.RemoveFromList();
        
            try
            {
                __context__.SourceCodeLine = 202;
                // Every Trace in this class sits behind the same DEBUGENABLE test, so no trace
                // output appears while that input is low.
                if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  )  ) 
                    { 
                    __context__.SourceCodeLine = 202;
                    Trace( "Error No Reply from device after timeout\r\n") ; 
                    } 
                
                __context__.SourceCodeLine = 203;
                IREADY = (ushort) ( 1 ) ; 
                __context__.SourceCodeLine = 204;
                READYTOPOLL = (ushort) ( 1 ) ; 
                __context__.SourceCodeLine = 205;
                DEVICECONNECTEDFB.Value = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 206;
                // Emptying MCOMMAND means later serial lines are no longer read as status fields
                // for the abandoned command, since STATUSPARSER looks for STATUS in it.
                MCOMMAND  .UpdateValue ( ""  ) ; 
                __context__.SourceCodeLine = 207;
                // Setting both ring indexes to 1 empties the queue. The old slot text stays in
                // SQUEUE, but a slot is only sent after being stored again, so that text never
                // goes out.
                INEXTSTORE = (ushort) ( 1 ) ; 
                __context__.SourceCodeLine = 208;
                INEXTSEND = (ushort) ( 1 ) ; 
                __context__.SourceCodeLine = 209;
                // With the status flag cleared, a late reply is not published as a status report
                // by either parser.
                ISTATUSREQUEST = (ushort) ( 0 ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(); }
            
        }
        
    /// <summary>
    /// Starts the named wait WTIMEOUT with length FTIME. SENDSTORECOMMAND passes 1000 for a direct
    /// send and 500 for a queued one. STATUSPARSER and the HTTPS response handler cancel it by name
    /// when a reply arrives; otherwise WTIMEOUT_CallbackFn resets the link state.
    /// </summary>
    private void FTIMEOUT ( SplusExecutionContext __context__, ushort FTIME )
    {
        
        
        __context__.SourceCodeLine = 200;
        CreateWait ( "WTIMEOUT" , FTIME , WTIMEOUT_Callback ) ;
        
        
    }
    
    /// <summary>
    /// Runs when the POLLDELAY wait from FPOLLTIMEOUT expires. It only re-arms READYTOPOLL, so the
    /// poll itself waits for the next POLLINGENABLE push.
    /// </summary>
    public void POLLDELAY_CallbackFn(object stateInfo)
    {
        Wait __LocalWait__ = (Wait)stateInfo;
        SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
        __LocalWait__.RemoveFromList();
        
            try
            {
                __context__.SourceCodeLine = 216;
                READYTOPOLL = (ushort) ( 1 ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(); }
            
        }
        
    /// <summary>
    /// Starts the POLLDELAY wait. The parsers call it after a reply when the queue is empty, and
    /// SENDSTORECOMMAND cancels it, so READYTOPOLL returns only after a period with no new
    /// commands.
    /// </summary>
    private void FPOLLTIMEOUT ( SplusExecutionContext __context__ )
    {
        
        
        __context__.SourceCodeLine = 214;
        CreateWait ( "POLLDELAY" , 100 , POLLDELAY_Callback ) ;
        
        
    }
    
    /// <summary>
    /// Single entry point for outgoing commands. With the module enabled, it sends CMD at once when
    /// idle with an empty queue. When idle with entries waiting, it sends the head of SQUEUE;
    /// otherwise it appends CMD to SQUEUE. The parsers call it with SQUEUE[INEXTSEND] after each
    /// reply, so one reply triggers at most one further send.
    /// </summary>
    private void SENDSTORECOMMAND ( SplusExecutionContext __context__, CrestronString CMD )
    {
        
        
        __context__.SourceCodeLine = 222;
        // With MODULEENABLEDLY at 0 the command is dropped entirely: it is neither sent nor
        // stored.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (MODULEENABLEDLY == 1))  ) ) 
            { 
            __context__.SourceCodeLine = 224;
            // Any command activity cancels a pending POLLDELAY and clears READYTOPOLL. Polling
            // therefore stays off until a later reply finds the queue empty and FPOLLTIMEOUT runs
            // again.
            CancelWait (  "POLLDELAY") ; 
            __context__.SourceCodeLine = 225;
            READYTOPOLL = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 227;
            // Idle with an empty queue (indexes equal): the command goes out directly.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue  ( ( Functions.BoolToInt (IREADY == 1))  ) && Functions.TestForTrue  ( ( Functions.BoolToInt (INEXTSTORE == INEXTSEND))  ) ))  ) ) 
                { 
                __context__.SourceCodeLine = 229;
                // IREADY drops before the send, so any command arriving before the reply takes the
                // store branch instead of going out.
                IREADY = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 230;
                MCOMMAND  .UpdateValue ( CMD  ) ; 
                __context__.SourceCodeLine = 233;
                // Conditions here are 0/1 integers passed to TestForTrue, so a nonzero Find
                // position counts as found. Both spellings are checked because serial sends STATUS
                // and REST sends status.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue  ( ( Functions.Find( "STATUS" , CMD )) ) || Functions.TestForTrue  ( ( Functions.Find( "status" , CMD ))  ) ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 235;
                    ISTATUSREQUEST = (ushort) ( 1 ) ; 
                    } 
                
                __context__.SourceCodeLine = 238;
                // The timeout is armed before the transport is chosen. Even with a COMMMODE other
                // than Serial or REST API, where nothing is sent, WTIMEOUT later restores IREADY.
                FTIMEOUT ( __context__ , (ushort)( 1000 )) ; 
                __context__.SourceCodeLine = 239;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "Serial" ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 242;
                    // In serial mode the command text, including the CR LF ending the handlers
                    // add, is written to TXOUT__DOLLAR__ unchanged.
                    TXOUT__DOLLAR__  .UpdateValue ( CMD  ) ; 
                    __context__.SourceCodeLine = 243;
                    if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  )  ) 
                        {
                        __context__.SourceCodeLine = 243;
                        Trace( "Command sent : {0}\r\n", CMD ) ; 
                        }
                    
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 245;
                    // REST API must match exactly; with any other COMMMODE value this branch sends
                    // nothing.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 249;
                        // REST commands are the path and query after the base URL. For example,
                        // status becomes _URL followed by status.
                        STEMPSEND  .UpdateValue ( _URL + CMD  ) ; 
                        __context__.SourceCodeLine = 250;
                        if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  )  ) 
                            {
                            __context__.SourceCodeLine = 250;
                            Trace( "Command sent : {0}\r\n", CMD ) ; 
                            }
                        
                        __context__.SourceCodeLine = 251;
                        // SendGet takes the URL and the header text. The reply comes through
                        // SIMPLHTTPSCLIENTRESPONSEHANDLER, which cancels WTIMEOUT before parsing.
                        HTTPSOBJ . SendGet( STEMPSEND  .ToString() ,  _HEADERS  .ToString()) ; 
                        } 
                    
                    } 
                
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 257;
                // Idle with entries waiting: the oldest queued command is sent and the CMD
                // argument is not used in this branch. The parsers reach it by passing
                // SQUEUE[INEXTSEND] itself.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue  ( ( Functions.BoolToInt (IREADY == 1))  ) && Functions.TestForTrue  ( ( Functions.BoolToInt ( INEXTSTORE != INEXTSEND ))  ) ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 259;
                    IREADY = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 260;
                    MCOMMAND  .UpdateValue ( SQUEUE [ INEXTSEND ]  ) ; 
                    __context__.SourceCodeLine = 263;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue  ( ( Functions.Find( "STATUS" , SQUEUE[ INEXTSEND ] )) ) || Functions.TestForTrue  ( ( Functions.Find( "status" , SQUEUE[ INEXTSEND ] ))  ) ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 265;
                        ISTATUSREQUEST = (ushort) ( 1 ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 268;
                    // Queued sends arm the timeout with 500 instead of the 1000 used for direct
                    // sends.
                    FTIMEOUT ( __context__ , (ushort)( 500 )) ; 
                    __context__.SourceCodeLine = 270;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "Serial" ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 273;
                        TXOUT__DOLLAR__  .UpdateValue ( SQUEUE [ INEXTSEND ]  ) ; 
                        __context__.SourceCodeLine = 274;
                        if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  )  ) 
                            {
                            __context__.SourceCodeLine = 274;
                            Trace( "Command {0} From memory {1:d}", SQUEUE[ INEXTSEND ] , (short)INEXTSEND) ; 
                            }
                        
                        __context__.SourceCodeLine = 275;
                        // After sending, the slot is emptied and INEXTSEND advances, wrapping from
                        // 20 back to 1. For example, a send from slot 20 leaves INEXTSEND at 1.
                        SQUEUE [ INEXTSEND ]  .UpdateValue ( ""  ) ; 
                        __context__.SourceCodeLine = 276;
                        INEXTSEND = (ushort) ( (INEXTSEND + 1) ) ; 
                        __context__.SourceCodeLine = 277;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (INEXTSEND > 20))  ) ) 
                            { 
                            __context__.SourceCodeLine = 278;
                            INEXTSEND = (ushort) ( 1 ) ; 
                            } 
                        
                        } 
                    
                    else 
                        { 
                        __context__.SourceCodeLine = 280;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 282;
                            // In REST mode the URL is copied from the slot into STEMPSEND before
                            // the slot is emptied and the index advanced. The GET goes out last,
                            // using that copy.
                            STEMPSEND  .UpdateValue ( _URL + SQUEUE [ INEXTSEND ]  ) ; 
                            __context__.SourceCodeLine = 283;
                            if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  )  ) 
                                {
                                __context__.SourceCodeLine = 283;
                                Trace( "Command {0} From memory {1:d}", SQUEUE[ INEXTSEND ] , (short)INEXTSEND) ; 
                                }
                            
                            __context__.SourceCodeLine = 284;
                            SQUEUE [ INEXTSEND ]  .UpdateValue ( ""  ) ; 
                            __context__.SourceCodeLine = 285;
                            INEXTSEND = (ushort) ( (INEXTSEND + 1) ) ; 
                            __context__.SourceCodeLine = 286;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (INEXTSEND > 20))  ) ) 
                                { 
                                __context__.SourceCodeLine = 287;
                                INEXTSEND = (ushort) ( 1 ) ; 
                                } 
                            
                            __context__.SourceCodeLine = 291;
                            HTTPSOBJ . SendGet( STEMPSEND  .ToString() ,  _HEADERS  .ToString()) ; 
                            } 
                        
                        } 
                    
                    } 
                
                else 
                    { 
                    // Not idle: CMD is stored at INEXTSTORE to be sent after a later reply. Equal
                    // indexes mean empty, so if INEXTSTORE comes round to INEXTSEND, the stored
                    // entries read as an empty queue.
                    __context__.SourceCodeLine = 299;
                    SQUEUE [ INEXTSTORE ]  .UpdateValue ( CMD  ) ; 
                    __context__.SourceCodeLine = 300;
                    if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  )  ) 
                        {
                        __context__.SourceCodeLine = 300;
                        Trace( "Command {0} put in memory {1:d}\r\n", CMD , (short)INEXTSTORE) ; 
                        }
                    
                    __context__.SourceCodeLine = 302;
                    // INEXTSTORE wraps from 20 to 1, so storing into slot 20 leaves it at 1.
                    INEXTSTORE = (ushort) ( (INEXTSTORE + 1) ) ; 
                    __context__.SourceCodeLine = 303;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (INEXTSTORE > 20))  ) ) 
                        { 
                        __context__.SourceCodeLine = 305;
                        INEXTSTORE = (ushort) ( 1 ) ; 
                        } 
                    
                    } 
                
                } 
            
            } 
        
        
    }
    
    /// <summary>
    /// Sends the status request in the transport's spelling. READYTOPOLL is cleared first, so a
    /// second POLLINGENABLE push cannot poll again until POLLDELAY or WTIMEOUT re-arms it.
    /// </summary>
    private void POLLING ( SplusExecutionContext __context__ )
    {
        
        
        __context__.SourceCodeLine = 314;
        READYTOPOLL = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 315;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
            { 
            __context__.SourceCodeLine = 317;
            SENDSTORECOMMAND (  __context__ , ( CrestronString )"status" ) ; 
            } 
        
        else 
            { 
            __context__.SourceCodeLine = 321;
            SENDSTORECOMMAND (  __context__ , ( CrestronString )"STATUS\r\n" ) ; 
            } 
        
        
    }
    
    /// <summary>
    /// Returns the value after KEY in JSON, searching from STARTPOS, or an empty string when KEY is
    /// absent. The value starts two characters past KEY, skipping the closing quote and colon, and
    /// ends before the nearest comma, line feed or brace. If it contains a quote, its first and
    /// last characters are stripped. Example: in "ip":"x", KEY is found at 2, so the value starts
    /// at 6. The comma at 9 gives length 3, which is "x" with quotes, and stripping leaves x.
    /// </summary>
    private CrestronString GETJSONVALUE ( SplusExecutionContext __context__, CrestronString JSON, CrestronString KEY, ushort STARTPOS )
    {
        ushort LABELPOS = 0;
        ushort STARTVALUE = 0;
        ushort LENGTHVALUE = 0;
        ushort LABELCOMMAPOS = 0;
        ushort LABELENDPOS = 0;
        ushort LABELBRACEPOS = 0;
        ushort ENDVALUE = 0;
        
        CrestronString RETURNSTRING;
        RETURNSTRING  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 255, this );
        
        
        __context__.SourceCodeLine = 331;
        // Positions are 1-based and 0 means not found, as the test below shows. Searching from
        // STARTPOS lets callers read a key within a section, such as width after the usb key.
        LABELPOS = (ushort) ( Functions.Find( KEY , JSON , STARTPOS ) ) ; 
        __context__.SourceCodeLine = 332;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (LABELPOS == 0))  ) ) 
            { 
            __context__.SourceCodeLine = 334;
            return "" ; 
            } 
        
        __context__.SourceCodeLine = 337;
        // Offset past KEY is its length plus 2, for the closing quote and colon. This fits a key
        // followed directly by those two characters with no space between.
        STARTVALUE = (ushort) ( (LABELPOS + (Functions.Length( KEY ) + 2)) ) ; 
        __context__.SourceCodeLine = 338;
        // All three delimiters are searched from the value start. A value may end at any of them,
        // depending on whether another field, a line break or the end of its object follows.
        LABELCOMMAPOS = (ushort) ( Functions.Find( "," , JSON , STARTVALUE ) ) ; 
        __context__.SourceCodeLine = 339;
        LABELENDPOS = (ushort) ( Functions.Find( "\n" , JSON , STARTVALUE ) ) ; 
        __context__.SourceCodeLine = 340;
        LABELBRACEPOS = (ushort) ( Functions.Find( "}" , JSON , STARTVALUE ) ) ; 
        __context__.SourceCodeLine = 342;
        // ENDVALUE becomes the smallest delimiter position found. The comma is taken if present;
        // the line feed, then the brace, replace it when found and earlier. Example: comma at 40
        // and brace at 30 give 30.
        ENDVALUE = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 343;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (LABELCOMMAPOS > 0))  ) ) 
            {
            __context__.SourceCodeLine = 344;
            ENDVALUE = (ushort) ( LABELCOMMAPOS ) ; 
            }
        
        __context__.SourceCodeLine = 345;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue  ( ( Functions.BoolToInt (LABELENDPOS > 0))  ) &&Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue  ( ( Functions.BoolToInt (ENDVALUE == 0))  ) ||Functions.TestForTrue  ( ( Functions.BoolToInt (LABELENDPOS < ENDVALUE))  ) ))  ) ))  ) ) 
            {
            __context__.SourceCodeLine = 346;
            ENDVALUE = (ushort) ( LABELENDPOS ) ; 
            }
        
        __context__.SourceCodeLine = 347;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue  ( ( Functions.BoolToInt (LABELBRACEPOS > 0))  ) &&Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue  ( ( Functions.BoolToInt (ENDVALUE == 0))  ) ||Functions.TestForTrue  ( ( Functions.BoolToInt (LABELBRACEPOS < ENDVALUE))  ) ))  ) ))  ) ) 
            {
            __context__.SourceCodeLine = 348;
            ENDVALUE = (ushort) ( LABELBRACEPOS ) ; 
            }
        
        __context__.SourceCodeLine = 350;
        // With a delimiter, the value runs from STARTVALUE up to but not including ENDVALUE; a
        // start at 6 and a comma at 9 give length 3.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (ENDVALUE > 0))  ) ) 
            {
            __context__.SourceCodeLine = 351;
            LENGTHVALUE = (ushort) ( (ENDVALUE - STARTVALUE) ) ; 
            }
        
        else 
            {
            __context__.SourceCodeLine = 353;
            // With no delimiter the value runs to the end of JSON, so a 20-character JSON with the
            // value starting at 15 yields characters 15 to 20.
            LENGTHVALUE = (ushort) ( ((Functions.Length( JSON ) - STARTVALUE) + 1) ) ; 
            }
        
        __context__.SourceCodeLine = 355;
        RETURNSTRING  .UpdateValue ( Functions.Mid( JSON ,  (int) ( STARTVALUE ) ,  (int) ( LENGTHVALUE ) )  ) ; 
        __context__.SourceCodeLine = 356;
        // A quote anywhere in the extracted text is read as a quoted string, and the first and
        // last characters are dropped. So "abc" becomes abc, while a bare 42 is returned
        // untouched.
        if ( Functions.TestForTrue  ( ( Functions.Find("\"" ,RETURNSTRING ))  ) ) 
            { 
            __context__.SourceCodeLine = 357;
            RETURNSTRING  .UpdateValue ( Functions.Mid( RETURNSTRING ,  (int) ( 2 ) ,  (int) ( (Functions.Length( RETURNSTRING ) - 2) ) )  ) ; 
            } 
        
        __context__.SourceCodeLine = 359;
        return ( RETURNSTRING ) ; 
        
        
    }
    
    /// <summary>
    /// Reads a full REST status body into GENERALINFO, CONFIGURATIONINFO, VIDEOINFO and CAMERAID.
    /// All four are cleared first, so a field absent from this body ends up empty or zero rather
    /// than keeping an older value. General and configuration fields are found by plain text search
    /// for each token from the start of the body. Camera ids, HDMI resolution, selected source and
    /// USB format use GETJSONVALUE from the position of their section key. STATUSPARSERHTTP then
    /// turns the arrays into outputs.
    /// </summary>
    private ushort JSONPARSE ( SplusExecutionContext __context__, CrestronString JSONDATA )
    {
        short INDEX = 0;
        short SEARCHPOS = 0;
        short CHARSNUM = 0;
        
        CrestronString EXTRACTDATA;
        CrestronString WIDTH;
        CrestronString HEIGHT;
        CrestronString FRAMERATE;
        CrestronString FORMAT;
        ushort SOURCEID = 0;
        ushort HDMIRESOLUTION = 0;
        ushort SELECTEDSOURCEIDPOS = 0;
        ushort USBPOS = 0;
        ushort STARTVALUE = 0;
        
        // Working strings: EXTRACTDATA holds up to 255 characters, WIDTH, HEIGHT and FRAMERATE up
        // to 10, and FORMAT up to 20.
        EXTRACTDATA  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 255, this );
        
          
        WIDTH  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 10, this );
        HEIGHT  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 10, this );
        FRAMERATE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 10, this );
        FORMAT  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 20, this );
        
        
        __context__.SourceCodeLine = 370;
        Functions.SetArray ( GENERALINFO , "" ) ; 
        __context__.SourceCodeLine = 371;
        Functions.SetArray ( CONFIGURATIONINFO , "" ) ; 
        __context__.SourceCodeLine = 372;
        Functions.SetArray ( VIDEOINFO , "" ) ; 
        __context__.SourceCodeLine = 373;
        // CAMERAID is reset here, so only ids present in this body are flagged when
        // STATUSPARSERHTTP publishes them.
        Functions.SetArray ( ref CAMERAID , (ushort)( 0 )) ; 
        __context__.SourceCodeLine = 377;
        // The token number decides the slot. GENERALINFO 1 is major, 2 minor, 5 mac, 6 serial, 8
        // ip, 9 subnet, 10 gateway, 11 temperature, 12 friendlyName and 13 build. STATUSPARSERHTTP
        // reads the slots by these numbers.
        GENERALTOKEN [ 1 ]  .UpdateValue ( "major"  ) ; 
        __context__.SourceCodeLine = 378;
        GENERALTOKEN [ 2 ]  .UpdateValue ( "minor"  ) ; 
        __context__.SourceCodeLine = 379;
        GENERALTOKEN [ 3 ]  .UpdateValue ( "hwMajor"  ) ; 
        __context__.SourceCodeLine = 380;
        GENERALTOKEN [ 4 ]  .UpdateValue ( "hwMinor"  ) ; 
        __context__.SourceCodeLine = 381;
        GENERALTOKEN [ 5 ]  .UpdateValue ( "mac"  ) ; 
        __context__.SourceCodeLine = 382;
        GENERALTOKEN [ 6 ]  .UpdateValue ( "serial"  ) ; 
        __context__.SourceCodeLine = 383;
        GENERALTOKEN [ 7 ]  .UpdateValue ( "dhcp"  ) ; 
        __context__.SourceCodeLine = 384;
        GENERALTOKEN [ 8 ]  .UpdateValue ( "ip"  ) ; 
        __context__.SourceCodeLine = 385;
        GENERALTOKEN [ 9 ]  .UpdateValue ( "subnet"  ) ; 
        __context__.SourceCodeLine = 386;
        GENERALTOKEN [ 10 ]  .UpdateValue ( "gateway"  ) ; 
        __context__.SourceCodeLine = 387;
        GENERALTOKEN [ 11 ]  .UpdateValue ( "temperature"  ) ; 
        __context__.SourceCodeLine = 388;
        GENERALTOKEN [ 12 ]  .UpdateValue ( "friendlyName"  ) ; 
        __context__.SourceCodeLine = 389;
        GENERALTOKEN [ 13 ]  .UpdateValue ( "build"  ) ; 
        __context__.SourceCodeLine = 392;
        // STATUSPARSERHTTP publishes CONFIGURATIONINFO slots 1 to 5 to the digital feedback
        // outputs and slot 10 to the audio mode text. The other configuration slots are filled and
        // traced only.
        CONFIGURATIONTOKEN [ 1 ]  .UpdateValue ( "allowStandbyMode"  ) ; 
        __context__.SourceCodeLine = 393;
        CONFIGURATIONTOKEN [ 2 ]  .UpdateValue ( "enableAecInterface"  ) ; 
        __context__.SourceCodeLine = 394;
        CONFIGURATIONTOKEN [ 3 ]  .UpdateValue ( "enableCdcNcm"  ) ; 
        __context__.SourceCodeLine = 395;
        CONFIGURATIONTOKEN [ 4 ]  .UpdateValue ( "enableUacIn"  ) ; 
        __context__.SourceCodeLine = 396;
        CONFIGURATIONTOKEN [ 5 ]  .UpdateValue ( "enableUacOut"  ) ; 
        __context__.SourceCodeLine = 397;
        CONFIGURATIONTOKEN [ 6 ]  .UpdateValue ( "ndiServerAddress"  ) ; 
        __context__.SourceCodeLine = 398;
        CONFIGURATIONTOKEN [ 7 ]  .UpdateValue ( "uartBaudRate"  ) ; 
        __context__.SourceCodeLine = 399;
        CONFIGURATIONTOKEN [ 8 ]  .UpdateValue ( "accessTokenEn"  ) ; 
        __context__.SourceCodeLine = 400;
        CONFIGURATIONTOKEN [ 9 ]  .UpdateValue ( "httpEn"  ) ; 
        __context__.SourceCodeLine = 401;
        CONFIGURATIONTOKEN [ 10 ]  .UpdateValue ( "audioSwitchingMode"  ) ; 
        __context__.SourceCodeLine = 402;
        CONFIGURATIONTOKEN [ 11 ]  .UpdateValue ( "statusCacheEn"  ) ; 
        __context__.SourceCodeLine = 406;
        // VIDEOTOKEN entries are section keys: the code locates each one and reads the fields that
        // follow it.
        VIDEOTOKEN [ 1 ]  .UpdateValue ( "cameras"  ) ; 
        __context__.SourceCodeLine = 407;
        VIDEOTOKEN [ 2 ]  .UpdateValue ( "hdmi"  ) ; 
        __context__.SourceCodeLine = 408;
        VIDEOTOKEN [ 3 ]  .UpdateValue ( "selectedSourceId"  ) ; 
        __context__.SourceCodeLine = 409;
        VIDEOTOKEN [ 4 ]  .UpdateValue ( "usb"  ) ; 
        __context__.SourceCodeLine = 414;
        ushort __FN_FOREND_VAL__1 = (ushort) ( Functions.GetNumArrayRows( GENERALTOKEN ) ); 
        ushort __FN_FORSTEP_VAL__1 = (ushort)1; 
        // The loop runs from row 1 to the row count GetNumArrayRows reports for GENERALTOKEN,
        // matching the 1-based token slots. Row 0 is never used.
        for ( INDEX  = 1; (int) __FN_FORSTEP_VAL__1 < 0 ? INDEX  >= __FN_FOREND_VAL__1 : INDEX  <= __FN_FOREND_VAL__1; INDEX  += (short) __FN_FORSTEP_VAL__1) 
            { 
            __context__.SourceCodeLine = 416;
            if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  )  ) 
                {
                __context__.SourceCodeLine = 416;
                Trace( "searching GeneralToken[{0:d}] = {1} from data", (short)INDEX, GENERALTOKEN[ INDEX ]) ; 
                }
            
            __context__.SourceCodeLine = 417;
            // Find returns the first occurrence anywhere in the body, not a whole-key match, so a
            // token is taken where its text first appears.
            if ( Functions.TestForTrue  ( ( Functions.Find( GENERALTOKEN[ INDEX ] , JSONDATA ))  ) ) 
                { 
                __context__.SourceCodeLine = 419;
                // Same offset as GETJSONVALUE: match position plus token length plus 2. For mac
                // found at 30, the value starts at 35.
                STARTVALUE = (ushort) ( (Functions.Find( GENERALTOKEN[ INDEX ] , JSONDATA ) + Functions.Length( GENERALTOKEN[ INDEX ] )) + 2 ) ; 
                __context__.SourceCodeLine = 420;
                // The value ends at the comma when the comma's position is below the brace's,
                // otherwise at the brace. Unlike GETJSONVALUE, this path does not consider line
                // feeds.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( "," , JSONDATA , STARTVALUE ) < Functions.Find( "}" , JSONDATA , STARTVALUE )))  ) ) 
                    { 
                    __context__.SourceCodeLine = 421;
                    CHARSNUM = (short) ( (Functions.Find( "," , JSONDATA , STARTVALUE ) - STARTVALUE) ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 423;
                    CHARSNUM = (short) ( (Functions.Find( "}" , JSONDATA , STARTVALUE ) - STARTVALUE) ) ; 
                    } 
                
                __context__.SourceCodeLine = 425;
                EXTRACTDATA  .UpdateValue ( Functions.Mid( JSONDATA ,  (int) ( STARTVALUE ) ,  (int) ( CHARSNUM ) )  ) ; 
                __context__.SourceCodeLine = 426;
                // Quoted values lose their first and last characters, as in GETJSONVALUE.
                if ( Functions.TestForTrue  ( ( Functions.Find("\"" ,EXTRACTDATA ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 428;
                    EXTRACTDATA  .UpdateValue ( Functions.Mid( EXTRACTDATA ,  (int) ( 2 ) ,  (int) ( (Functions.Length( EXTRACTDATA ) - 2) ) )  ) ; 
                    } 
                
                __context__.SourceCodeLine = 430;
                GENERALINFO [ INDEX ]  .UpdateValue ( EXTRACTDATA  ) ; 
                __context__.SourceCodeLine = 431;
                if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  )  ) 
                    {
                    __context__.SourceCodeLine = 431;
                    Trace( "GeneralInfo[{0:d}] = {1}", (short)INDEX, GENERALINFO[ INDEX ]) ; 
                    }
                
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 433;
                // A token absent from the body leaves its slot empty.
                GENERALINFO [ INDEX ]  .UpdateValue ( ""  ) ; 
                } 
            
            __context__.SourceCodeLine = 414;
            } 
        
        __context__.SourceCodeLine = 437;
        ushort __FN_FOREND_VAL__2 = (ushort) ( Functions.GetNumArrayRows( CONFIGURATIONTOKEN ) ); 
        ushort __FN_FORSTEP_VAL__2 = (ushort)1; 
        // Configuration tokens go through the same search, offset, end and quote rules as the
        // general ones, filling CONFIGURATIONINFO slot by slot.
        for ( INDEX  = 1; (int) __FN_FORSTEP_VAL__2 < 0 ? INDEX  >= __FN_FOREND_VAL__2 : INDEX  <= __FN_FOREND_VAL__2; INDEX  += (short) __FN_FORSTEP_VAL__2) 
            { 
            __context__.SourceCodeLine = 439;
            if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  )  ) 
                {
                __context__.SourceCodeLine = 439;
                Trace( "searching ConfigurationToken[{0:d}] = {1} from data", (short)INDEX, CONFIGURATIONTOKEN[ INDEX ]) ; 
                }
            
            __context__.SourceCodeLine = 440;
            if ( Functions.TestForTrue  ( ( Functions.Find( CONFIGURATIONTOKEN[ INDEX ] , JSONDATA ))  ) ) 
                { 
                __context__.SourceCodeLine = 442;
                STARTVALUE = (ushort) ( (Functions.Find( CONFIGURATIONTOKEN[ INDEX ] , JSONDATA ) + Functions.Length( CONFIGURATIONTOKEN[ INDEX ] )) + 2 ) ; 
                __context__.SourceCodeLine = 443;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( "," , JSONDATA , STARTVALUE ) < Functions.Find( "}" , JSONDATA , STARTVALUE )))  ) ) 
                    { 
                    __context__.SourceCodeLine = 444;
                    CHARSNUM = (short) ( (Functions.Find( "," , JSONDATA , STARTVALUE ) - STARTVALUE) ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 446;
                    CHARSNUM = (short) ( (Functions.Find( "}" , JSONDATA , STARTVALUE ) - STARTVALUE) ) ; 
                    } 
                
                __context__.SourceCodeLine = 448;
                EXTRACTDATA  .UpdateValue ( Functions.Mid( JSONDATA ,  (int) ( STARTVALUE ) ,  (int) ( CHARSNUM ) )  ) ; 
                __context__.SourceCodeLine = 449;
                if ( Functions.TestForTrue  ( ( Functions.Find("\"" ,EXTRACTDATA ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 451;
                    EXTRACTDATA  .UpdateValue ( Functions.Mid( EXTRACTDATA ,  (int) ( 2 ) ,  (int) ( (Functions.Length( EXTRACTDATA ) - 2) ) )  ) ; 
                    } 
                
                __context__.SourceCodeLine = 453;
                CONFIGURATIONINFO [ INDEX ]  .UpdateValue ( EXTRACTDATA  ) ; 
                __context__.SourceCodeLine = 454;
                if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  )  ) 
                    {
                    __context__.SourceCodeLine = 454;
                    Trace( "ConfigurationInfo[{0:d}] = {1}", (short)INDEX, CONFIGURATIONINFO[ INDEX ]) ; 
                    }
                
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 456;
                CONFIGURATIONINFO [ INDEX ]  .UpdateValue ( ""  ) ; 
                } 
            
            __context__.SourceCodeLine = 437;
            } 
        
        __context__.SourceCodeLine = 460;
        // Camera ids are read only when a cameras key exists. The search for sourceId entries
        // starts at that key.
        SEARCHPOS = (short) ( Functions.Find( VIDEOTOKEN[ 1 ] , JSONDATA ) ) ; 
        __context__.SourceCodeLine = 462;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SEARCHPOS > 0))  ) ) 
            { 
            __context__.SourceCodeLine = 464;
            ushort __FN_FOREND_VAL__3 = (ushort) ( 10 ); 
            ushort __FN_FORSTEP_VAL__3 = (ushort)1; 
            // At most 10 sourceId entries are read. Each pass reads the value after the next
            // sourceId from SEARCHPOS, flags it in CAMERAID, then moves SEARCHPOS past that match
            // so the next pass finds the following entry. Passes that find no sourceId do nothing.
            // CAMERAID is sized for ids 0 to 10.
            for ( INDEX  = 1; (int) __FN_FORSTEP_VAL__3 < 0 ? INDEX  >= __FN_FOREND_VAL__3 : INDEX  <= __FN_FOREND_VAL__3; INDEX  += (short) __FN_FORSTEP_VAL__3) 
                { 
                __context__.SourceCodeLine = 466;
                if ( Functions.TestForTrue  ( ( Functions.Find( "sourceId" , JSONDATA , SEARCHPOS ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 468;
                    SOURCEID = (ushort) ( Functions.Atoi( GETJSONVALUE( __context__ , JSONDATA ,  "sourceId",(ushort)( SEARCHPOS ) ) ) ) ; 
                    __context__.SourceCodeLine = 469;
                    CAMERAID [ SOURCEID ] = (ushort) ( 1 ) ; 
                    __context__.SourceCodeLine = 470;
                    if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  )  ) 
                        {
                        __context__.SourceCodeLine = 470;
                        Trace( "Camera ID {0:d} available", (short)INDEX) ; 
                        }
                    
                    __context__.SourceCodeLine = 471;
                    // Advance past the match by 8, the length of sourceId; a match at 120 moves
                    // the search to 128.
                    SEARCHPOS = (short) ( (Functions.Find( "sourceId" , JSONDATA , SEARCHPOS ) + Functions.Length( "sourceId" )) ) ; 
                    } 
                
                __context__.SourceCodeLine = 464;
                } 
            
            } 
        
        __context__.SourceCodeLine = 476;
        // HDMI resolution is read from the resolution field after the hdmi key.
        SEARCHPOS = (short) ( Functions.Find( VIDEOTOKEN[ 2 ] , JSONDATA ) ) ; 
        __context__.SourceCodeLine = 477;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SEARCHPOS > 0))  ) ) 
            { 
            __context__.SourceCodeLine = 480;
            HDMIRESOLUTION = (ushort) ( Functions.Atoi( GETJSONVALUE( __context__ , JSONDATA ,  "resolution",(ushort)( SEARCHPOS ) ) ) ) ; 
            __context__.SourceCodeLine = 481;
            if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  )  ) 
                {
                __context__.SourceCodeLine = 481;
                Trace( "HDMI resolution {0:d}", (short)HDMIRESOLUTION) ; 
                }
            
            __context__.SourceCodeLine = 482;
            // The resolution value is converted with Atoi. Codes 0 to 8 become text: for example,
            // 2 gives 1280x720p60Hz and 8 gives 3840x2160p60Hz. Any other number becomes Unknown.
            // Without an hdmi key, VIDEOINFO[2] stays empty from the clear above.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (HDMIRESOLUTION == 0))  ) ) 
                { 
                __context__.SourceCodeLine = 486;
                VIDEOINFO [ 2 ]  .UpdateValue ( "1920x1080p60Hz"  ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 487;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (HDMIRESOLUTION == 1))  ) ) 
                    { 
                    __context__.SourceCodeLine = 490;
                    VIDEOINFO [ 2 ]  .UpdateValue ( "1920x1080p50Hz"  ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 491;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (HDMIRESOLUTION == 2))  ) ) 
                        { 
                        __context__.SourceCodeLine = 494;
                        VIDEOINFO [ 2 ]  .UpdateValue ( "1280x720p60Hz"  ) ; 
                        } 
                    
                    else 
                        {
                        __context__.SourceCodeLine = 495;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (HDMIRESOLUTION == 3))  ) ) 
                            { 
                            __context__.SourceCodeLine = 498;
                            VIDEOINFO [ 2 ]  .UpdateValue ( "1280x720p50Hz"  ) ; 
                            } 
                        
                        else 
                            {
                            __context__.SourceCodeLine = 499;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (HDMIRESOLUTION == 4))  ) ) 
                                { 
                                __context__.SourceCodeLine = 502;
                                VIDEOINFO [ 2 ]  .UpdateValue ( "3840x2160p24Hz"  ) ; 
                                } 
                            
                            else 
                                {
                                __context__.SourceCodeLine = 503;
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (HDMIRESOLUTION == 5))  ) ) 
                                    { 
                                    __context__.SourceCodeLine = 506;
                                    VIDEOINFO [ 2 ]  .UpdateValue ( "3840x2160p25Hz"  ) ; 
                                    } 
                                
                                else 
                                    {
                                    __context__.SourceCodeLine = 507;
                                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (HDMIRESOLUTION == 6))  ) ) 
                                        { 
                                        __context__.SourceCodeLine = 510;
                                        VIDEOINFO [ 2 ]  .UpdateValue ( "3840x2160p30Hz"  ) ; 
                                        } 
                                    
                                    else 
                                        {
                                        __context__.SourceCodeLine = 511;
                                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (HDMIRESOLUTION == 7))  ) ) 
                                            { 
                                            __context__.SourceCodeLine = 514;
                                            VIDEOINFO [ 2 ]  .UpdateValue ( "3840x2160p50Hz"  ) ; 
                                            } 
                                        
                                        else 
                                            {
                                            __context__.SourceCodeLine = 515;
                                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (HDMIRESOLUTION == 8))  ) ) 
                                                { 
                                                __context__.SourceCodeLine = 518;
                                                VIDEOINFO [ 2 ]  .UpdateValue ( "3840x2160p60Hz"  ) ; 
                                                } 
                                            
                                            else 
                                                { 
                                                __context__.SourceCodeLine = 522;
                                                VIDEOINFO [ 2 ]  .UpdateValue ( "Unknown"  ) ; 
                                                } 
                                            
                                            }
                                        
                                        }
                                    
                                    }
                                
                                }
                            
                            }
                        
                        }
                    
                    }
                
                }
            
            } 
        
        __context__.SourceCodeLine = 528;
        // The selected source is stored as text; STATUSPARSERHTTP converts it with Atoi before
        // comparing.
        SELECTEDSOURCEIDPOS = (ushort) ( Functions.Find( VIDEOTOKEN[ 3 ] , JSONDATA ) ) ; 
        __context__.SourceCodeLine = 529;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SELECTEDSOURCEIDPOS > 0))  ) ) 
            { 
            __context__.SourceCodeLine = 531;
            VIDEOINFO [ 3 ]  .UpdateValue ( GETJSONVALUE( __context__ , JSONDATA ,  "selectedSourceId",(ushort)( SELECTEDSOURCEIDPOS ) )  ) ; 
            } 
        
        __context__.SourceCodeLine = 534;
        // USB fields are read from the usb key onward, so a width appearing earlier in the body,
        // in another section, is not picked up.
        USBPOS = (ushort) ( Functions.Find( VIDEOTOKEN[ 4 ] , JSONDATA ) ) ; 
        __context__.SourceCodeLine = 535;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (USBPOS > 0))  ) ) 
            { 
            __context__.SourceCodeLine = 537;
            WIDTH  .UpdateValue ( GETJSONVALUE( __context__ , JSONDATA ,  "width",(ushort)( USBPOS ) )  ) ; 
            __context__.SourceCodeLine = 538;
            HEIGHT  .UpdateValue ( GETJSONVALUE( __context__ , JSONDATA ,  "height",(ushort)( USBPOS ) )  ) ; 
            __context__.SourceCodeLine = 539;
            FRAMERATE  .UpdateValue ( GETJSONVALUE( __context__ , JSONDATA ,  "framerate",(ushort)( USBPOS ) )  ) ; 
            __context__.SourceCodeLine = 540;
            FORMAT  .UpdateValue ( GETJSONVALUE( __context__ , JSONDATA ,  "format",(ushort)( USBPOS ) )  ) ; 
            __context__.SourceCodeLine = 542;
            // The USB text is built only when all four fields were found. Otherwise VIDEOINFO[4]
            // keeps the empty value from the clear.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue  ( ( Functions.BoolToInt ( WIDTH != "" ))  ) &&Functions.TestForTrue  ( ( Functions.BoolToInt ( HEIGHT != "" ))  ) ))  ) &&Functions.TestForTrue  ( ( Functions.BoolToInt ( FRAMERATE != "" ))  ) ))  ) &&Functions.TestForTrue  ( ( Functions.BoolToInt ( FORMAT != "" ))  ) ))  ) ) 
                {
                __context__.SourceCodeLine = 544;
                // Example: width 1920, height 1080 and framerate 30 give 1920x1080p30, followed by
                // a space and the format text.
                VIDEOINFO [ 4 ]  .UpdateValue ( WIDTH + "x" + HEIGHT + "p" + FRAMERATE + " " + FORMAT  ) ; 
                }
            
            } 
        
        __context__.SourceCodeLine = 552;
        // Always returns 1; STATUSPARSERHTTP ignores the result.
        return (ushort)( 1) ; 
        
        
    }
    
    /// <summary>
    /// Handles one HTTPS response callback: CODE is the HTTP status, CMD this callback's body text
    /// and CMDLEN the reported content length. Pieces accumulate in RESPONSE_CONTENT until their
    /// total length equals CMDLEN; only then is the response read. A 200 marks the device connected
    /// and then logs success or failure, or publishes a pending status. A 400 frees the link; 401
    /// and any other code also discard the queue. Then, if ready, the next queued command or the
    /// poll delay follows.
    /// </summary>
    private void STATUSPARSERHTTP ( SplusExecutionContext __context__, ushort CODE, CrestronString CMD, ushort CMDLEN )
    {
        CrestronString S;
        // Working copy of the complete body, up to 4096 characters like RESPONSE_CONTENT.
        S  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 4096, this );
        
        
        __context__.SourceCodeLine = 562;
        // A piece shorter than CMDLEN is appended, and a piece at least CMDLEN long replaces the
        // buffer. Example: CMDLEN 3000 with pieces of 1800 and 1200 characters gives 1800, then
        // 3000, and the response is handled on the second call.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Length( CMD ) < CMDLEN))  ) ) 
            { 
            __context__.SourceCodeLine = 564;
            RESPONSE_CONTENT  .UpdateValue ( RESPONSE_CONTENT + CMD  ) ; 
            } 
        
        else 
            { 
            __context__.SourceCodeLine = 568;
            RESPONSE_CONTENT  .UpdateValue ( CMD  ) ; 
            } 
        
        __context__.SourceCodeLine = 571;
        // Nothing below runs until the accumulated length equals CMDLEN exactly; partial bodies
        // wait for the next callback.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Length( RESPONSE_CONTENT ) == CMDLEN))  ) ) 
            { 
            __context__.SourceCodeLine = 574;
            S  .UpdateValue ( RESPONSE_CONTENT  ) ; 
            __context__.SourceCodeLine = 575;
            // The buffer is emptied before parsing, so the next response starts from nothing.
            RESPONSE_CONTENT  .UpdateValue ( ""  ) ; 
            __context__.SourceCodeLine = 579;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (CODE == 200))  ) ) 
                { 
                __context__.SourceCodeLine = 582;
                // Any 200 reply marks the device reachable, whatever the body says.
                DEVICECONNECTEDFB.Value = (ushort) ( 1 ) ; 
                __context__.SourceCodeLine = 585;
                // A body containing success frees the link. The failed test below is a separate
                // if, so a success body without failed also reaches its else branch. That branch
                // parses the body when a status request is pending and sets IREADY again
                // otherwise.
                if ( Functions.TestForTrue  ( ( Functions.Find( "success" , S ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 587;
                    if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  )  ) 
                        {
                        __context__.SourceCodeLine = 587;
                        Trace( "Command {0} Success", MCOMMAND ) ; 
                        }
                    
                    __context__.SourceCodeLine = 588;
                    IREADY = (ushort) ( 1 ) ; 
                    } 
                
                __context__.SourceCodeLine = 590;
                if ( Functions.TestForTrue  ( ( Functions.Find( "failed" , S ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 592;
                    if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  )  ) 
                        {
                        __context__.SourceCodeLine = 592;
                        Trace( "Command {0} Error", MCOMMAND ) ; 
                        }
                    
                    __context__.SourceCodeLine = 593;
                    IREADY = (ushort) ( 1 ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 595;
                    // A status reply is parsed into the info arrays. Each value is published to
                    // its output only if it differs from the stored copy, so unchanged fields do
                    // not retrigger outputs.
                    if ( Functions.TestForTrue  ( ( ISTATUSREQUEST)  ) ) 
                        { 
                        __context__.SourceCodeLine = 597;
                        JSONPARSE (  __context__ , S ) ; 
                        __context__.SourceCodeLine = 600;
                        // Firmware text is GENERALINFO 1, 2 and 13 joined with dots: major 1,
                        // minor 4 and build 27 give 1.4.27.
                        SFIRMVERSION  .UpdateValue ( GENERALINFO [ 1 ] + "." + GENERALINFO [ 2 ] + "." + GENERALINFO [ 13 ]  ) ; 
                        __context__.SourceCodeLine = 601;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SFIRMMEM != SFIRMVERSION))  ) ) 
                            { 
                            __context__.SourceCodeLine = 603;
                            SFIRMMEM  .UpdateValue ( SFIRMVERSION  ) ; 
                            __context__.SourceCodeLine = 604;
                            FIRMWAREVERSION  .UpdateValue ( SFIRMVERSION  ) ; 
                            } 
                        
                        __context__.SourceCodeLine = 608;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SMAC != GENERALINFO [ 5 ]))  ) ) 
                            { 
                            __context__.SourceCodeLine = 610;
                            SMAC  .UpdateValue ( GENERALINFO [ 5 ]  ) ; 
                            __context__.SourceCodeLine = 611;
                            MACADDRESS  .UpdateValue ( SMAC  ) ; 
                            } 
                        
                        __context__.SourceCodeLine = 613;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SIP != GENERALINFO [ 8 ]))  ) ) 
                            { 
                            __context__.SourceCodeLine = 615;
                            SIP  .UpdateValue ( GENERALINFO [ 8 ]  ) ; 
                            __context__.SourceCodeLine = 616;
                            IPADDRESS  .UpdateValue ( SIP  ) ; 
                            } 
                        
                        __context__.SourceCodeLine = 618;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SSUBNETMEM != GENERALINFO [ 9 ]))  ) ) 
                            { 
                            __context__.SourceCodeLine = 620;
                            SSUBNETMEM  .UpdateValue ( GENERALINFO [ 9 ]  ) ; 
                            __context__.SourceCodeLine = 621;
                            IPSUBNETMASK  .UpdateValue ( SSUBNETMEM  ) ; 
                            } 
                        
                        __context__.SourceCodeLine = 623;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SGATEWAYMEM != GENERALINFO [ 10 ]))  ) ) 
                            { 
                            __context__.SourceCodeLine = 625;
                            SGATEWAYMEM  .UpdateValue ( GENERALINFO [ 10 ]  ) ; 
                            __context__.SourceCodeLine = 626;
                            IPGATEWAY  .UpdateValue ( SGATEWAYMEM  ) ; 
                            } 
                        
                        __context__.SourceCodeLine = 628;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SFRIENDLYNAMEMEM != GENERALINFO [ 12 ]))  ) ) 
                            { 
                            __context__.SourceCodeLine = 630;
                            SFRIENDLYNAMEMEM  .UpdateValue ( GENERALINFO [ 12 ]  ) ; 
                            __context__.SourceCodeLine = 631;
                            FRIENDLYNAME  .UpdateValue ( SFRIENDLYNAMEMEM  ) ; 
                            } 
                        
                        __context__.SourceCodeLine = 633;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SSERIALNUMBERMEM != GENERALINFO [ 6 ]))  ) ) 
                            { 
                            __context__.SourceCodeLine = 635;
                            SSERIALNUMBERMEM  .UpdateValue ( GENERALINFO [ 6 ]  ) ; 
                            __context__.SourceCodeLine = 636;
                            SERIALNUMBERFB  .UpdateValue ( SSERIALNUMBERMEM  ) ; 
                            } 
                        
                        __context__.SourceCodeLine = 639;
                        // Configuration flags 1 to 5 drive the digital outputs through Atoi on
                        // every status, without a change check.
                        ALLOWSTANDBYMODEFB.Value = (ushort) ( Functions.Atoi( CONFIGURATIONINFO[ 1 ] ) ) ; 
                        __context__.SourceCodeLine = 640;
                        ENABLEAECINTERFACEFB.Value = (ushort) ( Functions.Atoi( CONFIGURATIONINFO[ 2 ] ) ) ; 
                        __context__.SourceCodeLine = 641;
                        ENABLECDCNCMFB.Value = (ushort) ( Functions.Atoi( CONFIGURATIONINFO[ 3 ] ) ) ; 
                        __context__.SourceCodeLine = 642;
                        ENABLEUACINFB.Value = (ushort) ( Functions.Atoi( CONFIGURATIONINFO[ 4 ] ) ) ; 
                        __context__.SourceCodeLine = 643;
                        ENABLEUACOUTFB.Value = (ushort) ( Functions.Atoi( CONFIGURATIONINFO[ 5 ] ) ) ; 
                        __context__.SourceCodeLine = 645;
                        // Temperature and selected source are compared as numbers after Atoi, and
                        // the stored copy is updated before the output is written.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (ITEMPERATUREMEM != Functions.Atoi( GENERALINFO[ 11 ] )))  ) ) 
                            { 
                            __context__.SourceCodeLine = 647;
                            ITEMPERATUREMEM = (ushort) ( Functions.Atoi( GENERALINFO[ 11 ] ) ) ; 
                            __context__.SourceCodeLine = 648;
                            DEVICETEMPERATUREFB.Value = (ushort) ( ITEMPERATUREMEM ) ; 
                            } 
                        
                        __context__.SourceCodeLine = 650;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SAUDIOSWITCHMODEMEM != CONFIGURATIONINFO [ 10 ]))  ) ) 
                            { 
                            __context__.SourceCodeLine = 652;
                            SAUDIOSWITCHMODEMEM  .UpdateValue ( CONFIGURATIONINFO [ 10 ]  ) ; 
                            __context__.SourceCodeLine = 653;
                            AUDIOMODEFB  .UpdateValue ( SAUDIOSWITCHMODEMEM  ) ; 
                            } 
                        
                        __context__.SourceCodeLine = 655;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (ISELECTEDSOURCEIDMEM != Functions.Atoi( VIDEOINFO[ 3 ] )))  ) ) 
                            { 
                            __context__.SourceCodeLine = 657;
                            ISELECTEDSOURCEIDMEM = (ushort) ( Functions.Atoi( VIDEOINFO[ 3 ] ) ) ; 
                            __context__.SourceCodeLine = 658;
                            CAMERASELECTFB.Value = (ushort) ( ISELECTEDSOURCEIDMEM ) ; 
                            } 
                        
                        __context__.SourceCodeLine = 660;
                        // HDMI and USB texts come from VIDEOINFO 2 and 4. A section absent from
                        // this body publishes an empty string once, if a value had been published
                        // before.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SUSBRESOLUTIONMEM != VIDEOINFO [ 4 ]))  ) ) 
                            { 
                            __context__.SourceCodeLine = 662;
                            SUSBRESOLUTIONMEM  .UpdateValue ( VIDEOINFO [ 4 ]  ) ; 
                            __context__.SourceCodeLine = 663;
                            USBRESOLUTIONFB  .UpdateValue ( SUSBRESOLUTIONMEM  ) ; 
                            } 
                        
                        __context__.SourceCodeLine = 665;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SHDMIRESOLUTIONMEM != VIDEOINFO [ 2 ]))  ) ) 
                            { 
                            __context__.SourceCodeLine = 667;
                            SHDMIRESOLUTIONMEM  .UpdateValue ( VIDEOINFO [ 2 ]  ) ; 
                            __context__.SourceCodeLine = 668;
                            HDMIOUTRESOLUTIONFB  .UpdateValue ( SHDMIRESOLUTIONMEM  ) ; 
                            } 
                        
                        __context__.SourceCodeLine = 670;
                        ushort __FN_FOREND_VAL__5 = (ushort) ( 10 ); 
                        ushort __FN_FORSTEP_VAL__5 = (ushort)1; 
                        // CONFIGUREDCAMERAIDFB 1 to 10 mirror CAMERAID 1 to 10, so an id not found
                        // in this body turns its output off.
                        for ( I  = (ushort) ( 1 ); (int) __FN_FORSTEP_VAL__5 < 0 ? I  >= __FN_FOREND_VAL__5 : I  <= __FN_FOREND_VAL__5; I  += (ushort) __FN_FORSTEP_VAL__5) 
                            { 
                            __context__.SourceCodeLine = 672;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (CAMERAID[ I ] == 1))  ) ) 
                                { 
                                __context__.SourceCodeLine = 674;
                                CONFIGUREDCAMERAIDFB [ I ] . Value = (ushort) ( 1 ) ; 
                                } 
                            
                            else 
                                { 
                                __context__.SourceCodeLine = 678;
                                CONFIGUREDCAMERAIDFB [ I ] . Value = (ushort) ( 0 ) ; 
                                } 
                            
                            } 
                        
                        __context__.SourceCodeLine = 689;
                        // Status is done: the flag is cleared and the link freed, so the queue
                        // check below can send the next command.
                        ISTATUSREQUEST = (ushort) ( 0 ) ; 
                        __context__.SourceCodeLine = 690;
                        IREADY = (ushort) ( 1 ) ; 
                        __context__.SourceCodeLine = 691;
                        if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  )  ) 
                            {
                            __context__.SourceCodeLine = 691;
                            Trace( "Status completed") ; 
                            }
                        
                        } 
                    
                    else 
                        { 
                        __context__.SourceCodeLine = 693;
                        // A 200 reply to a non-status command without failed in it just frees the
                        // link.
                        IREADY = (ushort) ( 1 ) ; 
                        } 
                    
                    } 
                
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 695;
                // 400 frees the link but keeps the queue, so the next queued command still goes
                // out.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (CODE == 400))  ) ) 
                    { 
                    __context__.SourceCodeLine = 697;
                    if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  )  ) 
                        {
                        __context__.SourceCodeLine = 697;
                        Trace( "400 Error : {0}", S ) ; 
                        }
                    
                    __context__.SourceCodeLine = 698;
                    IREADY = (ushort) ( 1 ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 700;
                    // 401 empties the queue by setting INEXTSTORE to INEXTSEND, frees the link and
                    // marks the device disconnected.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (CODE == 401))  ) ) 
                        { 
                        __context__.SourceCodeLine = 703;
                        if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  )  ) 
                            {
                            __context__.SourceCodeLine = 703;
                            Trace( "401 Authentification Error, verify API Token") ; 
                            }
                        
                        __context__.SourceCodeLine = 704;
                        INEXTSTORE = (ushort) ( INEXTSEND ) ; 
                        __context__.SourceCodeLine = 705;
                        IREADY = (ushort) ( 1 ) ; 
                        __context__.SourceCodeLine = 706;
                        DEVICECONNECTEDFB.Value = (ushort) ( 0 ) ; 
                        } 
                    
                    else 
                        { 
                        // Any other code empties the queue and frees the link, but leaves
                        // DEVICECONNECTEDFB as it was.
                        __context__.SourceCodeLine = 711;
                        if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  )  ) 
                            {
                            __context__.SourceCodeLine = 711;
                            Trace( "Bad Command, {0}", S ) ; 
                            }
                        
                        __context__.SourceCodeLine = 712;
                        INEXTSTORE = (ushort) ( INEXTSEND ) ; 
                        __context__.SourceCodeLine = 713;
                        IREADY = (ushort) ( 1 ) ; 
                        } 
                    
                    } 
                
                } 
            
            __context__.SourceCodeLine = 717;
            // This continues only when the link is free. The oldest queued command goes out
            // through SENDSTORECOMMAND; with the queue empty, POLLDELAY starts instead.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (IREADY == 1))  ) ) 
                { 
                __context__.SourceCodeLine = 719;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( INEXTSTORE != INEXTSEND ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 721;
                    SENDSTORECOMMAND (  __context__ , SQUEUE [ INEXTSEND ] ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 725;
                    FPOLLTIMEOUT (  __context__  ) ; 
                    } 
                
                } 
            
            } 
        
        
    }
    
    /// <summary>
    /// Interprets one serial line. NACK and ACK lines end an exchange. ACK also completes a pending
    /// status report and, after REBOOT or RSTR, schedules a fresh status request. While the command
    /// in flight contains STATUS, other lines are read as KEY=value fields and stored or published
    /// one by one. When the exchange has ended, the next queued command or the poll delay follows,
    /// the same hand-off STATUSPARSERHTTP makes.
    /// </summary>
    private void STATUSPARSER ( SplusExecutionContext __context__, CrestronString S )
    {
        ushort SOURCEID = 0;
        
        
        __context__.SourceCodeLine = 739;
        // NACK is tested first because the text ACK also occurs inside NACK. A NACK line stops the
        // timeout and frees the link without changing DEVICECONNECTEDFB.
        if ( Functions.TestForTrue  ( ( Functions.Find( "NACK" , S ))  ) ) 
            { 
            __context__.SourceCodeLine = 741;
            // Cancelled by name, matching the label FTIMEOUT used when creating the wait.
            CancelWait (  "WTIMEOUT") ; 
            __context__.SourceCodeLine = 742;
            if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  )  ) 
                {
                __context__.SourceCodeLine = 742;
                Trace( "Invalid selection or Command Error, plese check command") ; 
                }
            
            __context__.SourceCodeLine = 743;
            IREADY = (ushort) ( 1 ) ; 
            } 
        
        else 
            { 
            __context__.SourceCodeLine = 745;
            // ACK must start the line; an ACK later in the line does not count as an
            // acknowledgement here.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( "ACK" , S) == 1))  ) ) 
                { 
                __context__.SourceCodeLine = 747;
                CancelWait (  "WTIMEOUT") ; 
                __context__.SourceCodeLine = 748;
                // On the serial path, only an ACK line marks the device connected.
                DEVICECONNECTEDFB.Value = (ushort) ( 1 ) ; 
                __context__.SourceCodeLine = 749;
                // An ACK after a status request marks the end of the report. The firmware parts
                // collected from earlier lines are joined, and the camera flags are published and
                // then cleared for the next report.
                if ( Functions.TestForTrue  ( ( ISTATUSREQUEST)  ) ) 
                    { 
                    __context__.SourceCodeLine = 752;
                    // Parts 1, 4 and 27 give 1.4.27. SMAJOR, SMINOR and SBUILD hold 2, 2 and 3
                    // characters.
                    SFIRMVERSION  .UpdateValue ( SMAJOR + "." + SMINOR + "." + SBUILD  ) ; 
                    __context__.SourceCodeLine = 753;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SFIRMMEM != SFIRMVERSION))  ) ) 
                        { 
                        __context__.SourceCodeLine = 755;
                        SFIRMMEM  .UpdateValue ( SFIRMVERSION  ) ; 
                        __context__.SourceCodeLine = 756;
                        FIRMWAREVERSION  .UpdateValue ( SFIRMVERSION  ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 758;
                    ushort __FN_FOREND_VAL__6 = (ushort) ( 10 ); 
                    ushort __FN_FORSTEP_VAL__6 = (ushort)1; 
                    for ( I  = (ushort) ( 1 ); (int) __FN_FORSTEP_VAL__6 < 0 ? I  >= __FN_FOREND_VAL__6 : I  <= __FN_FOREND_VAL__6; I  += (ushort) __FN_FORSTEP_VAL__6) 
                        { 
                        __context__.SourceCodeLine = 760;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (CAMERAID[ I ] == 1))  ) ) 
                            { 
                            __context__.SourceCodeLine = 762;
                            CONFIGUREDCAMERAIDFB [ I ] . Value = (ushort) ( 1 ) ; 
                            } 
                        
                        else 
                            { 
                            __context__.SourceCodeLine = 766;
                            CONFIGUREDCAMERAIDFB [ I ] . Value = (ushort) ( 0 ) ; 
                            } 
                        
                        } 
                    
                    __context__.SourceCodeLine = 769;
                    // The HTTPS path clears CAMERAID at the start of JSONPARSE; this path clears
                    // it after publishing, so index lines of the next report start from a clean
                    // array.
                    Functions.SetArray ( ref CAMERAID , (ushort)( 0 )) ; 
                    __context__.SourceCodeLine = 771;
                    ISTATUSREQUEST = (ushort) ( 0 ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 775;
                    // After an acknowledged REBOOT, a wait starts whose callback sends STATUS,
                    // refreshing all feedback after the wait.
                    if ( Functions.TestForTrue  ( ( Functions.Find( "REBOOT" , MCOMMAND ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 777;
                        if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  )  ) 
                            {
                            __context__.SourceCodeLine = 777;
                            Trace( "Please Wait unit is rebooting") ; 
                            }
                        
                        __context__.SourceCodeLine = 778;
                        CreateWait ( "__SPLS_TMPVAR__WAITLABEL_0__" , 400 , __SPLS_TMPVAR__WAITLABEL_0___Callback ) ;
                        } 
                    
                    else 
                        { 
                        __context__.SourceCodeLine = 784;
                        // RSTR, sent by the factory reset handler, gets the same delayed status
                        // request through its own wait.
                        if ( Functions.TestForTrue  ( ( Functions.Find( "RSTR" , MCOMMAND ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 786;
                            if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  )  ) 
                                {
                                __context__.SourceCodeLine = 786;
                                Trace( "Factory Reset please wait") ; 
                                }
                            
                            __context__.SourceCodeLine = 788;
                            CreateWait ( "__SPLS_TMPVAR__WAITLABEL_1__" , 400 , __SPLS_TMPVAR__WAITLABEL_1___Callback ) ;
                            } 
                        
                        }
                    
                    } 
                
                __context__.SourceCodeLine = 794;
                // Every ACK frees the link, whether or not it closed a status report.
                IREADY = (ushort) ( 1 ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 798;
                // Lines that are neither ACK nor NACK are read only while the command in flight
                // contains STATUS. Otherwise they are ignored, and IREADY stays 0 until an ACK, a
                // NACK or the timeout.
                if ( Functions.TestForTrue  ( ( Functions.Find( "STATUS" , MCOMMAND ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 800;
                    // The value starts after the first = and its length is the line length minus
                    // that start, which drops one trailing character, the line feed Gather leaves
                    // on the line. For MAJOR=2 and a line feed, = is at 6, START 7, and length 8
                    // minus 7 gives the text 2.
                    START = (ushort) ( (Functions.Find( "=" , S ) + 1) ) ; 
                    __context__.SourceCodeLine = 801;
                    LENGTHVALUE = (ushort) ( (Functions.Length( S ) - START) ) ; 
                    __context__.SourceCodeLine = 805;
                    // MAJOR, MINOR, BUILD and IP= must start the line, while the other keys may
                    // appear anywhere in it. Several tests can match the same line, and each match
                    // uses the same START and LENGTHVALUE.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( "MAJOR", S) == 1))  ) ) 
                        {
                        __context__.SourceCodeLine = 806;
                        SMAJOR  .UpdateValue ( Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) )  ) ; 
                        }
                    
                    __context__.SourceCodeLine = 807;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( "MINOR", S) == 1))  ) ) 
                        {
                        __context__.SourceCodeLine = 808;
                        SMINOR  .UpdateValue ( Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) )  ) ; 
                        }
                    
                    __context__.SourceCodeLine = 809;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( "BUILD", S) == 1))  ) ) 
                        {
                        __context__.SourceCodeLine = 810;
                        SBUILD  .UpdateValue ( Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) )  ) ; 
                        }
                    
                    __context__.SourceCodeLine = 811;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "MAC" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 813;
                        // Each string field is published only when it differs from its stored
                        // copy.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SMAC != Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) )))  ) ) 
                            { 
                            __context__.SourceCodeLine = 815;
                            SMAC  .UpdateValue ( Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) )  ) ; 
                            __context__.SourceCodeLine = 816;
                            MACADDRESS  .UpdateValue ( SMAC  ) ; 
                            } 
                        
                        } 
                    
                    __context__.SourceCodeLine = 819;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "SERIALNUMBER" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 821;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SSERIALNUMBERMEM != Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) )))  ) ) 
                            { 
                            __context__.SourceCodeLine = 823;
                            SSERIALNUMBERMEM  .UpdateValue ( Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) )  ) ; 
                            __context__.SourceCodeLine = 824;
                            SERIALNUMBERFB  .UpdateValue ( SSERIALNUMBERMEM  ) ; 
                            } 
                        
                        } 
                    
                    __context__.SourceCodeLine = 827;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( "IP=" , S ) == 1))  ) ) 
                        { 
                        __context__.SourceCodeLine = 829;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SIP != Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) )))  ) ) 
                            { 
                            __context__.SourceCodeLine = 831;
                            SIP  .UpdateValue ( Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) )  ) ; 
                            __context__.SourceCodeLine = 832;
                            IPADDRESS  .UpdateValue ( SIP  ) ; 
                            } 
                        
                        } 
                    
                    __context__.SourceCodeLine = 835;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "NETMASK" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 837;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SSUBNETMEM != Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) )))  ) ) 
                            { 
                            __context__.SourceCodeLine = 839;
                            SSUBNETMEM  .UpdateValue ( Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) )  ) ; 
                            __context__.SourceCodeLine = 840;
                            IPSUBNETMASK  .UpdateValue ( SSUBNETMEM  ) ; 
                            } 
                        
                        } 
                    
                    __context__.SourceCodeLine = 843;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "GATEWAY" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 845;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SGATEWAYMEM != Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) )))  ) ) 
                            { 
                            __context__.SourceCodeLine = 847;
                            SGATEWAYMEM  .UpdateValue ( Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) )  ) ; 
                            __context__.SourceCodeLine = 848;
                            IPGATEWAY  .UpdateValue ( SGATEWAYMEM  ) ; 
                            } 
                        
                        } 
                    
                    __context__.SourceCodeLine = 851;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "FRIENDLYNAME" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 853;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SFRIENDLYNAMEMEM != Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) )))  ) ) 
                            { 
                            __context__.SourceCodeLine = 855;
                            SFRIENDLYNAMEMEM  .UpdateValue ( Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) )  ) ; 
                            __context__.SourceCodeLine = 856;
                            FRIENDLYNAME  .UpdateValue ( SFRIENDLYNAMEMEM  ) ; 
                            } 
                        
                        } 
                    
                    __context__.SourceCodeLine = 859;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "TEMPERATURE" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 861;
                        // Temperature is compared as a number after Atoi, and the stored copy is
                        // updated before the output.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (ITEMPERATUREMEM != Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) ) )))  ) ) 
                            { 
                            __context__.SourceCodeLine = 863;
                            ITEMPERATUREMEM = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) ) ) ) ; 
                            __context__.SourceCodeLine = 864;
                            DEVICETEMPERATUREFB.Value = (ushort) ( ITEMPERATUREMEM ) ; 
                            } 
                        
                        } 
                    
                    __context__.SourceCodeLine = 867;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "ALLOWSTANDBYMODE" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 869;
                        // The five configuration flags are written on every matching line, with no
                        // change check.
                        ALLOWSTANDBYMODEFB.Value = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) ) ) ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 871;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "ENABLEAECINTERFACE" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 873;
                        ENABLEAECINTERFACEFB.Value = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) ) ) ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 875;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "ENABLECDCNCM" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 877;
                        ENABLECDCNCMFB.Value = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) ) ) ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 879;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "ENABLEUACIN" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 881;
                        ENABLEUACINFB.Value = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) ) ) ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 883;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "ENABLEUACOUT" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 885;
                        ENABLEUACOUTFB.Value = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) ) ) ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 887;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "SELECTEDSOURCEID" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 889;
                        // The selected source is compared as a number, so text that converts to
                        // the same value does not rewrite CAMERASELECTFB.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (ISELECTEDSOURCEIDMEM != Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) ) )))  ) ) 
                            { 
                            __context__.SourceCodeLine = 891;
                            ISELECTEDSOURCEIDMEM = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) ) ) ) ; 
                            __context__.SourceCodeLine = 892;
                            CAMERASELECTFB.Value = (ushort) ( ISELECTEDSOURCEIDMEM ) ; 
                            } 
                        
                        } 
                    
                    __context__.SourceCodeLine = 895;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "USBOUTPUT" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 897;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SUSBRESOLUTIONMEM != Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) )))  ) ) 
                            { 
                            __context__.SourceCodeLine = 899;
                            SUSBRESOLUTIONMEM  .UpdateValue ( Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) )  ) ; 
                            __context__.SourceCodeLine = 900;
                            USBRESOLUTIONFB  .UpdateValue ( SUSBRESOLUTIONMEM  ) ; 
                            } 
                        
                        } 
                    
                    __context__.SourceCodeLine = 903;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "HDMIOUTPUT" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 905;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SHDMIRESOLUTIONMEM != Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) )))  ) ) 
                            { 
                            __context__.SourceCodeLine = 907;
                            SHDMIRESOLUTIONMEM  .UpdateValue ( Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) )  ) ; 
                            __context__.SourceCodeLine = 908;
                            HDMIOUTRESOLUTIONFB  .UpdateValue ( SHDMIRESOLUTIONMEM  ) ; 
                            } 
                        
                        } 
                    
                    __context__.SourceCodeLine = 911;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "AUDIOSWITCHMODE" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 913;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SAUDIOSWITCHMODEMEM != Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) )))  ) ) 
                            { 
                            __context__.SourceCodeLine = 915;
                            SAUDIOSWITCHMODEMEM  .UpdateValue ( Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) )  ) ; 
                            __context__.SourceCodeLine = 916;
                            AUDIOMODEFB  .UpdateValue ( SAUDIOSWITCHMODEMEM  ) ; 
                            } 
                        
                        } 
                    
                    __context__.SourceCodeLine = 919;
                    // An index line carries a camera id that ends at a comma. For index=3 and a
                    // comma, the comma at 8 minus START 7 gives length 1, so the id is 3 and
                    // CAMERAID[3] is set. The flags are published on the closing ACK.
                    if ( Functions.TestForTrue  ( ( Functions.Find( "index" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 921;
                        LENGTHVALUE = (ushort) ( (Functions.Find( "," , S , START ) - START) ) ; 
                        __context__.SourceCodeLine = 922;
                        SOURCEID = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( LENGTHVALUE ) ) ) ) ; 
                        __context__.SourceCodeLine = 923;
                        CAMERAID [ SOURCEID ] = (ushort) ( 1 ) ; 
                        } 
                    
                    } 
                
                } 
            
            } 
        
        __context__.SourceCodeLine = 929;
        // Same hand-off as in STATUSPARSERHTTP: once the link is free, the next queued command
        // goes out or POLLDELAY starts.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (IREADY == 1))  ) ) 
            { 
            __context__.SourceCodeLine = 931;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( INEXTSTORE != INEXTSEND ))  ) ) 
                { 
                __context__.SourceCodeLine = 933;
                SENDSTORECOMMAND (  __context__ , SQUEUE [ INEXTSEND ] ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 937;
                FPOLLTIMEOUT (  __context__  ) ; 
                } 
            
            } 
        
        
    }
    
    /// <summary>
    /// Runs after the wait started by an acknowledged REBOOT and requests a full serial status
    /// through the queue.
    /// </summary>
    public void __SPLS_TMPVAR__WAITLABEL_0___CallbackFn(object stateInfo)
    {
        Wait __LocalWait__ = (Wait)stateInfo;
        SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
        __LocalWait__.RemoveFromList();
        
            try
            {
                __context__.SourceCodeLine = 780;
                SENDSTORECOMMAND (  __context__ , ( CrestronString )"STATUS\r\n" ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(); }
            
        }
        
    /// <summary>
    /// Runs after the wait started by an acknowledged RSTR and requests a full serial status
    /// through the queue.
    /// </summary>
    public void __SPLS_TMPVAR__WAITLABEL_1___CallbackFn(object stateInfo)
    {
        Wait __LocalWait__ = (Wait)stateInfo;
        SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
        __LocalWait__.RemoveFromList();
        
            try
            {
                __context__.SourceCodeLine = 790;
                SENDSTORECOMMAND (  __context__ , ( CrestronString )"STATUS\r\n" ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(); }
            
        }
        
    /// <summary>
    /// Handles new data on RXIN__DOLLAR__. Each pass takes text up to and including the next line
    /// feed and gives it to STATUSPARSER. This repeats while text remains, so several lines
    /// arriving together are each parsed in order.
    /// </summary>
    object RXIN__DOLLAR___OnChange_0 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
            __context__.SourceCodeLine = 949;
            while ( Functions.TestForTrue  ( ( Functions.BoolToInt ((Functions.Length( RXIN__DOLLAR__ ) > 0))  ) ) ) 
                { 
                __context__.SourceCodeLine = 951;
                SLINES  .UpdateValue ( Functions.Gather( "\n" , RXIN__DOLLAR__ )  ) ; 
                __context__.SourceCodeLine = 952;
                if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  )  ) 
                    {
                    __context__.SourceCodeLine = 952;
                    Trace( "Serial Received= {0}", SLINES ) ; 
                    }
                
                __context__.SourceCodeLine = 953;
                STATUSPARSER (  __context__ , SLINES ) ; 
                __context__.SourceCodeLine = 949;
                } 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
    /// <summary>
    /// A POLLINGENABLE push polls only when READYTOPOLL is 1, so pushes during an exchange or
    /// within the POLLDELAY period are ignored rather than queued.
    /// </summary>
    object POLLINGENABLE_OnPush_1 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
            __context__.SourceCodeLine = 961;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (READYTOPOLL == 1))  ) ) 
                { 
                __context__.SourceCodeLine = 963;
                POLLING (  __context__  ) ; 
                } 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
    /// <summary>
    /// REBOOT sends reboot over REST, or REBOOT with CR LF over serial. The serial ACK later
    /// triggers the delayed status request.
    /// </summary>
    object REBOOT_OnPush_2 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
            __context__.SourceCodeLine = 968;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
                { 
                __context__.SourceCodeLine = 970;
                SENDSTORECOMMAND (  __context__ , ( CrestronString )"reboot" ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 974;
                SENDSTORECOMMAND (  __context__ , ( CrestronString )"REBOOT\r\n" ) ; 
                } 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
    /// <summary>
    /// Factory reset uses rstr over REST and RSTR 0 with CR LF over serial.
    /// </summary>
    object FACTORYRESET_OnPush_3 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
            __context__.SourceCodeLine = 980;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
                { 
                __context__.SourceCodeLine = 983;
                SENDSTORECOMMAND (  __context__ , ( CrestronString )"rstr" ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 988;
                SENDSTORECOMMAND (  __context__ , ( CrestronString )"RSTR 0\r\n" ) ; 
                } 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
    /// <summary>
    /// Requests the version. Neither spelling contains status, so the reply is not read as a status
    /// report and only ends the exchange.
    /// </summary>
    object GETVERSION_OnPush_4 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
            __context__.SourceCodeLine = 993;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
                { 
                __context__.SourceCodeLine = 995;
                SENDSTORECOMMAND (  __context__ , ( CrestronString )"version" ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 999;
                SENDSTORECOMMAND (  __context__ , ( CrestronString )"VERSION\r\n" ) ; 
                } 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
    /// <summary>
    /// Requests a status report on demand, through the same queue as the poll.
    /// </summary>
    object GETSTATUS_OnPush_5 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
            __context__.SourceCodeLine = 1004;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
                { 
                __context__.SourceCodeLine = 1006;
                SENDSTORECOMMAND (  __context__ , ( CrestronString )"status" ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1010;
                SENDSTORECOMMAND (  __context__ , ( CrestronString )"STATUS\r\n" ) ; 
                } 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
    /// <summary>
    /// Sends a camera selection only when the requested value differs from CAMERASELECTFB, so
    /// repeating the current source sends nothing.
    /// </summary>
    object CAMERASELECT_OnChange_6 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
            __context__.SourceCodeLine = 1015;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (CAMERASELECT  .UshortValue != CAMERASELECTFB  .Value))  ) ) 
                { 
                __context__.SourceCodeLine = 1017;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 1019;
                    // For value 2 the REST command is cameraSelect?id=2, and the serial command is
                    // CAMERASELECT 2 with CR LF.
                    MakeString ( STEMPCOMMAND , "cameraSelect?id={0:d}", (short)CAMERASELECT  .UshortValue) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 1023;
                    MakeString ( STEMPCOMMAND , "CAMERASELECT {0:d}\r\n", (short)CAMERASELECT  .UshortValue) ; 
                    } 
                
                __context__.SourceCodeLine = 1025;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND  ) ; 
                } 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
    /// <summary>
    /// Sends the audio mode on every change, with no comparison against AUDIOMODEFB. Value 1
    /// becomes audioSwitchMode?mode=1 over REST, or AUDIOSWITCHMODE 1 with CR LF over serial.
    /// </summary>
    object AUDIOMODE_OnChange_7 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
            __context__.SourceCodeLine = 1030;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
                { 
                __context__.SourceCodeLine = 1032;
                MakeString ( STEMPCOMMAND , "audioSwitchMode?mode={0:d}", (short)AUDIOMODE  .UshortValue) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1036;
                MakeString ( STEMPCOMMAND , "AUDIOSWITCHMODE {0:d}\r\n", (short)AUDIOMODE  .UshortValue) ; 
                } 
            
            __context__.SourceCodeLine = 1038;
            SENDSTORECOMMAND (  __context__ , STEMPCOMMAND  ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
    /// <summary>
    /// Either edge clears DEVICECONNECTEDFB and empties the queue. High makes the module ready to
    /// send and poll and opens the MODULEENABLEDLY gate. Low closes the gate and clears IREADY and
    /// READYTOPOLL, so nothing is sent or polled until the input rises again.
    /// </summary>
    object MODULEENABLE_OnChange_8 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
            __context__.SourceCodeLine = 1043;
            DEVICECONNECTEDFB.Value = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 1045;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (MODULEENABLE  .Value == 1))  ) ) 
                { 
                __context__.SourceCodeLine = 1047;
                IREADY = (ushort) ( 1 ) ; 
                __context__.SourceCodeLine = 1048;
                INEXTSEND = (ushort) ( 1 ) ; 
                __context__.SourceCodeLine = 1049;
                INEXTSTORE = (ushort) ( 1 ) ; 
                __context__.SourceCodeLine = 1050;
                READYTOPOLL = (ushort) ( 1 ) ; 
                __context__.SourceCodeLine = 1051;
                MODULEENABLEDLY = (ushort) ( 1 ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1055;
                IREADY = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 1056;
                INEXTSEND = (ushort) ( 1 ) ; 
                __context__.SourceCodeLine = 1057;
                INEXTSTORE = (ushort) ( 1 ) ; 
                __context__.SourceCodeLine = 1058;
                READYTOPOLL = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 1059;
                MODULEENABLEDLY = (ushort) ( 0 ) ; 
                } 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
    /// <summary>
    /// Delegate target for HTTPSOBJ responses, attached in FunctionMain in REST mode only. It stops
    /// the reply timeout on every callback, then passes the status code, body and content length to
    /// STATUSPARSERHTTP.
    /// </summary>
    public void SIMPLHTTPSCLIENTRESPONSEHANDLER ( ushort STATUSCODE , SimplSharpString RESPONSEURL , SimplSharpString MESSAGEBODY , int CONTENTLENGTH )
    
        {
        try
        {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 1070;
        CancelWait (  "WTIMEOUT") ; 
        __context__.SourceCodeLine = 1071;
        // LowWord keeps the low 16 bits of the content length, so 3000 passes unchanged while
        // 70000 arrives as 4464.
        STATUSPARSERHTTP (  __context__ , (ushort) ( STATUSCODE ), MESSAGEBODY  .ToString() , (ushort) ( Functions.LowWord( (uint)CONTENTLENGTH )) ) ; 
        }
        finally { ObjectFinallyHandler(); }
        
        }
        
    /// <summary>
    /// Start-up: once initialization completes, clears the link state and the queue. In REST mode
    /// it also hooks the HTTPS response delegate and builds the base URL and authorization header.
    /// </summary>
    public override object FunctionMain ( Object __obj__ )
    {
        try
        {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        __context__.SourceCodeLine = 1079;
        // Waits for the module's initialization before touching signals or parameters.
        WaitForInitializationComplete ( ) ; 
        __context__.SourceCodeLine = 1081;
        DEVICECONNECTEDFB.Value = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 1083;
        // The module starts ready with an empty queue. MODULEENABLEDLY is still 0, though, so
        // SENDSTORECOMMAND sends nothing until MODULEENABLE rises.
        IREADY = (ushort) ( 1 ) ; 
        __context__.SourceCodeLine = 1084;
        INEXTSEND = (ushort) ( 1 ) ; 
        __context__.SourceCodeLine = 1085;
        INEXTSTORE = (ushort) ( 1 ) ; 
        __context__.SourceCodeLine = 1087;
        // All queue slots start empty.
        Functions.SetArray ( SQUEUE , "" ) ; 
        __context__.SourceCodeLine = 1089;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
            { 
            __context__.SourceCodeLine = 1091;
            // Only REST mode attaches the response delegate; in serial mode replies arrive only
            // through RXIN__DOLLAR__.
            HTTPSOBJ.SimplHttpsClientResponse = new HttpsUtility.Symbols.SimplHttpsClientResponseDelegate(SIMPLHTTPSCLIENTRESPONSEHANDLER);
            __context__.SourceCodeLine = 1092;
            // The base URL is the https scheme, the IP parameter and /api/v1/. SENDSTORECOMMAND
            // appends each command to it.
            _URL  .UpdateValue ( "https://" + IP  .Value + "/api/v1/"  ) ; 
            __context__.SourceCodeLine = 1093;
            // Header line carrying the API token as a bearer credential, sent with every GET.
            _HEADERS  .UpdateValue ( "Authorization: Bearer " + APITOKEN  .Value  ) ; 
            __context__.SourceCodeLine = 1094;
            // The body accumulator starts empty, so the first response is not appended to earlier
            // text.
            RESPONSE_CONTENT  .UpdateValue ( ""  ) ; 
            } 
        
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        return __obj__;
        }
        
    /// <summary>
    /// Allocates every string and array with its capacity and registers each signal, parameter,
    /// wait callback and event handler under its index. FunctionMain and the handlers use the
    /// objects created here.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        _SplusNVRAM = new SplusNVRAM( this );
        
        // Arrays are allocated one larger than their highest index so 1-based indexing works:
        // CAMERAID 11 for ids up to 10 and SQUEUE 21 for slots 1 to 20. The GENERAL pair get 14
        // for 1 to 13, the CONFIGURATION pair 12 for 1 to 11, and the VIDEO pair 5 for 1 to 4.
        CAMERAID  = new ushort[ 11 ];
        LASTCOMMAND  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 10, this );
        SLINES  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 500, this );
        STEMPCOMMAND  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 255, this );
        MCOMMAND  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 255, this );
        STEMPSEND  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 255, this );
        SFIRMVERSION  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 10, this );
        // Capacity 17 fits a MAC written as six hex pairs with separators, and 15 fits a dotted
        // IPv4 address, as in SIP, SSUBNETMEM and SGATEWAYMEM.
        SMAC  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 17, this );
        SIP  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 15, this );
        SFIRMMEM  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 10, this );
        SSUBNETMEM  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 15, this );
        SGATEWAYMEM  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 15, this );
        SMAJOR  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 2, this );
        SMINOR  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 2, this );
        SBUILD  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
        SSERIALNUMBERMEM  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 25, this );
        SFRIENDLYNAMEMEM  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 27, this );
        SUSBRESOLUTIONMEM  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 25, this );
        SHDMIRESOLUTIONMEM  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 25, this );
        SAUDIOSWITCHMODEMEM  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 15, this );
        _URL  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 255, this );
        _HEADERS  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 2048, this );
        _CONTENT  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 4096, this );
        RESPONSE_CONTENT  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 4096, this );
        // Each queue slot holds up to 1024 characters.
        SQUEUE = new CrestronString[ 21 ];
        for( uint i = 0; i < 21; i++ )
            SQUEUE [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 1024, this );
        GENERALINFO = new CrestronString[ 14 ];
        for( uint i = 0; i < 14; i++ )
            GENERALINFO [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 25, this );
        CONFIGURATIONINFO = new CrestronString[ 12 ];
        for( uint i = 0; i < 12; i++ )
            CONFIGURATIONINFO [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 25, this );
        VIDEOINFO = new CrestronString[ 5 ];
        for( uint i = 0; i < 5; i++ )
            VIDEOINFO [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 500, this );
        GENERALTOKEN = new CrestronString[ 14 ];
        for( uint i = 0; i < 14; i++ )
            GENERALTOKEN [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 25, this );
        CONFIGURATIONTOKEN = new CrestronString[ 12 ];
        for( uint i = 0; i < 12; i++ )
            CONFIGURATIONTOKEN [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 25, this );
        VIDEOTOKEN = new CrestronString[ 5 ];
        for( uint i = 0; i < 5; i++ )
            VIDEOTOKEN [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 25, this );
        TCPCLIENT = new Crestron.Logos.SplusObjects.SplusTcpClient( 4096, this );
        
        // Each input is created with its index constant and added to the matching list under that
        // same index.
        MODULEENABLE = new Crestron.Logos.SplusObjects.DigitalInput( MODULEENABLE__DigitalInput__, this );
        m_DigitalInputList.Add( MODULEENABLE__DigitalInput__, MODULEENABLE );
        
        PANLEFT = new Crestron.Logos.SplusObjects.DigitalInput( PANLEFT__DigitalInput__, this );
        m_DigitalInputList.Add( PANLEFT__DigitalInput__, PANLEFT );
        
        PANRIGHT = new Crestron.Logos.SplusObjects.DigitalInput( PANRIGHT__DigitalInput__, this );
        m_DigitalInputList.Add( PANRIGHT__DigitalInput__, PANRIGHT );
        
        TILTUP = new Crestron.Logos.SplusObjects.DigitalInput( TILTUP__DigitalInput__, this );
        m_DigitalInputList.Add( TILTUP__DigitalInput__, TILTUP );
        
        TILTDOWN = new Crestron.Logos.SplusObjects.DigitalInput( TILTDOWN__DigitalInput__, this );
        m_DigitalInputList.Add( TILTDOWN__DigitalInput__, TILTDOWN );
        
        ZOOMIN = new Crestron.Logos.SplusObjects.DigitalInput( ZOOMIN__DigitalInput__, this );
        m_DigitalInputList.Add( ZOOMIN__DigitalInput__, ZOOMIN );
        
        ZOOMOUT = new Crestron.Logos.SplusObjects.DigitalInput( ZOOMOUT__DigitalInput__, this );
        m_DigitalInputList.Add( ZOOMOUT__DigitalInput__, ZOOMOUT );
        
        FACTORYRESET = new Crestron.Logos.SplusObjects.DigitalInput( FACTORYRESET__DigitalInput__, this );
        m_DigitalInputList.Add( FACTORYRESET__DigitalInput__, FACTORYRESET );
        
        REBOOT = new Crestron.Logos.SplusObjects.DigitalInput( REBOOT__DigitalInput__, this );
        m_DigitalInputList.Add( REBOOT__DigitalInput__, REBOOT );
        
        GETVERSION = new Crestron.Logos.SplusObjects.DigitalInput( GETVERSION__DigitalInput__, this );
        m_DigitalInputList.Add( GETVERSION__DigitalInput__, GETVERSION );
        
        GETSTATUS = new Crestron.Logos.SplusObjects.DigitalInput( GETSTATUS__DigitalInput__, this );
        m_DigitalInputList.Add( GETSTATUS__DigitalInput__, GETSTATUS );
        
        POLLINGENABLE = new Crestron.Logos.SplusObjects.DigitalInput( POLLINGENABLE__DigitalInput__, this );
        m_DigitalInputList.Add( POLLINGENABLE__DigitalInput__, POLLINGENABLE );
        
        DEBUGENABLE = new Crestron.Logos.SplusObjects.DigitalInput( DEBUGENABLE__DigitalInput__, this );
        m_DigitalInputList.Add( DEBUGENABLE__DigitalInput__, DEBUGENABLE );
        
        DEVICECONNECTEDFB = new Crestron.Logos.SplusObjects.DigitalOutput( DEVICECONNECTEDFB__DigitalOutput__, this );
        m_DigitalOutputList.Add( DEVICECONNECTEDFB__DigitalOutput__, DEVICECONNECTEDFB );
        
        ALLOWSTANDBYMODEFB = new Crestron.Logos.SplusObjects.DigitalOutput( ALLOWSTANDBYMODEFB__DigitalOutput__, this );
        m_DigitalOutputList.Add( ALLOWSTANDBYMODEFB__DigitalOutput__, ALLOWSTANDBYMODEFB );
        
        ENABLEAECINTERFACEFB = new Crestron.Logos.SplusObjects.DigitalOutput( ENABLEAECINTERFACEFB__DigitalOutput__, this );
        m_DigitalOutputList.Add( ENABLEAECINTERFACEFB__DigitalOutput__, ENABLEAECINTERFACEFB );
        
        ENABLECDCNCMFB = new Crestron.Logos.SplusObjects.DigitalOutput( ENABLECDCNCMFB__DigitalOutput__, this );
        m_DigitalOutputList.Add( ENABLECDCNCMFB__DigitalOutput__, ENABLECDCNCMFB );
        
        ENABLEUACINFB = new Crestron.Logos.SplusObjects.DigitalOutput( ENABLEUACINFB__DigitalOutput__, this );
        m_DigitalOutputList.Add( ENABLEUACINFB__DigitalOutput__, ENABLEUACINFB );
        
        ENABLEUACOUTFB = new Crestron.Logos.SplusObjects.DigitalOutput( ENABLEUACOUTFB__DigitalOutput__, this );
        m_DigitalOutputList.Add( ENABLEUACOUTFB__DigitalOutput__, ENABLEUACOUTFB );
        
        // InOutArray is indexed from 1. Element i+1 is registered at index 6 plus i, giving
        // outputs 6 to 15 for cameras 1 to 10.
        CONFIGUREDCAMERAIDFB = new InOutArray<DigitalOutput>( 10, this );
        for( uint i = 0; i < 10; i++ )
        {
            CONFIGUREDCAMERAIDFB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( CONFIGUREDCAMERAIDFB__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( CONFIGUREDCAMERAIDFB__DigitalOutput__ + i, CONFIGUREDCAMERAIDFB[i+1] );
        }
        
        
        // Analog inputs are registered at indexes 0 to 3.
        CAMERASELECT = new Crestron.Logos.SplusObjects.AnalogInput( CAMERASELECT__AnalogSerialInput__, this );
        m_AnalogInputList.Add( CAMERASELECT__AnalogSerialInput__, CAMERASELECT );
        
        AUDIOMODE = new Crestron.Logos.SplusObjects.AnalogInput( AUDIOMODE__AnalogSerialInput__, this );
        m_AnalogInputList.Add( AUDIOMODE__AnalogSerialInput__, AUDIOMODE );
        
        RECALLPRESET = new Crestron.Logos.SplusObjects.AnalogInput( RECALLPRESET__AnalogSerialInput__, this );
        m_AnalogInputList.Add( RECALLPRESET__AnalogSerialInput__, RECALLPRESET );
        
        SAVEPRESET = new Crestron.Logos.SplusObjects.AnalogInput( SAVEPRESET__AnalogSerialInput__, this );
        m_AnalogInputList.Add( SAVEPRESET__AnalogSerialInput__, SAVEPRESET );
        
        // Analog outputs 0 and 1, then string outputs 2 to 12, follow the shared output numbering
        // set by the constants above.
        CAMERASELECTFB = new Crestron.Logos.SplusObjects.AnalogOutput( CAMERASELECTFB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( CAMERASELECTFB__AnalogSerialOutput__, CAMERASELECTFB );
        
        DEVICETEMPERATUREFB = new Crestron.Logos.SplusObjects.AnalogOutput( DEVICETEMPERATUREFB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( DEVICETEMPERATUREFB__AnalogSerialOutput__, DEVICETEMPERATUREFB );
        
        FIRMWAREVERSION = new Crestron.Logos.SplusObjects.StringOutput( FIRMWAREVERSION__AnalogSerialOutput__, this );
        m_StringOutputList.Add( FIRMWAREVERSION__AnalogSerialOutput__, FIRMWAREVERSION );
        
        SERIALNUMBERFB = new Crestron.Logos.SplusObjects.StringOutput( SERIALNUMBERFB__AnalogSerialOutput__, this );
        m_StringOutputList.Add( SERIALNUMBERFB__AnalogSerialOutput__, SERIALNUMBERFB );
        
        IPADDRESS = new Crestron.Logos.SplusObjects.StringOutput( IPADDRESS__AnalogSerialOutput__, this );
        m_StringOutputList.Add( IPADDRESS__AnalogSerialOutput__, IPADDRESS );
        
        IPSUBNETMASK = new Crestron.Logos.SplusObjects.StringOutput( IPSUBNETMASK__AnalogSerialOutput__, this );
        m_StringOutputList.Add( IPSUBNETMASK__AnalogSerialOutput__, IPSUBNETMASK );
        
        IPGATEWAY = new Crestron.Logos.SplusObjects.StringOutput( IPGATEWAY__AnalogSerialOutput__, this );
        m_StringOutputList.Add( IPGATEWAY__AnalogSerialOutput__, IPGATEWAY );
        
        MACADDRESS = new Crestron.Logos.SplusObjects.StringOutput( MACADDRESS__AnalogSerialOutput__, this );
        m_StringOutputList.Add( MACADDRESS__AnalogSerialOutput__, MACADDRESS );
        
        FRIENDLYNAME = new Crestron.Logos.SplusObjects.StringOutput( FRIENDLYNAME__AnalogSerialOutput__, this );
        m_StringOutputList.Add( FRIENDLYNAME__AnalogSerialOutput__, FRIENDLYNAME );
        
        AUDIOMODEFB = new Crestron.Logos.SplusObjects.StringOutput( AUDIOMODEFB__AnalogSerialOutput__, this );
        m_StringOutputList.Add( AUDIOMODEFB__AnalogSerialOutput__, AUDIOMODEFB );
        
        HDMIOUTRESOLUTIONFB = new Crestron.Logos.SplusObjects.StringOutput( HDMIOUTRESOLUTIONFB__AnalogSerialOutput__, this );
        m_StringOutputList.Add( HDMIOUTRESOLUTIONFB__AnalogSerialOutput__, HDMIOUTRESOLUTIONFB );
        
        USBRESOLUTIONFB = new Crestron.Logos.SplusObjects.StringOutput( USBRESOLUTIONFB__AnalogSerialOutput__, this );
        m_StringOutputList.Add( USBRESOLUTIONFB__AnalogSerialOutput__, USBRESOLUTIONFB );
        
        TXOUT__DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( TXOUT__DOLLAR____AnalogSerialOutput__, this );
        m_StringOutputList.Add( TXOUT__DOLLAR____AnalogSerialOutput__, TXOUT__DOLLAR__ );
        
        // Serial receive buffer of up to 65534 characters; its change event drives
        // RXIN__DOLLAR___OnChange_0.
        RXIN__DOLLAR__ = new Crestron.Logos.SplusObjects.BufferInput( RXIN__DOLLAR____AnalogSerialInput__, 65534, this );
        m_StringInputList.Add( RXIN__DOLLAR____AnalogSerialInput__, RXIN__DOLLAR__ );
        
        
        // COMMMODE, IP and APITOKEN are registered at parameter indexes 10, 11 and 12.
        COMMMODE = new Crestron.Logos.SplusObjects.StringParameter( COMMMODE__Parameter__, this );
        m_ParameterList.Add( COMMMODE__Parameter__, COMMMODE );
        
        IP = new Crestron.Logos.SplusObjects.StringParameter( IP__Parameter__, this );
        m_ParameterList.Add( IP__Parameter__, IP );
        
        APITOKEN = new Crestron.Logos.SplusObjects.StringParameter( APITOKEN__Parameter__, this );
        m_ParameterList.Add( APITOKEN__Parameter__, APITOKEN );
        
        
        // Wait callbacks are bound once here and reused by every CreateWait call with the matching
        // label.
        WTIMEOUT_Callback = new Crestron.Logos.SplusObjects.SplusObject.WaitFunction( WTIMEOUT_CallbackFn );
        POLLDELAY_Callback = new Crestron.Logos.SplusObjects.SplusObject.WaitFunction( POLLDELAY_CallbackFn );
        __SPLS_TMPVAR__WAITLABEL_0___Callback = new Crestron.Logos.SplusObjects.SplusObject.WaitFunction( __SPLS_TMPVAR__WAITLABEL_0___CallbackFn );
        __SPLS_TMPVAR__WAITLABEL_1___Callback = new Crestron.Logos.SplusObjects.SplusObject.WaitFunction( __SPLS_TMPVAR__WAITLABEL_1___CallbackFn );
        
        
        // Event wiring covers serial data, the POLLINGENABLE, REBOOT, FACTORYRESET, GETVERSION and
        // GETSTATUS pushes, the CAMERASELECT and AUDIOMODE changes, and both edges of
        // MODULEENABLE.
        RXIN__DOLLAR__.OnSerialChange.Add( new InputChangeHandlerWrapper( RXIN__DOLLAR___OnChange_0, false ) );
        POLLINGENABLE.OnDigitalPush.Add( new InputChangeHandlerWrapper( POLLINGENABLE_OnPush_1, false ) );
        REBOOT.OnDigitalPush.Add( new InputChangeHandlerWrapper( REBOOT_OnPush_2, false ) );
        FACTORYRESET.OnDigitalPush.Add( new InputChangeHandlerWrapper( FACTORYRESET_OnPush_3, false ) );
        GETVERSION.OnDigitalPush.Add( new InputChangeHandlerWrapper( GETVERSION_OnPush_4, false ) );
        GETSTATUS.OnDigitalPush.Add( new InputChangeHandlerWrapper( GETSTATUS_OnPush_5, false ) );
        CAMERASELECT.OnAnalogChange.Add( new InputChangeHandlerWrapper( CAMERASELECT_OnChange_6, false ) );
        AUDIOMODE.OnAnalogChange.Add( new InputChangeHandlerWrapper( AUDIOMODE_OnChange_7, false ) );
        MODULEENABLE.OnDigitalChange.Add( new InputChangeHandlerWrapper( MODULEENABLE_OnChange_8, false ) );
        
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
        
    }
    
    /// <summary>
    /// Creates the HTTPS client that FunctionMain attaches its delegate to and that
    /// SENDSTORECOMMAND sends through.
    /// </summary>
    public override void LogosSimplSharpInitialize()
    {
        HTTPSOBJ  = new SimplHttpsClient();
        
        
    }
    
    /// <summary>
    /// Passes instance name, reference id and encoding to the base class; all other setup happens
    /// in the initialize methods.
    /// </summary>
    public UserModuleClass_OBRITRA ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    /// <summary>
    /// NVRAM structure with no fields. LogosSplusInitialize populates its attribute list and
    /// assigns it to NVRAM.
    /// </summary>
    [SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        public SplusNVRAM( SplusObject __caller__ ) : base ( __caller__ ) { }
    
    
        
        
    }
    
    /// <summary>
    /// Wrapper over CEvent that turns each bool result into 1 or 0.
    /// </summary>
    public class __CEvent__ : CEvent
    {
        public __CEvent__() : base() {}
        public void Close() { base.Close(); }
        public int Reset() { return base.Reset() ? 1 : 0; }
        public int Set() { return base.Set() ? 1 : 0; }
        public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
    }
    /// <summary>
    /// Wrapper over CMutex; WaitForMutex reports success as 1 and failure as 0.
    /// </summary>
    public class __CMutex__ : CMutex
    {
        public __CMutex__() : base() {}
        public void Close() { base.Close(); }
        public void ReleaseMutex() { base.ReleaseMutex(); }
        public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
    }
     /// <summary>
     /// Returns 1 for a null reference and 0 otherwise.
     /// </summary>
     public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }
}

}
