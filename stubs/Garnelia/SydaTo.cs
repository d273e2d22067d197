// Stand-in for the vendor's shared definitions: UI language and memory form factor (Garnelia.SydaTo).
namespace Garnelia.SydaTo
{
    /// <summary>UI language as read from the controller; the same codes as Garnelia.CleDef.UI_Language.</summary>
    public enum UI_Language : byte
    {
        system, en_us, en_gb, es, de, it, ja, ko, zh_cn, zh_tw, fr_fr, fr_ca, pt_br, pt_pt, tr_tr, th_th, vi_vn, ru, ja_ep
    }

    /// <summary>Win32_PhysicalMemory.FormFactor codes.</summary>
    public enum FormFactor : ushort
    {
        SODIMM = 12
    }
}
