// Does the runtime's part for one area module and one fan module, driven from standard input.
// Arguments: command processor id, area href, FADE_TIME, zone href. Line forms: see README.
using System;
using System.Linq;
using Crestron.Logos.SplusObjects;
using Lutron.Leap.CommLib.ProtocolSupport;
using Stubs;
using UserModule_LUTRON_RADIORA_3_AREA_CONTROL_;
using UserModule_LUTRON_RADIORA_3_FAN_CONTROL;

var processorId = ushort.Parse(args[0]);
var processor = new LightingProcessor(processorId);

// The order below is needed: LogosSplusInitialize creates the parameter list, the parameters are
// filled, and then the modules are started. The arguments and the parameters are in different
// orders: args[1] (href) goes to parameter 12, and args[2] (FADE_TIME) goes to parameter 11.
var area = new UserModuleClass_LUTRON_RADIORA_3_AREA_CONTROL_("area", "1", CrestronStringEncoding.Ascii);
area.LogosSplusInitialize();
((UShortParameter)area.m_ParameterList[10]).Value = processorId;
((ShortParameter)area.m_ParameterList[11]).Value = short.Parse(args[2]);
((UIntParameter)area.m_ParameterList[12]).Value = uint.Parse(args[1]);
area.LogosSimplSharpInitialize();
area.FunctionMain(null);
// Shows the outputs as they stand right after start-up, before any input line is read.
Print("area", area);

var fan = new UserModuleClass_LUTRON_RADIORA_3_FAN_CONTROL("fan", "2", CrestronStringEncoding.Ascii);
fan.LogosSplusInitialize();
((UShortParameter)fan.m_ParameterList[10]).Value = processorId;
((UIntParameter)fan.m_ParameterList[11]).Value = uint.Parse(args[3]);
fan.LogosSimplSharpInitialize();
fan.FunctionMain(null);
Print("fan", fan);

for (string line; (line = Console.ReadLine()) != null;)
{
    // RemoveEmptyEntries lets words be separated by runs of spaces without adding empty words.
    var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // "occupancy 5 Occupied" reports a sensor state for href 5. Only the area module is printed
    // after it, because only the area module watches occupancy.
    if (word.Length == 3 && word[0] == "occupancy" && uint.TryParse(word[1], out var href)
        && Enum.TryParse<OccupiedStateTypes>(word[2], out var state))
    {
        processor.ReportOccupancy(href, state);
        Print("area", area);
        continue;
    }
    // Any other line needs four words: module, signal kind, input index and value. For example,
    // "area digital 0 1" pushes digital input 0 of the area module.
    SplusObject module = word.Length != 4 ? null : word[0] == "area" ? area : word[0] == "fan" ? fan : null;
    if (module != null && uint.TryParse(word[2], out var index) && ushort.TryParse(word[3], out var value))
    {
        // A digital input runs its handlers only when it moves between zero and nonzero, so
        // writing 1 twice pushes once. An unknown kind or index ends up at "cannot read".
        if (word[1] == "digital" && module.m_DigitalInputList.TryGetValue(index, out var digital))
            digital.Value = value;
        else if (word[1] == "analog" && module.m_AnalogInputList.TryGetValue(index, out var analog))
            analog.Value = value;
        else
            module = null;
    }
    else
        module = null;
    if (module == null)
        Console.WriteLine($"cannot read: {line}");
    else
        Print(word[0], module);
}

// Outputs are listed in ascending index order because the lists are SortedDictionary instances.
static void Print(string name, SplusObject module)
{
    Console.WriteLine($"{name} digital: {string.Join(" ", module.m_DigitalOutputList.Values.Select(output => output.Value))}"
        + $"  analog: {string.Join(" ", module.m_AnalogOutputList.Values.Select(output => output.Value))}");
}
