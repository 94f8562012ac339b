using System.Linq;
using Crestron.Logos.SplusObjects;
using Lutron.Leap.CommLib.ProtocolSupport;
using Stubs;
using UserModule_LUTRON_RADIORA_3_AREA_CONTROL_;
using UserModule_LUTRON_RADIORA_3_FAN_CONTROL;
using Xunit;

public class AreaControlTests
{
    const uint Href = 5;

    // Starts the module as the runtime does: parameters 10 to 12 are processor id, FADE_TIME and href.
    static UserModuleClass_LUTRON_RADIORA_3_AREA_CONTROL_ Start(ushort processorId, short fadeTime)
    {
        var area = new UserModuleClass_LUTRON_RADIORA_3_AREA_CONTROL_("area", "1", CrestronStringEncoding.Ascii);
        area.LogosSplusInitialize();
        ((UShortParameter)area.m_ParameterList[10]).Value = processorId;
        ((ShortParameter)area.m_ParameterList[11]).Value = fadeTime;
        ((UIntParameter)area.m_ParameterList[12]).Value = Href;
        area.LogosSimplSharpInitialize();
        area.FunctionMain(null);
        return area;
    }

    [Fact]
    public void StartReportsInitializedAndFadeTimeParameter()
    {
        // This processor is created only for its registration; without it the module could not
        // connect and output 0 would not report initialization.
        new LightingProcessor(1);
        var area = Start(1, 300);

        // Digital output 0 reports initialization, and analog output 1 echoes the FADE_TIME
        // parameter.
        Assert.Equal(1, area.m_DigitalOutputList[0].Value);
        Assert.Equal(300, area.m_AnalogOutputList[1].Value);
    }

    [Fact]
    public void DimLevelIsSentWhileHeldAndOnReleaseOnlyWhenItDiffers()
    {
        var processor = new LightingProcessor(2);
        var area = Start(2, 0);
        var setDimLevel = area.m_DigitalInputList[0];
        var dimLevel = area.m_AnalogInputList[0];

        // While digital input 0 is held, each dim level change is sent: 30000 and then 40000 make
        // two commands. Analog output 0 follows the level the processor reports back.
        setDimLevel.Value = 1;
        dimLevel.Value = 30000;
        Assert.Equal(30000, processor.Levels[Href]);
        dimLevel.Value = 40000;
        Assert.Equal(40000, processor.Levels[Href]);
        Assert.Equal(40000, area.m_AnalogOutputList[0].Value);
        // Releasing sends nothing here because the last level sent, 40000, already equals the
        // input.
        setDimLevel.Value = 0;
        Assert.Equal(2, processor.CommandCount);

        // A change while released is not sent. The next push and release sends it because 10000
        // differs from 40000, which makes the third command.
        dimLevel.Value = 10000;
        Assert.Equal(2, processor.CommandCount);
        setDimLevel.Value = 1;
        setDimLevel.Value = 0;
        Assert.Equal(3, processor.CommandCount);
        Assert.Equal(10000, processor.Levels[Href]);
        Assert.Equal(10000, area.m_AnalogOutputList[0].Value);
    }

    [Fact]
    public void FadeTimeUpTo14400IsAppliedAndAboveIsIgnored()
    {
        var processor = new LightingProcessor(3);
        var area = Start(3, 0);
        var fadeTime = area.m_AnalogInputList[1];

        // 14400 is accepted, and 14401 leaves the earlier value in place. The dim command that
        // follows carries 14400 as its fade time.
        fadeTime.Value = 14400;
        Assert.Equal(14400, area.m_AnalogOutputList[1].Value);
        fadeTime.Value = 14401;
        Assert.Equal(14400, area.m_AnalogOutputList[1].Value);

        area.m_DigitalInputList[0].Value = 1;
        area.m_AnalogInputList[0].Value = 20000;
        Assert.Equal(14400, processor.FadeTimes[Href]);
    }

    [Fact]
    public void OccupancyDrivesOccupiedAndVacant()
    {
        var processor = new LightingProcessor(4);
        var area = Start(4, 0);
        ushort[] OccupiedAndVacant() => new[] { area.m_DigitalOutputList[1].Value, area.m_DigitalOutputList[2].Value };

        // Before any report, the href's occupancy is the enum default, Unknown, so both outputs
        // are low.
        Assert.Equal(new ushort[] { 0, 0 }, OccupiedAndVacant());
        processor.ReportOccupancy(Href, OccupiedStateTypes.Occupied);
        Assert.Equal(new ushort[] { 1, 0 }, OccupiedAndVacant());
        processor.ReportOccupancy(Href, OccupiedStateTypes.Unoccupied);
        Assert.Equal(new ushort[] { 0, 1 }, OccupiedAndVacant());
        processor.ReportOccupancy(Href, OccupiedStateTypes.Unknown);
        Assert.Equal(new ushort[] { 0, 0 }, OccupiedAndVacant());
    }
}

public class FanControlTests
{
    [Fact]
    public void EachButtonSetsItsSpeedAndOnlyItsStatusOutput()
    {
        const uint href = 7;
        var processor = new LightingProcessor(11);
        var fan = new UserModuleClass_LUTRON_RADIORA_3_FAN_CONTROL("fan", "2", CrestronStringEncoding.Ascii);
        fan.LogosSplusInitialize();
        ((UShortParameter)fan.m_ParameterList[10]).Value = 11;
        ((UIntParameter)fan.m_ParameterList[11]).Value = href;
        fan.LogosSimplSharpInitialize();
        fan.FunctionMain(null);
        // Skip(1) drops output 0, the initialization flag, and leaves the five status outputs in
        // FanSpeedTypes order.
        ushort[] Statuses() => fan.m_DigitalOutputList.Values.Skip(1).Select(output => output.Value).ToArray();

        Assert.Equal(1, fan.m_DigitalOutputList[0].Value);
        // The initial speed is the default FanOff, so only its status output is high.
        Assert.Equal(new ushort[] { 1, 0, 0, 0, 0 }, Statuses());
        // Button index n maps to FanSpeedTypes value n. The buttons go from high to low, so each
        // press changes the speed from the one before, and the first press moves away from FanOff.
        foreach (uint button in new uint[] { 4, 3, 2, 1, 0 })
        {
            fan.m_DigitalInputList[button].Value = 1;
            fan.m_DigitalInputList[button].Value = 0;
            Assert.Equal((FanSpeedTypes)button, processor.FanSpeeds[href]);
            Assert.Equal(Enumerable.Range(0, 5).Select(i => (ushort)(i == button ? 1 : 0)), Statuses());
        }
    }
}
