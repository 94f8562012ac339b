// Stand-in for the control system's runtime, the host program that loads the modules: only the
// members that the two module files call, plus the signal lists and values a host drives them by.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding { Ascii, Utf16 }

    public class SplusExecutionContext
    {
        public int SourceCodeLine;
    }

    public class SignalEventArgs : EventArgs { }

    public class InputChangeHandlerWrapper
    {
        readonly Func<object, object> handler;

        public InputChangeHandlerWrapper(Func<object, object> handler, bool sameStack) { this.handler = handler; }

        /// <summary>
        /// Here every handler runs at once on the caller's thread and sameStack is ignored, unlike
        /// the control system's runtime, which runs event handlers on threads of their own. Because
        /// of this, a value is already updated when the setter returns.
        /// </summary>
        internal static void Run(List<InputChangeHandlerWrapper> handlers)
        {
            foreach (var wrapper in handlers)
                wrapper.handler(new SignalEventArgs());
        }
    }

    public class DigitalInput
    {
        ushort value;
        public readonly List<InputChangeHandlerWrapper> OnDigitalPush = new List<InputChangeHandlerWrapper>();
        public readonly List<InputChangeHandlerWrapper> OnDigitalRelease = new List<InputChangeHandlerWrapper>();

        public DigitalInput(uint index, SplusObject owner) { }

        public ushort Value
        {
            get { return value; }
            set
            {
                bool wasHigh = this.value != 0;
                this.value = value;
                if (!wasHigh && value != 0)
                    InputChangeHandlerWrapper.Run(OnDigitalPush);
                else if (wasHigh && value == 0)
                    InputChangeHandlerWrapper.Run(OnDigitalRelease);
            }
        }
    }

    public class AnalogInput
    {
        public readonly List<InputChangeHandlerWrapper> OnAnalogChange = new List<InputChangeHandlerWrapper>();

        public AnalogInput(uint index, SplusObject owner) { }

        public ushort UshortValue { get; private set; }
        public short ShortValue { get { return (short)UshortValue; } }

        public ushort Value
        {
            get { return UshortValue; }
            set { UshortValue = value; InputChangeHandlerWrapper.Run(OnAnalogChange); }
        }
    }

    public class DigitalOutput
    {
        public DigitalOutput(uint index, SplusObject owner) { }
        public ushort Value { get; set; }
    }

    public class AnalogOutput
    {
        public AnalogOutput(uint index, SplusObject owner) { }
        public ushort Value { get; set; }
    }

    public class UShortParameter
    {
        public UShortParameter(uint index, SplusObject owner) { }
        public ushort Value { get; set; }
    }

    public class ShortParameter
    {
        public ShortParameter(uint index, SplusObject owner) { }
        public short Value { get; set; }
    }

    public class UIntParameter
    {
        public UIntParameter(uint index, SplusObject owner) { }
        public uint Value { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute(int size, bool isStruct, bool isArray) { }
    }

    public class SplusStructureBase
    {
        public SplusStructureBase(SplusObject caller) { }
        public void PopulateCustomAttributeList(bool isNvram) { }
    }

    /// <summary>
    /// The module base class. A host creates the module, calls LogosSplusInitialize, sets the
    /// parameters, calls LogosSimplSharpInitialize and FunctionMain, then drives the signals by index.
    /// </summary>
    public abstract class SplusObject
    {
        public readonly SortedDictionary<uint, DigitalInput> m_DigitalInputList = new SortedDictionary<uint, DigitalInput>();
        public readonly SortedDictionary<uint, AnalogInput> m_AnalogInputList = new SortedDictionary<uint, AnalogInput>();
        public readonly SortedDictionary<uint, DigitalOutput> m_DigitalOutputList = new SortedDictionary<uint, DigitalOutput>();
        public readonly SortedDictionary<uint, AnalogOutput> m_AnalogOutputList = new SortedDictionary<uint, AnalogOutput>();
        public readonly SortedDictionary<uint, object> m_ParameterList = new SortedDictionary<uint, object>();
        protected SplusStructureBase NVRAM;

        protected SplusObject(string instanceName, string referenceId, CrestronStringEncoding encoding) { }

        public virtual void LogosSplusInitialize() { }
        public virtual void LogosSimplSharpInitialize() { }
        public virtual object FunctionMain(object obj) { return obj; }

        // The host calls the three start methods in order, so initialization is complete by then.
        protected void WaitForInitializationComplete() { }

        protected SplusExecutionContext SplusFunctionMainStartCode() { return new SplusExecutionContext(); }
        protected SplusExecutionContext SplusThreadStartCode(SignalEventArgs args) { return new SplusExecutionContext(); }
        protected SplusExecutionContext SplusSimplSharpDelegateThreadStartCode() { return new SplusExecutionContext(); }

        protected void ObjectCatchHandler(Exception e) { Console.Error.WriteLine(e); }
        protected void ObjectFinallyHandler() { }
        protected void ObjectFinallyHandler(SignalEventArgs args) { }
    }
}

namespace Crestron.Logos.SplusLibrary
{
    public static class Functions
    {
        public static int BoolToInt(bool value) { return value ? 1 : 0; }
        public static bool TestForTrue(int value) { return value != 0; }
        public static void Delay(int hundredths) { Thread.Sleep(hundredths * 10); }
    }
}

namespace Crestron.SimplSharp
{
    public class CCriticalSection
    {
        public void Enter() { Monitor.Enter(this); }
        public void Leave() { Monitor.Exit(this); }
    }

    public class CEvent
    {
        readonly AutoResetEvent handle = new AutoResetEvent(false);

        public void Close() { handle.Close(); }
        public bool Reset() { return handle.Reset(); }
        public bool Set() { return handle.Set(); }
        public bool Wait(int timeOutInMs) { return handle.WaitOne(timeOutInMs); }
    }

    public class CMutex
    {
        readonly Mutex mutex = new Mutex();

        public void Close() { mutex.Close(); }
        public void ReleaseMutex() { mutex.ReleaseMutex(); }
        public bool WaitForMutex() { return mutex.WaitOne(); }
    }
}
