/*
 * Connects five push inputs and six digital outputs to a Lutron fan component. Each push input
 * asks for one speed by calling SetFanSpeed with a literal from 0 to 4. The component's two events
 * drive an initialized flag and five speed feedback outputs. Calls must come in this order:
 * LogosSplusInitialize creates the signals and registers the push handlers, then
 * LogosSimplSharpInitialize creates COMPONENT, then FunctionMain subscribes both event handlers
 * and calls Configure with the two parameters. COMPONENT and the outputs are the state that the
 * handlers share.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusLibrary;

namespace UserModule_LUTRON_RADIORA_3_FAN_CONTROL
{
    public class UserModuleClass_LUTRON_RADIORA_3_FAN_CONTROL : Crestron.Logos.SplusObjects.SplusObject
    {
        /// <summary>
        /// Because this lock is static, every instance of this module class shares it; it guards
        /// only the two event subscriptions in FunctionMain.
        /// </summary>
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        /// <summary>
        /// The push handlers pass literal speeds 0 to 4 that happen to match these input indices,
        /// so renumbering an input does not change the speed its button sends.
        /// </summary>
        private const uint FANSPEED_OFF__DigitalInput__ = 0;
        private const uint FANSPEED_LOW__DigitalInput__ = 1;
        private const uint FANSPEED_MEDIUM__DigitalInput__ = 2;
        private const uint FANSPEED_MEDIUMHIGH__DigitalInput__ = 3;
        private const uint FANSPEED_HIGH__DigitalInput__ = 4;
        /// <summary>
        /// Output indices are numbered apart from input indices, and IS_INITIALIZED takes 0, so
        /// each speed feedback output sits one index above its matching input.
        /// </summary>
        private const uint IS_INITIALIZED__DigitalOutput__ = 0;
        private const uint FANSPEED_IS_OFF__DigitalOutput__ = 1;
        private const uint FANSPEED_IS_LOW__DigitalOutput__ = 2;
        private const uint FANSPEED_IS_MEDIUM__DigitalOutput__ = 3;
        private const uint FANSPEED_IS_MEDIUMHIGH__DigitalOutput__ = 4;
        private const uint FANSPEED_IS_HIGH__DigitalOutput__ = 5;
        /// <summary>
        /// Both parameter values are read once, in FunctionMain, and passed to Configure; changes
        /// after that point are not sent to the component.
        /// </summary>
        private const uint COMMAND_PROCESSOR_ID__Parameter__ = 10;
        private const uint ZONE_HREF_ID__Parameter__ = 11;
        
        private Crestron.Logos.SplusObjects.DigitalInput FANSPEED_OFF;
        private Crestron.Logos.SplusObjects.DigitalInput FANSPEED_LOW;
        private Crestron.Logos.SplusObjects.DigitalInput FANSPEED_MEDIUM;
        private Crestron.Logos.SplusObjects.DigitalInput FANSPEED_MEDIUMHIGH;
        private Crestron.Logos.SplusObjects.DigitalInput FANSPEED_HIGH;
        private Crestron.Logos.SplusObjects.DigitalOutput IS_INITIALIZED;
        private Crestron.Logos.SplusObjects.DigitalOutput FANSPEED_IS_OFF;
        private Crestron.Logos.SplusObjects.DigitalOutput FANSPEED_IS_LOW;
        private Crestron.Logos.SplusObjects.DigitalOutput FANSPEED_IS_MEDIUM;
        private Crestron.Logos.SplusObjects.DigitalOutput FANSPEED_IS_MEDIUMHIGH;
        private Crestron.Logos.SplusObjects.DigitalOutput FANSPEED_IS_HIGH;
        private Crestron.Logos.SplusObjects.UShortParameter COMMAND_PROCESSOR_ID;
        private Crestron.Logos.SplusObjects.UIntParameter ZONE_HREF_ID;
        /// <summary>
        /// Created in LogosSimplSharpInitialize and configured in FunctionMain; every push handler
        /// and both event subscriptions depend on it already being assigned.
        /// </summary>
        Lutron.Leap.CommLib.Components.FanComponent COMPONENT;
        private SplusNVRAM _SplusNVRAM;
        /// <summary>
        /// Copies the component's initialization payload onto IS_INITIALIZED through a ushort cast,
        /// so a payload of 0 drives the output low.
        /// </summary>
        public void ONINITIALIZATIONCHANGE (object __sender__, Lutron.Leap.CommLib.Event_Arguments.InitializationEventArgs ARGS)
            { 
            Lutron.Leap.CommLib.Components.FanComponent __SenderParam__ = (Lutron.Leap.CommLib.Components.FanComponent)__sender__;
            try
            {
                // The finally always runs ObjectFinallyHandler; this handler has no catch, so an
                // exception still propagates back to whatever raised the component's event.
                Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                __context__.SourceCodeLine = 96;
                IS_INITIALIZED  .Value = (ushort) ( ARGS.Payload ) ; 
                
                
            }
            finally { ObjectFinallyHandler(); }
            return; 
            
            }
            
        /// <summary>
        /// Turns one speed payload into five digital feedbacks, each set to 1 only when the payload
        /// equals its own speed. For example, a FanMedium payload gives OFF 0, LOW 0, MEDIUM 1,
        /// MEDIUMHIGH 0 and HIGH 0. A payload that matches none of the five leaves all five outputs
        /// at 0.
        /// </summary>
        public void ONFANSPEEDCHANGE (object __sender__, Lutron.Leap.CommLib.Event_Arguments.FanSpeedEventArgs ARGS)
            { 
            Lutron.Leap.CommLib.Components.FanComponent __SenderParam__ = (Lutron.Leap.CommLib.Components.FanComponent)__sender__;
            try
            {
                Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                __context__.SourceCodeLine = 101;
                // The outputs are written one at a time in this order. Going from HIGH to OFF,
                // FANSPEED_IS_OFF rises before FANSPEED_IS_HIGH falls, so both read high for a
                // moment; going from OFF to HIGH, neither reads high for a moment.
                FANSPEED_IS_OFF  .Value = (ushort) (Functions.BoolToInt ( ARGS.Payload == Lutron.Leap.CommLib.ProtocolSupport.FanSpeedTypes.FanOff )) ; 
                __context__.SourceCodeLine = 102;
                FANSPEED_IS_LOW  .Value = (ushort) (Functions.BoolToInt ( ARGS.Payload == Lutron.Leap.CommLib.ProtocolSupport.FanSpeedTypes.FanLow )) ; 
                __context__.SourceCodeLine = 103;
                FANSPEED_IS_MEDIUM  .Value = (ushort) (Functions.BoolToInt ( ARGS.Payload == Lutron.Leap.CommLib.ProtocolSupport.FanSpeedTypes.FanMedium )) ; 
                __context__.SourceCodeLine = 104;
                FANSPEED_IS_MEDIUMHIGH  .Value = (ushort) (Functions.BoolToInt ( ARGS.Payload == Lutron.Leap.CommLib.ProtocolSupport.FanSpeedTypes.FanMediumHigh )) ; 
                __context__.SourceCodeLine = 105;
                FANSPEED_IS_HIGH  .Value = (ushort) (Functions.BoolToInt ( ARGS.Payload == Lutron.Leap.CommLib.ProtocolSupport.FanSpeedTypes.FanHigh )) ; 
                
                
            }
            finally { ObjectFinallyHandler(); }
            return; 
            
            }
            
        /// <summary>
        /// Runs on the rising edge of FANSPEED_OFF and requests speed 0. It leaves the feedback
        /// outputs alone; they change only when the component raises OnFanSpeedChange. Exceptions
        /// go to ObjectCatchHandler instead of propagating, and the method always returns this.
        /// </summary>
        object FANSPEED_OFF_OnPush_0 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                
                Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                __context__.SourceCodeLine = 114;
                COMPONENT . SetFanSpeed ( 0 ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            
        }
        
    /// <summary>
    /// Same pattern as the OFF handler, but it requests speed 1 when FANSPEED_LOW rises.
    /// </summary>
    object FANSPEED_LOW_OnPush_1 ( Object __EventInfo__ )
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            
            Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            __context__.SourceCodeLine = 119;
            COMPONENT . SetFanSpeed ( 1 ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__SignalEventArg__); }
        return this;
        
    }
    
/// <summary>
/// Requests speed 2 when FANSPEED_MEDIUM rises; feedback still waits for the component's speed
/// event.
/// </summary>
object FANSPEED_MEDIUM_OnPush_2 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        
        Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 124;
        COMPONENT . SetFanSpeed ( 2 ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SignalEventArg__); }
    return this;
    
}

/// <summary>
/// Requests speed 3 when FANSPEED_MEDIUMHIGH rises.
/// </summary>
object FANSPEED_MEDIUMHIGH_OnPush_3 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        
        Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 129;
        COMPONENT . SetFanSpeed ( 3 ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SignalEventArg__); }
    return this;
    
}

/// <summary>
/// Requests speed 4, the highest literal used, when FANSPEED_HIGH rises.
/// </summary>
object FANSPEED_HIGH_OnPush_4 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        
        Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 134;
        COMPONENT . SetFanSpeed ( 4 ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SignalEventArg__); }
    return this;
    
}

/// <summary>
/// Waits for WaitForInitializationComplete, then attaches both handlers, and only then calls
/// Configure. Because the handlers are attached first, any initialization or speed events the
/// component raises after configuring reach the outputs. An exception at any step goes to
/// ObjectCatchHandler, so later steps are skipped without any error reaching the caller.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
    try
    {
        Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        __context__.SourceCodeLine = 145;
        WaitForInitializationComplete ( ) ; 
        __context__.SourceCodeLine = 147;
        // Each subscription takes the shared static lock separately, and Leave sits in finally, so
        // the lock is released even if the += throws.
        try { g_criticalSection.Enter(); COMPONENT . OnInitializationChange  += @ONINITIALIZATIONCHANGE ; } finally { g_criticalSection.Leave(); } 
        __context__.SourceCodeLine = 148;
        try { g_criticalSection.Enter(); COMPONENT . OnFanSpeedChange  += @ONFANSPEEDCHANGE ; } finally { g_criticalSection.Leave(); } 
        __context__.SourceCodeLine = 150;
        // Each parameter is cast to the type Configure takes, which matches its declared parameter
        // type: ushort for the processor id and uint for the zone id.
        COMPONENT . Configure ( (ushort)( COMMAND_PROCESSOR_ID  .Value ) , (uint)( ZONE_HREF_ID  .Value ) ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(); }
    return __obj__; 
    }
    
/// <summary>
/// Creates each signal under its index constant and adds it to the base class list under that same
/// key. The push handlers are attached only after all five inputs exist.
/// </summary>
public override void LogosSplusInitialize()
    {
    _SplusNVRAM = new SplusNVRAM( this );
    
    FANSPEED_OFF = new Crestron.Logos.SplusObjects.DigitalInput( FANSPEED_OFF__DigitalInput__, this );
    m_DigitalInputList.Add( FANSPEED_OFF__DigitalInput__, FANSPEED_OFF );
    
    FANSPEED_LOW = new Crestron.Logos.SplusObjects.DigitalInput( FANSPEED_LOW__DigitalInput__, this );
    m_DigitalInputList.Add( FANSPEED_LOW__DigitalInput__, FANSPEED_LOW );
    
    FANSPEED_MEDIUM = new Crestron.Logos.SplusObjects.DigitalInput( FANSPEED_MEDIUM__DigitalInput__, this );
    m_DigitalInputList.Add( FANSPEED_MEDIUM__DigitalInput__, FANSPEED_MEDIUM );
    
    FANSPEED_MEDIUMHIGH = new Crestron.Logos.SplusObjects.DigitalInput( FANSPEED_MEDIUMHIGH__DigitalInput__, this );
    m_DigitalInputList.Add( FANSPEED_MEDIUMHIGH__DigitalInput__, FANSPEED_MEDIUMHIGH );
    
    FANSPEED_HIGH = new Crestron.Logos.SplusObjects.DigitalInput( FANSPEED_HIGH__DigitalInput__, this );
    m_DigitalInputList.Add( FANSPEED_HIGH__DigitalInput__, FANSPEED_HIGH );
    
    IS_INITIALIZED = new Crestron.Logos.SplusObjects.DigitalOutput( IS_INITIALIZED__DigitalOutput__, this );
    m_DigitalOutputList.Add( IS_INITIALIZED__DigitalOutput__, IS_INITIALIZED );
    
    FANSPEED_IS_OFF = new Crestron.Logos.SplusObjects.DigitalOutput( FANSPEED_IS_OFF__DigitalOutput__, this );
    m_DigitalOutputList.Add( FANSPEED_IS_OFF__DigitalOutput__, FANSPEED_IS_OFF );
    
    FANSPEED_IS_LOW = new Crestron.Logos.SplusObjects.DigitalOutput( FANSPEED_IS_LOW__DigitalOutput__, this );
    m_DigitalOutputList.Add( FANSPEED_IS_LOW__DigitalOutput__, FANSPEED_IS_LOW );
    
    FANSPEED_IS_MEDIUM = new Crestron.Logos.SplusObjects.DigitalOutput( FANSPEED_IS_MEDIUM__DigitalOutput__, this );
    m_DigitalOutputList.Add( FANSPEED_IS_MEDIUM__DigitalOutput__, FANSPEED_IS_MEDIUM );
    
    FANSPEED_IS_MEDIUMHIGH = new Crestron.Logos.SplusObjects.DigitalOutput( FANSPEED_IS_MEDIUMHIGH__DigitalOutput__, this );
    m_DigitalOutputList.Add( FANSPEED_IS_MEDIUMHIGH__DigitalOutput__, FANSPEED_IS_MEDIUMHIGH );
    
    FANSPEED_IS_HIGH = new Crestron.Logos.SplusObjects.DigitalOutput( FANSPEED_IS_HIGH__DigitalOutput__, this );
    m_DigitalOutputList.Add( FANSPEED_IS_HIGH__DigitalOutput__, FANSPEED_IS_HIGH );
    
    COMMAND_PROCESSOR_ID = new Crestron.Logos.SplusObjects.UShortParameter( COMMAND_PROCESSOR_ID__Parameter__, this );
    m_ParameterList.Add( COMMAND_PROCESSOR_ID__Parameter__, COMMAND_PROCESSOR_ID );
    
    ZONE_HREF_ID = new Crestron.Logos.SplusObjects.UIntParameter( ZONE_HREF_ID__Parameter__, this );
    m_ParameterList.Add( ZONE_HREF_ID__Parameter__, ZONE_HREF_ID );
    
    
    // Each wrapper attaches to OnDigitalPush, so these handlers run when an input rises and do not
    // run when it falls.
    FANSPEED_OFF.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( FANSPEED_OFF_OnPush_0, false ) );
    FANSPEED_LOW.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( FANSPEED_LOW_OnPush_1, false ) );
    FANSPEED_MEDIUM.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( FANSPEED_MEDIUM_OnPush_2, false ) );
    FANSPEED_MEDIUMHIGH.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( FANSPEED_MEDIUMHIGH_OnPush_3, false ) );
    FANSPEED_HIGH.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( FANSPEED_HIGH_OnPush_4, false ) );
    
    // The NVRAM structure declares no members, so this populates an empty attribute list.
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    NVRAM = _SplusNVRAM;
    
    }
    
/// <summary>
/// COMPONENT is built here and not in LogosSplusInitialize; FunctionMain and the push handlers use
/// this instance.
/// </summary>
public override void LogosSimplSharpInitialize()
    {
    COMPONENT  = new Lutron.Leap.CommLib.Components.FanComponent();
    
    
    }
    
public UserModuleClass_LUTRON_RADIORA_3_FAN_CONTROL ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {;}


/// <summary>
/// Returns an int flag instead of a bool: 1 for null and 0 for any other reference.
/// </summary>
public int IsNull ( object obj )
{
    return (obj == null) ? 1 : 0;
    
}


/// <summary>
/// Declares nothing beyond a constructor that hands the owning module to the base structure.
/// </summary>
[Crestron.Logos.SplusObjects.SplusStructAttribute(-1, true, false)]
public class SplusNVRAM : Crestron.Logos.SplusObjects.SplusStructureBase
{

    public SplusNVRAM( Crestron.Logos.SplusObjects.SplusObject __caller__ ) : base( __caller__ ) {}
    
}

/// <summary>
/// Wraps CEvent so that each bool result becomes 1 for true and 0 for false; Wait passes its
/// timeout in milliseconds straight through.
/// </summary>
public class __CEvent__ : CEvent
{
    public __CEvent__() {}
    public void Close() { base.Close(); }
    public int Reset() { return base.Reset() ? 1 : 0; }
    public int Set() { return base.Set() ? 1 : 0; }
    public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
}
/// <summary>
/// Wraps CMutex in the same way, so WaitForMutex returns 1 when the base call returns true and 0
/// otherwise.
/// </summary>
public class __CMutex__ : CMutex
{
    public __CMutex__() {}
    public void Close() { base.Close(); }
    public void ReleaseMutex() { base.ReleaseMutex(); }
    public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
}

}
}
