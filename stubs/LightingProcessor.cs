// Plain stand-in for the lighting processor, a device: it keeps the state of each area and fan zone,
// applies the commands that the components send and takes occupancy reports as a sensor gives them.
using System;
using System.Collections.Generic;
using Lutron.Leap.CommLib.ProtocolSupport;

namespace Stubs
{
    public class LightingProcessor
    {
        static readonly Dictionary<ushort, LightingProcessor> registered = new Dictionary<ushort, LightingProcessor>();

        public readonly HrefStates<ushort> Levels = new HrefStates<ushort>();
        public readonly HrefStates<int> FadeTimes = new HrefStates<int>();
        public readonly HrefStates<OccupiedStateTypes> Occupancy = new HrefStates<OccupiedStateTypes>();
        public readonly HrefStates<FanSpeedTypes> FanSpeeds = new HrefStates<FanSpeedTypes>();
        public int CommandCount;

        public LightingProcessor(ushort commandProcessorId)
        {
            lock (registered)
                registered[commandProcessorId] = this;
        }

        internal static LightingProcessor Find(ushort commandProcessorId)
        {
            lock (registered)
                return registered.GetValueOrDefault(commandProcessorId);
        }

        internal void SetDimLevel(uint href, ushort level, int fadeTime)
        {
            Console.WriteLine($"SetDimLevel href {href} level {level} fade {fadeTime}");
            CommandCount++;
            FadeTimes[href] = fadeTime;
            Levels[href] = level;
        }

        internal void SetFanSpeed(uint href, FanSpeedTypes speed)
        {
            Console.WriteLine($"SetFanSpeed href {href} speed {speed}");
            CommandCount++;
            FanSpeeds[href] = speed;
        }

        public void ReportOccupancy(uint href, OccupiedStateTypes state) { Occupancy[href] = state; }
    }

    /// <summary>
    /// One kind of state for every href, reported to each watcher of that href when it changes.
    /// </summary>
    public class HrefStates<T>
    {
        readonly Dictionary<uint, T> values = new Dictionary<uint, T>();
        event Action<uint, T> Changed;

        public T this[uint href]
        {
            get { lock (values) return values.GetValueOrDefault(href); }
            internal set
            {
                lock (values)
                    values[href] = value;
                Changed?.Invoke(href, value);
            }
        }

        // Reports the current state of href at once, then every change to it.
        internal void Watch(uint href, Action<T> report)
        {
            report(this[href]);
            Changed += (changed, value) => { if (changed == href) report(value); };
        }
    }
}
