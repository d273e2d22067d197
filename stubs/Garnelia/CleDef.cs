// Stand-in for the vendor's shared definitions: the UI language code the controller keeps (Garnelia.CleDef).
namespace Garnelia.CleDef
{
    /// <summary>UI language as read from the controller, in the order the callers' switches list them.</summary>
    public enum UI_Language : byte
    {
        system, en_us, en_gb, es, de, it, ja, ko, zh_cn, zh_tw, fr_fr, fr_ca, pt_br, pt_pt, tr_tr, th_th, vi_vn, ru, ja_ep
    }
}
