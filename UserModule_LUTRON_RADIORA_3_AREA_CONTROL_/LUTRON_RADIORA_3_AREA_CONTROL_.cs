/*
 * Links a control program's signals to one lighting area through an AreaControlComponent and an
 * AreaComponent. LogosSimplSharpInitialize creates both components. LogosSplusInitialize builds
 * the signal objects and attaches the input handlers. FunctionMain then seeds the fade time,
 * subscribes to component events and configures both components with the processor and area IDs.
 * Inputs push dim level and fade time to the component, and component events drive the
 * initialization, dim level and occupancy outputs. A dim level is sent on every DIMLEVEL change
 * while SET_DIMLEVEL is high, and once more on release if it differs from feedback.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Lutron.Leap.CommLib.Components;
using Lutron.Leap.CommLib.Event_Arguments;
using Lutron.Leap.CommLib.ProtocolSupport;

namespace UserModule_LUTRON_RADIORA_3_AREA_CONTROL_
{
    public class UserModuleClass_LUTRON_RADIORA_3_AREA_CONTROL_ : SplusObject
    {
        /// <summary>
        /// Static, so a single lock is shared by every instance of this module in the program;
        /// FunctionMain holds it while adding each event handler to a component.
        /// </summary>
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        
        /// <summary>
        /// Declares no fields; an instance is still created and assigned to NVRAM in
        /// LogosSplusInitialize.
        /// </summary>
        [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {
        
            public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) { }
            
            
    
    
    
    
    
    
            
            
        };
        
    
    /// <summary>
    /// Converts the bool results of the base event calls to 1 or 0, the integer truth values the
    /// rest of this code tests with Functions.TestForTrue.
    /// </summary>
    public class __CEvent__ : CEvent
    {
        public __CEvent__() : base() {}
        public void Close() { base.Close(); }
        public int Reset() { return base.Reset() ? 1 : 0; }
        public int Set() { return base.Set() ? 1 : 0; }
        public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0;}
    }
    /// <summary>
    /// Same bool-to-int wrapping as __CEvent__, here for the mutex wait.
    /// </summary>
    public class __CMutex__ : CMutex
    {
        public __CMutex__() : base() {}
        public void Close() { base.Close(); }
        public void ReleaseMutex() { base.ReleaseMutex(); }
        public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
    }
    
    
    
    
    
    
        /// <summary>
        /// Indexes count separately within each signal kind, so DIMLEVEL, IS_INITIALIZED and
        /// DIMLEVEL_FB can all use 0; parameters are numbered from 10 to 12.
        /// </summary>
        uint SET_DIMLEVEL__DigitalInput__ = 0;
        uint DIMLEVEL__AnalogSerialInput__ = 0;
        uint FADETIME__AnalogSerialInput__ = 1;
        uint IS_INITIALIZED__DigitalOutput__ = 0;
        uint ROOM_IS_OCCUPIED__DigitalOutput__ = 1;
        uint ROOM_IS_VACANT__DigitalOutput__ = 2;
        uint DIMLEVEL_FB__AnalogSerialOutput__ = 0;
        uint FADETIME_FB__AnalogSerialOutput__ = 1;
        uint COMMAND_PROCESSOR_ID__Parameter__ = 10;
        uint FADE_TIME__Parameter__ = 11;
        uint AREA_HREF_ID__Parameter__ = 12;
        DigitalInput SET_DIMLEVEL;
        AnalogInput DIMLEVEL;
        AnalogInput FADETIME;
        DigitalOutput IS_INITIALIZED;
        DigitalOutput ROOM_IS_OCCUPIED;
        DigitalOutput ROOM_IS_VACANT;
        AnalogOutput DIMLEVEL_FB;
        AnalogOutput FADETIME_FB;
        UShortParameter COMMAND_PROCESSOR_ID;
        ShortParameter FADE_TIME;
        UIntParameter AREA_HREF_ID;
        /// <summary>
        /// Created in LogosSimplSharpInitialize and configured in FunctionMain; every dim level and
        /// fade time write goes through it.
        /// </summary>
        private AreaControlComponent COMPONENT;
        private AreaComponent OCCUPANCY;
        private SplusNVRAM _SplusNVRAM;
        /// <summary>
        /// Runs when COMPONENT raises OnInitializationChange after FunctionMain subscribes, copying
        /// the payload onto IS_INITIALIZED.
        /// </summary>
        public void ONINITIALIZATIONCHANGE ( object __sender__, InitializationEventArgs ARGS )
        
            { 
            AreaControlComponent __SenderParam__ = (AreaControlComponent)__sender__;
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                __context__.SourceCodeLine = 102;
                IS_INITIALIZED  .Value = (ushort) (ARGS . Payload);
                
                
            }
            finally { ObjectFinallyHandler(); }
            
        }
        
    /// <summary>
    /// Keeps DIMLEVEL_FB equal to the level the component reports; SET_DIMLEVEL_OnRelease_0
    /// compares the requested level against this value.
    /// </summary>
    public void ONDIMLEVELCHANGE ( object __sender__, DimLevelEventArgs ARGS )
        
            { 
            AreaControlComponent __SenderParam__ = (AreaControlComponent)__sender__;
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                __context__.SourceCodeLine = 107;
                DIMLEVEL_FB  .Value = (ushort) (ARGS . Payload);
                
                
            }
            finally { ObjectFinallyHandler(); }
            
        }
        
    /// <summary>
    /// Each output is computed on its own, so a payload that is neither Occupied nor Unoccupied
    /// drives both ROOM_IS_OCCUPIED and ROOM_IS_VACANT low.
    /// </summary>
    public void ONOCCUPANCYCHANGE ( object __sender__, OccupiedEventArgs ARGS )
        
            { 
            AreaComponent __SenderParam__ = (AreaComponent)__sender__;
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                __context__.SourceCodeLine = 112;
                ROOM_IS_OCCUPIED  .Value = (ushort) (Functions.BoolToInt ( (ARGS . Payload == OccupiedStateTypes.Occupied) )); 
                __context__.SourceCodeLine = 113;
                ROOM_IS_VACANT  .Value = (ushort) (Functions.BoolToInt ( (ARGS . Payload == OccupiedStateTypes.Unoccupied) )); 
                
                
            }
            finally { ObjectFinallyHandler(); }
            
        }
        
    /// <summary>
    /// Sends DIMLEVEL once when SET_DIMLEVEL falls, unless it already equals DIMLEVEL_FB. For
    /// example, with DIMLEVEL and feedback both at 32768 nothing is sent, but DIMLEVEL 40000
    /// against feedback 32768 calls SetDimLevel(40000).
    /// </summary>
    object SET_DIMLEVEL_OnRelease_0 ( Object __EventInfo__ ) 
        { 
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
            __context__.SourceCodeLine = 124;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( DIMLEVEL  .UshortValue != DIMLEVEL_FB  .Value ))  ) ) 
                {
                __context__.SourceCodeLine = 126;
                COMPONENT . SetDimLevel ( DIMLEVEL  .UshortValue ) ; 
                }
            
            
        }
            
            catch ( Exception e )
                
        {
            ObjectCatchHandler(e);
        }
        finally
        {
            ObjectFinallyHandler( __SignalEventArg__ );
        }
        return this;
        
    }
    
/// <summary>
/// While SET_DIMLEVEL is held high, each DIMLEVEL change is sent straight to the component. With
/// SET_DIMLEVEL low, changes are only stored until the release handler runs.
/// </summary>
object DIMLEVEL_OnChange_1 ( Object __EventInfo__ ) 
    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
        __context__.SourceCodeLine = 132;
        if ( Functions.TestForTrue  ( ( SET_DIMLEVEL  .Value)  ) ) 
            {
            __context__.SourceCodeLine = 134;
            COMPONENT . SetDimLevel ( DIMLEVEL  .UshortValue ) ; 
            __context__.SourceCodeLine = 135;
            // Pauses the handler after each send before it returns.
            Functions.Delay ( 10 ) ; 
            }
        
        
    }
        
        catch ( Exception e )
            
    {
        ObjectCatchHandler(e);
    }
    finally
    {
        ObjectFinallyHandler( __SignalEventArg__ );
    }
    return this;
    
}
 
/// <summary>
/// Accepts fade times up to 14400 and ignores larger values, leaving both the component and
/// FADETIME_FB unchanged. For example, 14401 is dropped while 300 is applied.
/// </summary>
object FADETIME_OnChange_2 ( Object __EventInfo__ ) 
    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
        __context__.SourceCodeLine = 142;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( FADETIME  .UshortValue >= 0 ) ) && Functions.TestForTrue ( Functions.BoolToInt ( FADETIME  .UshortValue <= 14400 ) ) ))  ) ) 
            {
            __context__.SourceCodeLine = 144;
            COMPONENT . FadeTime = (int)( FADETIME  .ShortValue ) ; 
            __context__.SourceCodeLine = 146;
            // Feedback is read back from the component rather than copied from the input, so it
            // shows the value the component holds after the assignment.
            FADETIME_FB  .Value = (ushort) ( COMPONENT.FadeTime ) ; 
            }
        
        
    }
        
        catch ( Exception e )
            
    {
        ObjectCatchHandler(e);
    }
    finally
    {
        ObjectFinallyHandler( __SignalEventArg__ );
    }
    return this;
    
}
 
/// <summary>
/// Runs after both initialize methods have created the components and signals.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        __context__.SourceCodeLine = 158;
        // Holds the remaining setup until the module's initialization completes, so the parameters
        // and outputs used below are ready.
        WaitForInitializationComplete ( ) ; 
        __context__.SourceCodeLine = 161;
        // A negative FadeTime on the new component is treated as unset and replaced by the
        // FADE_TIME parameter; a non-negative value is kept as is.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMPONENT.FadeTime < 0 ))  ) ) 
            { 
            __context__.SourceCodeLine = 162;
            COMPONENT . FadeTime = (int)( FADE_TIME  .Value) ; 
            } 
        
        __context__.SourceCodeLine = 164;
        // Publishes the starting fade time before any FADETIME input change can update it.
        FADETIME_FB  .Value = (ushort) ( COMPONENT.FadeTime ) ; 
        __context__.SourceCodeLine = 166;
        
            // The three subscriptions each take the shared static lock, so instances starting at
            // the same time do not add handlers at once.
            try
            {
            g_criticalSection.Enter();
            COMPONENT . OnInitializationChange  += new InitializationEventHandler( ONINITIALIZATIONCHANGE ) ; 
            }
            finally
            {
            g_criticalSection.Leave();
            }
        __context__.SourceCodeLine = 167;
        
            try
            {
            g_criticalSection.Enter();
            COMPONENT . OnDimLevelChange  += new Lutron.Leap.CommLib.Event_Arguments.DimLevelEventHandler( ONDIMLEVELCHANGE ) ; 
            }
            finally
            {
            g_criticalSection.Leave();
            }
        __context__.SourceCodeLine = 169;
        
            try
            {
            g_criticalSection.Enter();
            OCCUPANCY . OnOccupancyChange  += new OccupiedEventHandler( ONOCCUPANCYCHANGE ) ; 
            }
            finally
            {
            g_criticalSection.Leave();
            }
        __context__.SourceCodeLine = 171;
        // Handlers are attached before Configure is called on either component; both use the same
        // processor ID and area reference ID.
        COMPONENT . Configure ( (ushort)( COMMAND_PROCESSOR_ID  .Value ), (uint)( AREA_HREF_ID  .Value ) ) ; 
        __context__.SourceCodeLine = 172;
        OCCUPANCY . Configure ( (ushort)( COMMAND_PROCESSOR_ID  .Value ), (uint)( AREA_HREF_ID  .Value ) ) ; 
        
        
    }
        
        catch ( Exception e )
            
    {
        ObjectCatchHandler(e);
    }
    finally
    {
        ObjectFinallyHandler( );
    }
    return __obj__; 
        
    }
    
/// <summary>
/// Creates each signal object with its index and registers it in the matching list. It then
/// attaches handlers to SET_DIMLEVEL release and to the DIMLEVEL and FADETIME analog changes.
/// </summary>
public override void LogosSplusInitialize()
{
    _SplusNVRAM = new SplusNVRAM( this );
    
    SET_DIMLEVEL = new DigitalInput( SET_DIMLEVEL__DigitalInput__, this );
    m_DigitalInputList.Add( SET_DIMLEVEL__DigitalInput__, SET_DIMLEVEL );
    
    IS_INITIALIZED = new DigitalOutput( IS_INITIALIZED__DigitalOutput__, this );
    m_DigitalOutputList.Add( IS_INITIALIZED__DigitalOutput__, IS_INITIALIZED );
    
    ROOM_IS_OCCUPIED = new DigitalOutput( ROOM_IS_OCCUPIED__DigitalOutput__, this );
    m_DigitalOutputList.Add( ROOM_IS_OCCUPIED__DigitalOutput__, ROOM_IS_OCCUPIED );
    
    ROOM_IS_VACANT = new DigitalOutput( ROOM_IS_VACANT__DigitalOutput__, this );
    m_DigitalOutputList.Add( ROOM_IS_VACANT__DigitalOutput__, ROOM_IS_VACANT );
    
    DIMLEVEL = new AnalogInput( DIMLEVEL__AnalogSerialInput__, this );
    m_AnalogInputList.Add( DIMLEVEL__AnalogSerialInput__, DIMLEVEL );
    
    FADETIME = new AnalogInput( FADETIME__AnalogSerialInput__, this );
    m_AnalogInputList.Add( FADETIME__AnalogSerialInput__, FADETIME );
    
    DIMLEVEL_FB = new AnalogOutput( DIMLEVEL_FB__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( DIMLEVEL_FB__AnalogSerialOutput__, DIMLEVEL_FB );
    
    FADETIME_FB = new AnalogOutput( FADETIME_FB__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( FADETIME_FB__AnalogSerialOutput__, FADETIME_FB );
    
    COMMAND_PROCESSOR_ID = new UShortParameter( COMMAND_PROCESSOR_ID__Parameter__, this );
    m_ParameterList.Add( COMMAND_PROCESSOR_ID__Parameter__, COMMAND_PROCESSOR_ID );
    
    FADE_TIME = new ShortParameter( FADE_TIME__Parameter__, this );
    m_ParameterList.Add( FADE_TIME__Parameter__, FADE_TIME );
    
    AREA_HREF_ID = new UIntParameter( AREA_HREF_ID__Parameter__, this );
    m_ParameterList.Add( AREA_HREF_ID__Parameter__, AREA_HREF_ID );
    
    
    SET_DIMLEVEL.OnDigitalRelease.Add( new InputChangeHandlerWrapper( SET_DIMLEVEL_OnRelease_0, false ) );
    DIMLEVEL.OnAnalogChange.Add( new InputChangeHandlerWrapper( DIMLEVEL_OnChange_1, true ) );
    FADETIME.OnAnalogChange.Add( new InputChangeHandlerWrapper( FADETIME_OnChange_2, false ) );
    
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    // Exposes the empty NVRAM structure through the base class property.
    NVRAM = _SplusNVRAM;
    
}

/// <summary>
/// Creates the two components; FunctionMain configures them and attaches handlers to them, so this
/// must run before it.
/// </summary>
public override void LogosSimplSharpInitialize()
{
    COMPONENT = new Lutron.Leap.CommLib.Components.AreaControlComponent();
    OCCUPANCY = new Lutron.Leap.CommLib.Components.AreaComponent();
    
    
}

public UserModuleClass_LUTRON_RADIORA_3_AREA_CONTROL_ (string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType) : base(InstanceName, ReferenceID, nEncodingType) {;}

/// <summary>
/// Returns 1 for null and 0 otherwise, an integer result in the same style as the wrapper classes.
/// </summary>
public int IsNull(object obj)
{
    if (obj != null)
        return 0;
    else
        return 1;
}

}
}
