// Small working replacement for the processor's communication library: only the members that the
// area and fan modules call. Components reach the LightingProcessor stand-in registered under their id.
using System;
using Lutron.Leap.CommLib.Event_Arguments;
using Lutron.Leap.CommLib.ProtocolSupport;
using Stubs;

namespace Lutron.Leap.CommLib.ProtocolSupport
{
    public enum OccupiedStateTypes { Unknown, Occupied, Unoccupied }

    // SetFanSpeed takes 0 to 4 in this order.
    public enum FanSpeedTypes { FanOff, FanLow, FanMedium, FanMediumHigh, FanHigh }
}

namespace Lutron.Leap.CommLib.Event_Arguments
{
    public class InitializationEventArgs(int payload) : EventArgs { public int Payload { get; } = payload; }
    public class DimLevelEventArgs(ushort payload) : EventArgs { public ushort Payload { get; } = payload; }
    public class OccupiedEventArgs(OccupiedStateTypes payload) : EventArgs { public OccupiedStateTypes Payload { get; } = payload; }
    public class FanSpeedEventArgs(FanSpeedTypes payload) : EventArgs { public FanSpeedTypes Payload { get; } = payload; }

    public delegate void InitializationEventHandler(object sender, InitializationEventArgs args);
    public delegate void DimLevelEventHandler(object sender, DimLevelEventArgs args);
    public delegate void OccupiedEventHandler(object sender, OccupiedEventArgs args);
    public delegate void FanSpeedEventHandler(object sender, FanSpeedEventArgs args);
}

namespace Lutron.Leap.CommLib.Components
{
    /// <summary>
    /// A component that commands one href on a processor and reports its initialization.
    /// </summary>
    public abstract class ProcessorComponent
    {
        protected LightingProcessor processor;
        protected uint href;

        public event InitializationEventHandler OnInitializationChange;

        // Finds the processor registered under processorId and reports initialization; false with none.
        protected bool Connect(ushort processorId, uint href)
        {
            processor = LightingProcessor.Find(processorId);
            if (processor == null)
                return false;
            this.href = href;
            OnInitializationChange?.Invoke(this, new InitializationEventArgs(1));
            return true;
        }
    }

    public class AreaControlComponent : ProcessorComponent
    {
        public event DimLevelEventHandler OnDimLevelChange;

        // Below zero until a fade time is set.
        public int FadeTime { get; set; } = -1;

        public void Configure(ushort processorId, uint href)
        {
            if (Connect(processorId, href))
                processor.Levels.Watch(href, level => OnDimLevelChange?.Invoke(this, new DimLevelEventArgs(level)));
        }

        public void SetDimLevel(ushort level) { processor?.SetDimLevel(href, level, FadeTime); }
    }

    public class AreaComponent
    {
        public event OccupiedEventHandler OnOccupancyChange;

        public void Configure(ushort processorId, uint href)
        {
            LightingProcessor.Find(processorId)?.Occupancy.Watch(href, state => OnOccupancyChange?.Invoke(this, new OccupiedEventArgs(state)));
        }
    }

    public class FanComponent : ProcessorComponent
    {
        public event FanSpeedEventHandler OnFanSpeedChange;

        public void Configure(ushort processorId, uint href)
        {
            if (Connect(processorId, href))
                processor.FanSpeeds.Watch(href, speed => OnFanSpeedChange?.Invoke(this, new FanSpeedEventArgs(speed)));
        }

        public void SetFanSpeed(ushort speed) { processor?.SetFanSpeed(href, (FanSpeedTypes)speed); }
    }
}
