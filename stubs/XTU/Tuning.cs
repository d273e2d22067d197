// Stand-in for the Intel XTU SDK: tuning controls (Intel.Overclocking.SDK.Tuning), kept in the XtuState file.
using System.Collections.Generic;
using System.Linq;

namespace Intel.Overclocking.SDK.Tuning
{
    public partial interface ITuningLibrary
    {
        /// <summary>Sets a control's active value; false for an unknown control or an unsupported value.</summary>
        bool Tune(uint id, decimal value, bool rebootRequired);

        bool ApplyChanges(bool rebootRequired);
    }

    public partial class TuningLibrary : ITuningLibrary
    {
        public static ITuningLibrary Instance { get; } = new TuningLibrary();

        public bool Tune(uint id, decimal value, bool rebootRequired)
        {
            ClientTuningControl control = new TuningInfo().GetAvailableControls().Find(x => x.Id == id);
            if (control == null)
                return false;
            if (control.SupportedValues.Count > 0 && !control.SupportedValues.Contains(value))
                return false;
            XtuState.WriteActive(id, value);
            return true;
        }

        /// <summary>Values are kept as Tune sets them; this reports whether the store is there to hold them.</summary>
        public bool ApplyChanges(bool rebootRequired)
        {
            return XtuState.Exists();
        }
    }

    public partial class TuningInfo
    {
        public List<ClientTuningControl> GetAvailableControls()
        {
            return XtuState.Read("control").Select(r => new ClientTuningControl
            {
                Id = XtuState.Id(r[1]),
                DefaultValue = r.Length > 2 ? XtuState.Number(r[2]) : 0,
                RequiresReboot = r.Length > 3 && r[3] == "1",
                SupportedValues = r.Length > 4
                    ? r[4].Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries).Select(XtuState.Number).ToList()
                    : new List<decimal>()
            }).ToList();
        }
    }

    public partial class ClientTuningControl
    {
        public uint Id { get; set; }
        public decimal DefaultValue { get; set; }
        public bool RequiresReboot { get; set; }
        public List<decimal> SupportedValues { get; set; }

        /// <summary>The value last tuned for this control, else its default.</summary>
        public decimal ActiveValue
        {
            get { return XtuState.Active(Id) ?? DefaultValue; }
        }

        public decimal GetMaxPossibleValue()
        {
            return SupportedValues.Count > 0 ? SupportedValues.Max() : DefaultValue;
        }
    }

    /// <summary>Control ids under the names CPU_XTU uses (the numbers the models use for the same controls).</summary>
    public enum TuningControlsIDs : uint
    {
        ActiveSpeedRatioMin = 0,
        BusClockSpeed = 1,
        ActiveSpeedRatio = 29,
    }

    /// <summary>Control ids under the names 002's OverClockModel uses; numbers from the ids its log lines name.</summary>
    public enum TuningControlIds : uint
    {
        CpuMaximumNonTurboRatio = 0,
        VoltageOverrideValue = 2,
        PowerLimit1Value = 48,
        PowerLimit2Value = 49,
        PowerLimit1TimeValue = 66,
        CpuVrVoltageLimit = 102,
        CpuCore0Ratio = 29, CpuCore1Ratio = 30, CpuCore2Ratio = 31, CpuCore3Ratio = 32, CpuCore4Ratio = 42,
        CpuCore5Ratio = 43, CpuCore6Ratio = 96, CpuCore7Ratio = 97, CpuCore8Ratio = 107, CpuCore9Ratio = 108,
        CpuCore10Ratio = 4500, CpuCore11Ratio, CpuCore12Ratio, CpuCore13Ratio, CpuCore14Ratio, CpuCore15Ratio,
        CpuCore16Ratio, CpuCore17Ratio, CpuCore18Ratio, CpuCore19Ratio, CpuCore20Ratio, CpuCore21Ratio,
        CpuCore22Ratio, CpuCore23Ratio, CpuCore24Ratio, CpuCore25Ratio,
    }
}
