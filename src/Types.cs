/*
 * Declares the value types that stand for native C++ objects. Each has no fields and only an
 * explicit Size, and the code in Module1 reaches their contents through byte offsets from a
 * pointer. Each size must therefore cover the offsets that code uses, such as 24 bytes for the
 * three-pointer byte vectors or 56 for Pinpad. The one-byte types with no data are tags or empty
 * objects, passed only to choose an overload or as a target pointer. Most enums name few or no
 * members, so the values they carry are plain integers here.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct ae { }
    /// <summary>
    /// 32 bytes. The Pinpad constructor reads the capacity at +24. When it is 16 or more, the
    /// constructor takes the text from the pointer at +0; otherwise the text lies in the first 16
    /// bytes themselves, so the text stays inline while the capacity is below 16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct basic_string { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct ctype { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct ah { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct ai { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct ak { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct al { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct am { }
    /// <summary>
    /// 24 bytes are exactly the three eight-byte pointers that _Tidy(ao*) frees and nulls. fn and
    /// hq are cast to ao and to each other, so all three must keep this size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)] [NativeCppClass] internal struct ao { }
    /// <summary>
    /// Holds one byte pointer; the _Assign overloads read it by reinterpreting the value's address.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct ap { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct bad_cast { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct set { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct bw { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct cd { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct ce { }
    [StructLayout(LayoutKind.Sequential, Size = 96)] [NativeCppClass] internal struct cf { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct cg { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct cj { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct ck { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct cn { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct co { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct _Container_base0 { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct cs { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct da { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct db { }
    /// <summary>
    /// One eight-byte owning pointer. After _Tidy frees it the field is null, so the container is
    /// left empty, not dangling.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct dc { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct de { }
    [StructLayout(LayoutKind.Sequential, Size = 72)] [NativeCppClass] internal struct dh { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct _Unique_ptr_base { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct dp { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct dq { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct ds { }
    /// <summary>
    /// Holds one basic_string pointer. _Copy_impl advances it one string at a time, 32 bytes per
    /// step, so a range of three strings spans 96 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct ee { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct eh { }
    /// <summary>
    /// Same eight bytes as dc, which _Tidy(eo*) relies on when it casts to dc; ez and fc below rely
    /// on the same size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct eo { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct ep { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] [NativeCppClass] internal struct regex_traits { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct eu { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct exception { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct ez { }
    /// <summary>
    /// 16 bytes, two eight-byte pointers; dtor(_Fac_node*) deletes only the second.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct _Fac_node { }
    /// <summary>
    /// One byte with no data; dtor is called on it through a null pointer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct _Fac_tidy_reg_t { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct fb { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct fc { }
    /// <summary>
    /// Passed to _Uninit_copy as a pointer but never read there.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct fe { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct ff { }
    [StructLayout(LayoutKind.Sequential, Size = 80)] [NativeCppClass] internal struct _Node_class { }
    /// <summary>
    /// Same 24-byte layout as ao. _Assign(fn*) reuses the held block when its end minus its first
    /// is at least the new length: assigning 10 bytes into a 16-byte block sets last to first+10
    /// and allocates nothing.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)] [NativeCppClass] internal struct fn { }
    [StructLayout(LayoutKind.Sequential, Size = 48)] [NativeCppClass] internal struct _Node_str { }
    /// <summary>
    /// One byte whose content is never read. It is passed by value only to select an _Assign
    /// overload, as op_Assign does with default.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct forward_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct gb { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct gd { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct ge { }
    /// <summary>
    /// One pointer, which op_Assign(gg*) copies as is, so both sides then point at the same target.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct gg { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct gh { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct gj { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct gk { }
    [StructLayout(LayoutKind.Sequential, Size = 80)] [NativeCppClass] internal struct gl { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct gm { }
    [StructLayout(LayoutKind.Sequential, Size = 64)] [NativeCppClass] internal struct gn { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct go { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct gp { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct gq { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct gr { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct gt { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct gu { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct _Parser { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct gz { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct _Builder { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct he { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct hf { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct hg { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct hh { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] [NativeCppClass] internal struct hm { }
    /// <summary>
    /// 16 bytes: a node pointer at +0 and a bool at +8. _Insert_nohint sets the bool true when it
    /// creates the node and false when the value was already present.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct pair { }
    /// <summary>
    /// 16 bytes: a root pointer at +0 and a ulong count at +8, which grows by one only when
    /// _Insert_nohint adds a node. An empty tree has a null root.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct _Tree { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct hp { }
    /// <summary>
    /// 24 bytes like ao. op_Assign(hq*) reads only the first and last pointers of the right side,
    /// so that side's spare capacity is never copied.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)] [NativeCppClass] internal struct hq { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct hr { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct hs { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct ht { }
    /// <summary>
    /// 32 bytes, with the uint value at +28 filling the last four. With a root holding 7, inserting
    /// 5 follows the link at +0, inserting 9 follows the link at +16, and inserting 7 stops at the
    /// root without allocating.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct _Tree_node { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct hz { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct ic { }
    [StructLayout(LayoutKind.Sequential, Size = 72)] [NativeCppClass] internal struct ie { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct ih { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct ii { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct il { }
    [StructLayout(LayoutKind.Sequential, Size = 64)] [NativeCppClass] internal struct im { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct io { }
    // The format flags are the int at +24, where stubs/nativo.c's setf reads and writes them.
    [StructLayout(LayoutKind.Sequential, Size = 72)] [NativeCppClass] internal struct ios_base { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct iq { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct it { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct iu { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct iv { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct iw { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct iy { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct ja { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct kj { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct kr { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct ks { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct kv { }
    [StructLayout(LayoutKind.Sequential, Size = 80)] [NativeCppClass] internal struct ky { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct lb { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct lc { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct ld { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct ln { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct _Locinfo { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct default_delete { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct unique_ptr { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] [NativeCppClass] internal struct _Node_base { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct _Nonscalar_ptr_iterator_tag { }
    /// <summary>
    /// One byte with no data. Module1 keeps one static instance, aep, and _Insert_nohint takes one
    /// by value without reading it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct _Not_a_node_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct _Tgt_state_t
    {
        /// <summary>
        /// 16 bytes. _Uninit_copy copies each element whole by struct assignment, so copying n
        /// groups moves 16n bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct _Grp_t { }
    }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct locale
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct _Locimp { }
        [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct facet { }
        [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct id { }
    }
    internal static class regex_constants { internal enum error_type { } }
    /// <summary>
    /// Only two members are named here; other values can still be held as plain integers.
    /// </summary>
    internal enum _Node_type { _N_str = 6, _N_class = 7 }
    /// <summary>
    /// _Fl_none is zero, so default(_Node_flags) equals it.
    /// </summary>
    internal enum _Node_flags { _Fl_none }
}

namespace DalvanoCpp
{
    [StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct PinpadGenerica { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct Excepcion { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct Exception { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct API { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct Conector { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct Connector { }
}

namespace DalvanoCpp.Verifone
{
    [StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct Vx810 { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct Vx820 { }
}

namespace DalvanoCpp.Ingenico
{
    [StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct IPP320 { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct IPP350 { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct ISC250 { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct ISC250i { }
}

namespace d
{
    /// <summary>
    /// Eight bytes. _Initialize treats the start of a LanguageSupport as a gcroot and assigns its
    /// message string there, so LanguageSupport, below, must be at least this large.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct gcroot { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct LanguageSupport { }
}

/// <summary>
/// 56 bytes: the port handle in bytes 0 to 8, the 32-byte name in 8 to 40, Configuracion in 40 to
/// 48, the uint maxTiempo in 48 to 52, and four bytes the constructor leaves alone. PinpadDalvano,
/// PinpadIngenico and PinpadVerifone have the same size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 56)] [NativeCppClass] internal struct Pinpad { internal enum ModoEntrada { } }
[StructLayout(LayoutKind.Sequential, Size = 56)] [NativeCppClass] internal struct PinpadDalvano { }
[StructLayout(LayoutKind.Sequential, Size = 56)] [NativeCppClass] internal struct PinpadIngenico { }
[StructLayout(LayoutKind.Sequential, Size = 56)] [NativeCppClass] internal struct PinpadVerifone { }
/// <summary>
/// Eight bytes, copied whole into the Pinpad. The constructor reads the uint at +0 and the bytes at
/// +4, +5 and +6, but not +7.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct Configuracion { }
/// <summary>
/// 28 bytes, the Win32 DCB size. The Pinpad constructor writes 28 into the first uint, DCBlength,
/// before GetCommState, so the size here and that constant must agree.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)] [NativeCppClass] internal struct _DCB { }
/// <summary>
/// Five uints, matching the Win32 COMMTIMEOUTS layout. The constructor sets the ones at +8 and +16
/// and keeps the other three as GetCommTimeouts returned them.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)] [NativeCppClass] internal struct _COMMTIMEOUTS { }
[StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct Comando { }
[StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct ComandoIngenico { }
[StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct ComandoVER { }
[StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct ComandoDSP { }
[StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct ComandoVerifone { }
[StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct ComandoQ8 { }
[StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct ComandoZ10 { }
[StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct ComandoConParametros { }
[StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct ComandoENQ { }
[StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct Comando72 { }
[StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct ComandoC25 { }
[StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct ComandoC12 { }
[StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct ComandoZ11 { }
[StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct ComandoC14 { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct RespuestaC30 { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct _Collvec { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct tm { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct _OVERLAPPED { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct _SECURITY_ATTRIBUTES { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct _COMSTAT { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct _EXCEPTION_POINTERS { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct _s__ThrowInfo { }
internal enum CURLcode { }
/// <summary>
/// Values 0, 1 and 2. A static field of this type starts as __uninitialized, and
/// DefaultDomain_Initialize moves it straight to __initialized.
/// </summary>
internal enum __enative_startup_state { __uninitialized, __initializing, __initialized }
