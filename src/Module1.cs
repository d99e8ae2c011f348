/*
 * Holds the module-wide static state, the native imports and the small helper routines that the
 * rest of the program calls, all as one partial class. Managed code reaches a native library
 * through Cdecl imports named after C runtime, C++ library, comm-port and libcurl functions, and
 * the helpers wrap those imports: fixed-size node allocators with overflow checks, pointer-copying
 * iterator and equality routines, hex and BCD digit conversions, and pad and command overloads
 * that return fixed values. Module load runs through LanguageSupport: Initialize counts itself in
 * AllDomains_Count, stores a phase message in a GCHandle-backed gcroot before each step, and on
 * failure rolls back and rethrows with the last stored message. Unload runs once per initialized
 * cycle, gated by Interlocked.Exchange on Uninitialized. Exit lists are created only once the
 * reference-counted AtExitLock object exists, and __global_lock and __global_unlock take its
 * monitor only while it does.
 */
using System;
using System.Diagnostics;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Threading;
using d;
using std;

namespace d
{
    internal partial class Module1
    {
        /// <summary>
        /// FixedAddressValueType keeps each of these static value-type fields at one address for
        /// the life of the application domain, so a field's address can be handed to native code
        /// and stays valid across garbage collections.
        /// </summary>
        [FixedAddressValueType]
        internal static d.Progress.State bmb;

        /// <summary>
        /// Once-only gate for LanguageSupport_DomainUnload: Interlocked.Exchange sets it to 1, and
        /// only the caller that saw 0 goes on to tear down. cxy puts it back to 0, which reopens
        /// the gate for another cycle.
        /// </summary>
        [FixedAddressValueType]
        internal static int Uninitialized;

        /// <summary>
        /// cya resets bll to default(Progress.State); blt, bmb and blq have matching resets in cyb,
        /// cyc and cyd.
        /// </summary>
        [FixedAddressValueType]
        internal static d.Progress.State bll;

        /// <summary>
        /// cxz resets bln to false.
        /// </summary>
        [FixedAddressValueType]
        internal static bool bln;

        [FixedAddressValueType]
        internal static d.Progress.State blt;

        /// <summary>
        /// AtExitLock_AddRef and AtExitLock_RemoveRef change this with plain ++ and --, not
        /// Interlocked calls, and a count that falls back to 0 triggers AtExitLock__lock_Destruct.
        /// </summary>
        [FixedAddressValueType]
        internal static int AtExitLock__ref_count;

        /// <summary>
        /// LanguageSupport_DomainUnload does nothing while this is 0, and cxx sets it back to 0.
        /// </summary>
        [FixedAddressValueType]
        internal static int Initialized;

        [FixedAddressValueType]
        internal static d.Progress.State blq;

        /// <summary>
        /// Set to 32 by _initatexit_app_domain together with the 256-byte list it allocates.
        /// </summary>
        [FixedAddressValueType]
        internal static ulong __exit_list_size_app_domain;

        /// <summary>
        /// Holds a GCHandle as a raw pointer. AtExitLock__handle turns it back into a handle, and
        /// null means unset.
        /// </summary>
        [FixedAddressValueType]
        internal static unsafe void* AtExitLock__lock;

        /// <summary>
        /// Start of the encoded appdomain exit list, set by _initatexit_app_domain. It is a void*
        /// because Mono cannot load a field or local whose type points at a function pointer.
        /// </summary>
        [FixedAddressValueType]
        internal static unsafe void* __onexitbegin_app_domain;

        /// <summary>
        /// Set to the same encoded value as __onexitbegin_app_domain when the list is created, so
        /// begin equal to end describes a list with no entries yet.
        /// </summary>
        [FixedAddressValueType]
        internal static unsafe void* __onexitend_app_domain;

        /// <summary>
        /// DecodePointer reverses EncodePointer. The exit-list start pointers are stored in encoded
        /// form, so a value read back from __onexitbegin_app_domain or __onexitbegin_m is not a
        /// usable address until it has been passed through DecodePointer.
        /// </summary>
        [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
        [SecurityCritical]
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void* DecodePointer(void* Ptr);

        [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
        [SecurityCritical]
        [SuppressUnmanagedCodeSecurity]
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        public unsafe static extern void* EncodePointer(void* Ptr);

        /// <summary>
        /// These imports go to libnativo.so, built from stubs/nativo.c beside the assembly, and
        /// through it to libc. Their behaviour lives on the native side.
        /// </summary>
        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std.locale.id* czt(std.locale.id* p0, ulong p1);

        /// <summary>
        /// Every import from the native library sets SetLastError = true, so the runtime captures
        /// the native last-error value right after the call and Marshal.GetLastWin32Error can read
        /// it before another native call overwrites it.
        /// </summary>
        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void* @new(ulong p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int __CxxQueryExceptionSize();

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe int __CxxDetectRethrow(void* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void delete(void* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void czu(void* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void* memmove(void* p0, void* p1, ulong p2);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void czv(sbyte* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void czw(sbyte* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std.exception* czx(std.exception* p0, std.exception* p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern void _Xbad_alloc();

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe sbyte* czz(int p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe sbyte* daa(int p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void dab(std._Container_base0* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void dac(std._Container_base0* p0, std._Container_base0* p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void* memchr(void* p0, int p1, ulong p2);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std._Locinfo* dad(std._Locinfo* p0, sbyte* p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void dae(std._Locinfo* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe _Collvec* daf(std._Locinfo* p0, _Collvec* p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe ulong dag(std.locale.id* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std.locale.facet* dah(std.locale.facet* p0, ulong p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void dai(std.locale.facet* p0);

        /// <summary>
        /// MarshalAs(UnmanagedType.U1) on the return reads the result as a one-byte bool instead of
        /// the default four-byte Win32 BOOL; the same attribute appears on every bool return and
        /// bool parameter crossing into the native library.
        /// </summary>
        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        [return: MarshalAs(UnmanagedType.U1)]
        internal static extern unsafe bool @is(std.ctype* p0, short p1, sbyte p2);

        /// <summary>
        /// Both ctype overloads of tolower bind to the single entry point ctype_tolower, one with
        /// two arguments and one with three, while the one-argument int tolower further down binds
        /// by its own name.
        /// </summary>
        [DllImport("nativo", EntryPoint = "ctype_tolower", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe sbyte tolower(std.ctype* p0, sbyte p1);

        [DllImport("nativo", EntryPoint = "ctype_tolower", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe sbyte* tolower(std.ctype* p0, sbyte* p1, sbyte* p2);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe ulong dal(std.locale.facet** p0, std.locale* p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        [return: MarshalAs(UnmanagedType.U1)]
        internal static extern unsafe bool dam(std.ios_base* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe sbyte* dan(std.ak* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void dao(std.al* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void dap(std.am* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void daq(std.ah* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe sbyte* dar(std.al* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe sbyte* das(std.al* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void dat(std.al* p0, int p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void dau(std.al* p0, int p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std.am* dav(std.am* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe sbyte* daw(std.al* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std.ah* dax(std.ah* p0, ushort* p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std.ah* dax(std.ah* p0, uint* p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe sbyte* day(std.al* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe sbyte* daz(std.al* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe sbyte* dba(std.al* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void dbb(std.al* p0, sbyte* p1, sbyte* p2, sbyte* p3);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe sbyte* dbc(std.al* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void dbd(std.al* p0, sbyte* p1, sbyte* p2);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void dbd(std.al* p0, sbyte* p1, sbyte* p2, sbyte* p3);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std.ah* dbe(std.ah* p0, std.al* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std.al* dbf(std.al* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe ulong _Strxfrm(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3, _Collvec* p4);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe sbyte* strchr(sbyte* p0, int p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void free(void* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe int _Strcoll(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3, _Collvec* p4);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std.locale._Locimp* dbg();

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern void dbh(int p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern void dbi(int p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std.bad_cast* dbj(std.bad_cast* p0, sbyte* p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void _Xregex_error(std.regex_constants.error_type p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void* realloc(void* p0, ulong p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std.locale._Locimp* dbl([MarshalAs(UnmanagedType.U1)] bool p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void* dbm(ulong p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe int dbn(std.ios_base* p0);

        /// <summary>
        /// Masked form: the manipulators left, right and hex call this with a flag value and a
        /// field mask, while uppercase uses the one-argument form bound to setf2.
        /// </summary>
        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe int setf(std.ios_base* p0, int p1, int p2);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe long dbp(std.ios_base* p0, long p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std.ai* dbq(std.ai* p0, std.al* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void dbr(std.ai* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe sbyte dbs(std.am* p0, sbyte p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std.ai* dbt(std.ai* p0, uint p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std.ai* dbt(std.ai* p0, ulong p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe long _time64(long* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe tm* _localtime64(long* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe ulong strftime(sbyte* p0, ulong p1, sbyte* p2, tm* p3);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern long _Xtime_get_ticks();

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int isdigit(int p0);

        /// <summary>
        /// cnv_hex reaches this overload because its sbyte argument widens to int; the ctype
        /// overloads need a std.ctype* as their first argument and cannot match a single character.
        /// </summary>
        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int tolower(int p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe CURLcode curl_easy_perform(void* p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void* curl_easy_init();

        /// <summary>
        /// The one-argument setf binds to its own entry point, setf2, so it and the masked setf
        /// share a C# name but reach two different native functions.
        /// </summary>
        [DllImport("nativo", EntryPoint = "setf2", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe int setf(std.ios_base* p0, int p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void dbu(std.am* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std.ln* dbv(std.ln* p0, long p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        [return: MarshalAs(UnmanagedType.U1)]
        internal static extern unsafe bool dbw(std.ios_base* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe int dbx(std.ios_base* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe long dbp(std.ios_base* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void dby(std.am* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std.al* dbz(std.am* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std.ai* dbt(std.ai* p0, ushort p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe sbyte dbs(std.am* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std.ai* dca(std.am* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void dcb(std.ai* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe std.ai* dcc(std.ai* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe int dcd(std.al* p0, sbyte p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe long dce(std.al* p0, sbyte* p1, long p2);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        [return: MarshalAs(UnmanagedType.U1)]
        internal static extern bool dcf();

        /// <summary>
        /// The comm-port imports here keep Win32 names and parameter shapes but bind to the native
        /// library named in their DllImport, not to KERNEL32 as EncodePointer and DecodePointer do.
        /// </summary>
        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe int CloseHandle(void* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe int PurgeComm(void* p0, uint p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe int GetCommTimeouts(void* p0, _COMMTIMEOUTS* p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe int SetCommMask(void* p0, uint p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe int SetCommTimeouts(void* p0, _COMMTIMEOUTS* p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe int SetCommState(void* p0, _DCB* p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe int EscapeCommFunction(void* p0, uint p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe int GetCommState(void* p0, _DCB* p1);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe int ClearCommError(void* p0, uint* p1, _COMSTAT* p2);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe int SetupComm(void* p0, uint p1, uint p2);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void* CreateFileA(sbyte* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern void Sleep(uint p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void* _getFiberPtrId();

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern void _amsg_exit(int p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern void __security_init_cookie();

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern void _cexit();

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

        [DllImport("nativo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern void terminate();

        internal static unsafe void delete(void* A_0, void* A_1)
        {
        }

        /// <summary>
        /// Dalvano pad set-up delegates entirely to the shared Pinpad constructor, passing port,
        /// configuration and timeout unchanged.
        /// </summary>
        internal unsafe static void ctor(PinpadDalvano* b, std.basic_string* puerto, Configuracion* config, uint maxTiempo)
        {
            // The pad constructors pass their arguments on to the shared Pinpad constructor
            // through a pointer cast, so each pad object must begin with its Pinpad part for that
            // constructor to write into the right memory.
            ctor((Pinpad*)b, puerto, config, maxTiempo);
        }

        internal unsafe static void bnt(PinpadDalvano* b, bool* indLlaveInyectada, std.basic_string* numeroSerie, std.basic_string* versionPinpad)
        {
        }

        internal unsafe static void bnu(PinpadDalvano* b, std.basic_string* texto)
        {
        }

        internal unsafe static void bnv(PinpadDalvano* b, uint montoTransaccion, uint montoCashback, std.basic_string* codigoMoneda, [MarshalAs(UnmanagedType.U1)] bool indTransManual, uint maxTiempo, std.basic_string* track1, std.basic_string* track2, std.basic_string* codigoSeguridad, Pinpad.ModoEntrada* modoEntrada, std.basic_string* tarjetahabiente, std.basic_string* numeroTarjeta, std.basic_string* fechaExpiracion, bool* indCapturaNIP, std.basic_string* tagsEMV, std.basic_string* emvAID, std.basic_string* emvAPN, std.basic_string* emvAL, std.basic_string* emvARQC)
        {
        }

        internal unsafe static void bnw(PinpadDalvano* b, std.basic_string* modoEntrada, std.basic_string* codigoProc, std.basic_string* codigoAut, std.basic_string* codigoEmisor, std.basic_string* tagsEMV, std.basic_string* resultado, std.basic_string* emvTVR, std.basic_string* emvTSI)
        {
        }

        internal unsafe static void bnx(PinpadDalvano* b, std.basic_string* numeroSerie, std.basic_string* criptograma)
        {
        }

        internal unsafe static void bny(PinpadDalvano* b, std.basic_string* numeroSerie, std.basic_string* llave, std.basic_string* crc32)
        {
        }

        internal unsafe static void bnz(PinpadDalvano* b, std.basic_string* numeroSerie)
        {
        }

        internal unsafe static void boa(PinpadDalvano* b, std.basic_string* numeroSerie, std.basic_string* listaBines, std.basic_string* crc32)
        {
        }

        internal unsafe static void dtor(std.basic_string* b)
        {
            // The arguments true and 0 are the same ones assign(basic_string*, basic_string*)
            // passes to _Tidy before copying, so destruction and the first step of assignment
            // clear the string the same way.
            _Tidy(b, true, 0uL);
        }

        /// <summary>
        /// Copies the first pointer-sized field of b into c and returns c, so the result lives in
        /// storage the caller supplied; bqr, cav, cft, cgh, both begin overloads and ckg follow the
        /// same pattern.
        /// </summary>
        internal unsafe static std.ce* bov(std.cd* b, std.ce* c)
        {
            *(void**)c = *(void**)b;
            return c;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool op_Equality(std.bw* b, std.bw* _Right)
        {
            // Two values are equal exactly when their first pointer-sized fields hold the same
            // address; no other field is compared. Every op_Equality overload here works this way.
            return *(void**)b == *(void**)_Right;
        }

        /// <summary>
        /// Only _Pnode is stored, in b's first field; _Plist is accepted but not kept, and the same
        /// holds for each ctor of this shape below.
        /// </summary>
        internal unsafe static std.cj* ctor(std.cj* b, std.cf* _Pnode, std.ck* _Plist)
        {
            *(std.cf**)b = _Pnode;
            return b;
        }

        internal unsafe static void destroy(std.co* b, std.cf** _Ptr)
        {
        }

        /// <summary>
        /// __unnamed001 only selects the overload by its pointer type; its value is never read, so
        /// callers can pass null.
        /// </summary>
        internal unsafe static std.cf* _Allocate(ulong _Count, std.cf* __unnamed001)
        {
            // A count of 0 leaves result null and skips both @new and _Xbad_alloc, so _Allocate(0,
            // ...) returns null without reporting an error.
            void* result = null;
            if (_Count != 0L)
            {
                // 192153584101141162 is the largest count for which _Count * 96 still fits in 64
                // bits (2^64 / 96 is about 1.92e17). A larger count would wrap the size and
                // allocate a short block, so _Xbad_alloc is called instead and null returned.
                if (192153584101141162uL < _Count)
                {
                    _Xbad_alloc();
                    return null;
                }
                // Example: a _Count of 3 asks @new for 3 × 96 = 288 bytes.
                result = @new(_Count * 96);
                // Both the overflow branch and a failed allocation end in _Xbad_alloc and then
                // return null. Callers must still accept a null result.
                if (result == null)
                {
                    _Xbad_alloc();
                    return null;
                }
            }
            return (std.cf*)result;
        }

        /// <summary>
        /// Returns 3 for any pad without reading b; bpr below does the same.
        /// </summary>
        internal unsafe static uint bpq(Pinpad* b)
        {
            return 3u;
        }

        internal unsafe static uint bpr(Pinpad* b)
        {
            return 3u;
        }

        /// <summary>
        /// Fixed value of 4096 for Ingenico pads; the Dalvano variant below uses 8192.
        /// </summary>
        internal unsafe static uint bpy(PinpadIngenico* b)
        {
            return 4096u;
        }

        /// <summary>
        /// Same 4096 as bpy, and b is not read.
        /// </summary>
        internal unsafe static uint bqb(PinpadVerifone* b)
        {
            return 4096u;
        }

        /// <summary>
        /// Fixed value of 8192 for Dalvano pads, twice that of Ingenico and Verifone.
        /// </summary>
        internal unsafe static uint bqe(PinpadDalvano* b)
        {
            return 8192u;
        }

        internal unsafe static std.db* bqr(std.da* b, std.db* c)
        {
            *(void**)c = *(void**)b;
            return c;
        }

        internal unsafe static void dtor(std.dc* b)
        {
            _Tidy(b);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool op_Equality(std.cs* b, std.cs* _Right)
        {
            return *(void**)b == *(void**)_Right;
        }

        /// <summary>
        /// Frees the block whose address sits in b's first field; b itself is not freed and the
        /// field is not cleared. The dtor overloads for cg, gh, hr, hs, ht, kv and gm do the same.
        /// </summary>
        internal unsafe static void dtor(std.de* b)
        {
            delete(*(void**)b);
        }

        internal unsafe static void dtor(std.cg* b)
        {
            delete(*(void**)b);
        }

        /// <summary>
        /// The node memory goes straight to delete with no destructor run on it first, so whatever
        /// the node holds must already have been released before this is called.
        /// </summary>
        internal unsafe static void _Freenode(std.cn* b, std.cf* _Pnode)
        {
            delete(_Pnode);
        }

        internal unsafe static std.dq* ctor(std.dq* b, std.dh* _Pnode, std.dp* _Plist)
        {
            *(std.dh**)b = _Pnode;
            return b;
        }

        internal unsafe static void destroy(std.ds* b, std.dh** _Ptr)
        {
        }

        internal unsafe static std.dh* _Allocate(ulong _Count, std.dh* __unnamed001)
        {
            void* result = null;
            // Zero count returns null without any allocation, as in the 96-byte overload.
            if (_Count != 0L)
            {
                // 256204778801521550 × 72 = 18446744073709551600, the largest multiple of 72 below
                // 2^64, so one more element would wrap the 64-bit byte count to a small value.
                if (256204778801521550uL < _Count)
                {
                    _Xbad_alloc();
                    return null;
                }
                result = @new(_Count * 72);
                if (result == null)
                {
                    _Xbad_alloc();
                    return null;
                }
            }
            return (std.dh*)result;
        }

        /// <summary>
        /// Assignment from _Right. Self-assignment is skipped, because _Tidy would clear b before
        /// _Assign_rv could copy from it.
        /// </summary>
        internal unsafe static std.basic_string* assign(std.basic_string* b, std.basic_string* _Right)
        {
            if (b != _Right)
            {
                _Tidy(b, true, 0uL);
                _Assign_rv(b, _Right);
            }
            return b;
        }

        internal unsafe static void dtor(std.eo* b)
        {
            _Tidy(b);
        }

        internal unsafe static std.ae* ctor(std.ae* b, sbyte* _Parg, std._Container_base0* _Pstring)
        {
            *(sbyte**)b = _Parg;
            return b;
        }

        /// <summary>
        /// Maps bits 1, 2, 4 and 8 of _Mode onto a different layout: bit 1 clear gives 4, bit 2
        /// clear gives 2, bit 8 gives 8 and bit 4 gives 0x10, and any other bit is dropped.
        /// Example: _Mode 0xA (bits 2 and 8 set) gives 4 | 8 = 12, and _Mode 1 gives 0 | 2 = 2.
        /// </summary>
        internal unsafe static int but(std.eu* b, int _Mode)
        {
            int num = ((_Mode & 0x1) != 0) ? 0 : 4;
            if ((_Mode & 0x2) == 0)
            {
                num |= 2;
            }
            if ((_Mode & 0x8) != 0)
            {
                num |= 8;
            }
            if ((_Mode & 0x4) != 0)
            {
                num |= 0x10;
            }
            return num;
        }

        internal unsafe static void dtor(std.ez* b)
        {
            _Tidy(b);
        }

        /// <summary>
        /// An fb is cleaned up by treating its address as an fc, so it gets exactly the _Tidy that
        /// dtor(std.fc*) runs.
        /// </summary>
        internal unsafe static void dtor(std.fb* b)
        {
            _Tidy((std.fc*)b);
        }

        internal unsafe static void dtor(std.fc* b)
        {
            _Tidy(b);
        }

        /// <summary>
        /// uint elements need no destruction, so the range is left as it is and the allocator is
        /// not used.
        /// </summary>
        internal unsafe static void _Destroy_range(uint* _First, uint* _Last, std.ff* _Al)
        {
        }

        /// <summary>
        /// Picks the overload that takes a _Nonscalar_ptr_iterator_tag; b is filled in by that
        /// overload and then returned as the result.
        /// </summary>
        internal unsafe static std.ee* _Copy_impl(std.ee* b, std.ee _First, std.ee _Last, std.ee _Dest)
        {
            _Copy_impl(b, _First, _Last, _Dest, default(std._Nonscalar_ptr_iterator_tag));
            return b;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool isctype(std.regex_traits* b, sbyte _Ch, short _Fx)
        {
            if (_Fx != -1)
            {
                return @is(_Getctype(b), _Fx, _Ch);
            }
            return _Ch == 95 || @is(_Getctype(b), 263, _Ch);
        }

        internal unsafe static std._Tgt_state_t._Grp_t* _Uninitialized_copy(std._Tgt_state_t._Grp_t* _First, std._Tgt_state_t._Grp_t* _Last, std._Tgt_state_t._Grp_t* _Dest, std.fe* _Al)
        {
            return _Uninit_copy(_First, _Last, _Dest, _Al, default(std._Nonscalar_ptr_iterator_tag));
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool byn(std.eh* b, sbyte _E1, sbyte _E2)
        {
            // Both characters go through tolower of the ctype found through the regex_traits
            // pointer in b's first field, and the result is true when the two lowered values
            // match; _Getctype is called once for each character. cem below repeats this for a gd.
            return tolower(_Getctype(*(std.regex_traits**)b), _E1) == tolower(_Getctype(*(std.regex_traits**)b), _E2);
        }

        internal unsafe static void dtor(std.fn* b)
        {
            _Tidy(b);
        }

        internal unsafe static void assign(std.fn* b, std.ap _First, std.ap _Last)
        {
            _Assign(b, _First, _Last, default(std.forward_iterator_tag));
        }

        /// <summary>
        /// Turns one digit character into its value in the given base, or -1 if it is not a digit
        /// there. Base 8 accepts '0' to '7'; any other base accepts '0' to '9'; base 16 also
        /// accepts 'a' to 'f' and 'A' to 'F'. Example: value(b, 'F', 16) is 70 - 55 = 15, and
        /// value(b, '9', 8) is -1.
        /// </summary>
        internal unsafe static int value(std.ep* b, sbyte ch, int @base)
        {
            if (@base != 8)
            {
                if (48 <= ch && ch <= 57)
                {
                    return ch - 48;
                }
                if (@base == 16)
                {
                    // (byte)(ch + 159) is ch - 97 wrapped into 0..255, so a result of 0..5 means
                    // 'a' to 'f' and ch - 87 gives 10..15; the next test does the same for 'A' to
                    // 'F' with ch - 55. Example: 'c' (99) gives 12.
                    if ((byte)(ch + 159) <= 5)
                    {
                        return ch - 87;
                    }
                    if ((byte)(ch + 191) <= 5)
                    {
                        return ch - 55;
                    }
                }
                // Reached by any non-digit in a base other than 16, and by letters outside a-f and
                // A-F in base 16.
                return -1;
            }
            // (byte)(ch + 208) is ch - 48 wrapped into 0..255, so only '0' to '7' stay at 7 or
            // below; '8' and '9' give -1 here although other bases accept them.
            if ((byte)(ch + 208) > 7)
            {
                return -1;
            }
            return ch - 48;
        }

        /// <summary>
        /// Assignment through assign over the whole range: from offset 0 with a count of
        /// ulong.MaxValue, meaning "to the end". Self-assignment is a no-op.
        /// </summary>
        internal unsafe static std.basic_string* op_Assign(std.basic_string* b, std.basic_string* _Right)
        {
            if (b != _Right)
            {
                assign(b, _Right, 0uL, ulong.MaxValue);
            }
            return b;
        }

        internal unsafe static void dtor(std.gh* b)
        {
            delete(*(void**)b);
        }

        internal unsafe static std.gk* cav(std.gj* b, std.gk* c)
        {
            *(void**)c = *(void**)b;
            return c;
        }

        /// <summary>
        /// Returns c as given; b is neither read nor written. cph below has the same shape.
        /// </summary>
        internal unsafe static std.gp* caz(std.gp* b, std.gp* c)
        {
            return c;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool op_Equality(std.gb* b, std.gb* _Right)
        {
            return *(void**)b == *(void**)_Right;
        }

        internal unsafe static void _Freenode(std.go* b, std.gn* _Pnode)
        {
            delete(_Pnode);
        }

        internal unsafe static std.gr* ctor(std.gr* b, std.gn* _Pnode, std.gq* _Plist)
        {
            *(std.gn**)b = _Pnode;
            return b;
        }

        internal unsafe static std.gt* ctor(std.gt* b, std.gl* _Pnode, std.gu* _Plist)
        {
            *(std.gl**)b = _Pnode;
            return b;
        }

        internal unsafe static std.gn* _Allocate(ulong _Count, std.gn* __unnamed001)
        {
            void* result = null;
            if (_Count != 0L)
            {
                // 288230376151711743 is 2^58 - 1; times 64 that is 2^64 - 64, while 2^58 itself
                // would wrap the byte count to 0.
                if (288230376151711743uL < _Count)
                {
                    _Xbad_alloc();
                    return null;
                }
                result = @new(_Count * 64);
                if (result == null)
                {
                    _Xbad_alloc();
                    return null;
                }
            }
            return (std.gn*)result;
        }

        /// <summary>
        /// The error type goes straight to _Xregex_error and b is never read, so what happens after
        /// a parse error is decided on the native side.
        /// </summary>
        internal unsafe static void _Error(std._Parser* b, std.regex_constants.error_type _Err)
        {
            _Xregex_error(_Err);
        }

        internal unsafe static void destroy(std.gz* b, std.gl** _Ptr)
        {
        }

        internal unsafe static std.gl* _Allocate(ulong _Count, std.gl* __unnamed001)
        {
            void* result = null;
            if (_Count != 0L)
            {
                // 230584300921369395 × 80 = 18446744073709551600, the largest multiple of 80 below
                // 2^64; one more element would wrap.
                if (230584300921369395uL < _Count)
                {
                    _Xbad_alloc();
                    return null;
                }
                result = @new(_Count * 80);
                if (result == null)
                {
                    _Xbad_alloc();
                    return null;
                }
            }
            return (std.gl*)result;
        }

        /// <summary>
        /// Allocates and constructs an 80-byte node, then hands it to _Link_node. The flag records
        /// whether construction finished. If ctor throws, the finally block frees the raw memory so
        /// it does not leak, and the exception still propagates.
        /// </summary>
        internal unsafe static void _Add_class(std._Builder* b)
        {
            std._Node_class* ptr = (std._Node_class*)@new(80uL);
            bool flag = false;
            std._Node_class* node;
            try
            {
                if (ptr != null)
                {
                    node = ctor(ptr, std._Node_type._N_class, std._Node_flags._Fl_none);
                    flag = true;
                }
                else
                {
                    // A null result from @new is passed on as a null node rather than raising an
                    // error here, so _Link_node must accept null.
                    node = null;
                    flag = true;
                }
            }
            finally
            {
                // flag is false only when ctor threw. After a normal construction the node is owned
                // by _Link_node and must not be deleted here.
                if (!flag)
                {
                    delete(ptr);
                }
            }
            // _Link_node runs after the finally block has finished, so if it throws, the
            // constructed node is no longer covered by the delete in this method.
            _Link_node(b, (std._Node_base*)node);
        }

        /// <summary>
        /// Same construct-or-free pattern as _Add_class for a 48-byte node built by its ctor. The
        /// raw block is deleted only if the constructor threw.
        /// </summary>
        internal unsafe static void _Add_str_node(std._Builder* b)
        {
            std._Node_str* ptr = (std._Node_str*)@new(48uL);
            bool flag = false;
            std._Node_str* node;
            try
            {
                if (ptr != null)
                {
                    node = ctor(ptr, std._Node_flags._Fl_none);
                    flag = true;
                }
                else
                {
                    node = null;
                    flag = true;
                }
            }
            finally
            {
                if (!flag)
                {
                    delete(ptr);
                }
            }
            // As in _Add_class, ownership of the node passes to _Link_node here, including when
            // node is null.
            _Link_node(b, (std._Node_base*)node);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool cem(std.gd* b, sbyte _E1, sbyte _E2)
        {
            return tolower(_Getctype(*(std.regex_traits**)b), _E1) == tolower(_Getctype(*(std.regex_traits**)b), _E2);
        }

        internal unsafe static void assign(std.fn* b, sbyte* _First, sbyte* _Last)
        {
            _Assign(b, _First, _Last, default(std.forward_iterator_tag));
        }

        internal unsafe static void ces(std.fn* b, sbyte* _First, sbyte* _Last)
        {
            ces(b, _First, _Last, default(std.forward_iterator_tag));
        }

        internal unsafe static void dtor(std.ao* b)
        {
            _Tidy(b);
        }

        internal unsafe static std.pair* insert(std.set* b, std.pair* c, uint* _Val)
        {
            // The set is reinterpreted as a _Tree and handled exactly as the _Tree overload below
            // does: _Insert_nohint with false and aep, with c receiving the result.
            _Insert_nohint((std._Tree*)b, c, false, _Val, aep);
            return c;
        }

        internal unsafe static std.hg* cft(std._Tree* b, std.hg* c)
        {
            *(void**)c = *(void**)b;
            return c;
        }

        internal unsafe static void dtor(std.hr* b)
        {
            delete(*(void**)b);
        }

        internal unsafe static void dtor(std.hs* b)
        {
            delete(*(void**)b);
        }

        internal unsafe static void dtor(std.ht* b)
        {
            delete(*(void**)b);
        }

        internal unsafe static std.pair* insert(std._Tree* b, std.pair* c, uint* _Val)
        {
            _Insert_nohint(b, c, false, _Val, aep);
            return c;
        }

        internal unsafe static std.ic* cgh(std.hp* b, std.ic* c)
        {
            *(void**)c = *(void**)b;
            return c;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool op_Equality(std.hg* b, std.hg* _Right)
        {
            return *(void**)b == *(void**)_Right;
        }

        internal unsafe static std.il* begin(std.hq* b, std.il* c)
        {
            *(void**)c = *(void**)b;
            return c;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool op_Equality(std.he* b, std.he* _Right)
        {
            return *(void**)b == *(void**)_Right;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool op_Equality(std.hf* b, std.hf* _Right)
        {
            return *(void**)b == *(void**)_Right;
        }

        internal unsafe static void _Freenode(std.hz* b, std._Tree_node* _Pnode)
        {
            delete(_Pnode);
        }

        internal unsafe static std.ii* ctor(std.ii* b, std._Tree_node* _Pnode, std.ih* _Plist)
        {
            *(std._Tree_node**)b = _Pnode;
            return b;
        }

        internal unsafe static void _Freenode(std.io* b, std.im* _Pnode)
        {
            delete(_Pnode);
        }

        internal unsafe static std.hh* begin(std.ao* b, std.hh* c)
        {
            *(void**)c = *(void**)b;
            return c;
        }

        internal unsafe static std.iq* ctor(std.iq* b, std.ie* _Pnode, std.iw* _Plist)
        {
            *(std.ie**)b = _Pnode;
            return b;
        }

        internal unsafe static std.it* ctor(std.it* b, std.im* _Pnode, std.iy* _Plist)
        {
            *(std.im**)b = _Pnode;
            return b;
        }

        /// <summary>
        /// Stores only the byte pointer in b's first field; _Pvector is accepted but not kept.
        /// </summary>
        internal unsafe static std.ja* ctor(std.ja* b, byte* _Parg, std._Container_base0* _Pvector)
        {
            *(byte**)b = _Parg;
            return b;
        }

        internal unsafe static void destroy(std.iu* b, std._Tree_node** _Ptr)
        {
        }

        internal unsafe static void destroy(std.iv* b, std.ie** _Ptr)
        {
        }

        internal unsafe static std._Tree_node* _Allocate(ulong _Count, std._Tree_node* __unnamed001)
        {
            void* result = null;
            if (_Count != 0L)
            {
                // 576460752303423487 is 2^59 - 1; times 32 that is 2^64 - 32, and 2^59 would wrap
                // the byte count to 0.
                if (576460752303423487uL < _Count)
                {
                    _Xbad_alloc();
                    return null;
                }
                result = @new(_Count * 32);
                if (result == null)
                {
                    _Xbad_alloc();
                    return null;
                }
            }
            return (std._Tree_node*)result;
        }

        /// <summary>
        /// Same 72-byte rule as for dh: the same overflow bound, and null for a count of 0.
        /// </summary>
        internal unsafe static std.ie* _Allocate(ulong _Count, std.ie* __unnamed001)
        {
            void* result = null;
            if (_Count != 0L)
            {
                if (256204778801521550uL < _Count)
                {
                    _Xbad_alloc();
                    return null;
                }
                result = @new(_Count * 72);
                if (result == null)
                {
                    _Xbad_alloc();
                    return null;
                }
            }
            return (std.ie*)result;
        }

        /// <summary>
        /// Same 64-byte rule as for gn: the count is limited to 2^58 - 1, and a count of 0 yields
        /// null.
        /// </summary>
        internal unsafe static std.im* _Allocate(ulong _Count, std.im* __unnamed001)
        {
            void* result = null;
            if (_Count != 0L)
            {
                if (288230376151711743uL < _Count)
                {
                    _Xbad_alloc();
                    return null;
                }
                result = @new(_Count * 64);
                if (result == null)
                {
                    _Xbad_alloc();
                    return null;
                }
            }
            return (std.im*)result;
        }

        internal unsafe static std.ks* ckg(std.kr* b, std.ks* c)
        {
            *(void**)c = *(void**)b;
            return c;
        }

        /// <summary>
        /// Assignment goes through the gg overload on the same two addresses, and b is returned so
        /// assignments can be chained.
        /// </summary>
        internal unsafe static std.ge* op_Assign(std.ge* b, std.ge* _Right)
        {
            op_Assign((std.gg*)b, (std.gg*)_Right);
            return b;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool op_Equality(std.kj* b, std.kj* _Right)
        {
            return *(void**)b == *(void**)_Right;
        }

        internal unsafe static void dtor(std.kv* b)
        {
            delete(*(void**)b);
        }

        internal unsafe static void dtor(std.gm* b)
        {
            delete(*(void**)b);
        }

        internal unsafe static std.lc* ctor(std.lc* b, std.ky* _Pnode, std.lb* _Plist)
        {
            *(std.ky**)b = _Pnode;
            return b;
        }

        internal unsafe static void destroy(std.ld* b, std.ky** _Ptr)
        {
        }

        /// <summary>
        /// Same 80-byte rule as for gl: the same overflow bound, and null for a count of 0.
        /// </summary>
        internal unsafe static std.ky* _Allocate(ulong _Count, std.ky* __unnamed001)
        {
            void* result = null;
            if (_Count != 0L)
            {
                if (230584300921369395uL < _Count)
                {
                    _Xbad_alloc();
                    return null;
                }
                result = @new(_Count * 80);
                if (result == null)
                {
                    _Xbad_alloc();
                    return null;
                }
            }
            return (std.ky*)result;
        }

        /// <summary>
        /// Sets a flag value within a field mask on the stream state: 64 within mask 448. right and
        /// hex use the same call shape with other values.
        /// </summary>
        internal unsafe static std.ios_base* left(std.ios_base* _Iosbase)
        {
            setf(_Iosbase, 64, 448);
            return _Iosbase;
        }

        /// <summary>
        /// 448 is 64 + 128 + 256, so this 128 and the 64 used by left both lie inside the same mask
        /// passed to setf.
        /// </summary>
        internal unsafe static std.ios_base* right(std.ios_base* _Iosbase)
        {
            setf(_Iosbase, 128, 448);
            return _Iosbase;
        }

        /// <summary>
        /// Turns a nibble into a character: 0 to 9 become '0' to '9'; 10 to 15 become 'A' to 'F'
        /// unless indBCD is set; anything else becomes 63, '?'. Examples: getHex(12, false) is 67
        /// 'C', getHex(12, true) is '?', getHex(20, false) is '?'.
        /// </summary>
        internal unsafe static sbyte getHex(byte b, [MarshalAs(UnmanagedType.U1)] bool indBCD)
        {
            if (b <= 9)
            {
                return (sbyte)(b + 48);
            }
            return (sbyte)((!indBCD && b <= 15) ? (b + 55) : 63);
        }

        /// <summary>
        /// Inverse of getHex for one character: digits and both letter cases a-f give 0 to 15, and
        /// any other character gives 0, the same as '0'. Example: getBin('b') is 98 - 87 = 11, and
        /// getBin('G') is 0.
        /// </summary>
        internal unsafe static byte getBin(sbyte c)
        {
            if ((byte)(c + 208) <= 9u)
            {
                return (byte)(c - 48);
            }
            if ((byte)(c + 191) <= 5u)
            {
                return (byte)(c - 55);
            }
            if ((byte)(c + 159) <= 5u)
            {
                return (byte)(c - 87);
            }
            return 0;
        }

        /// <summary>
        /// Packs a value into one BCD byte with the tens in the high nibble and the units in the
        /// low nibble, after clamping to 99. Examples: 42 gives 0x42 (66), 7 gives 0x07, and 150 is
        /// clamped to 99 and gives 0x99 (153).
        /// </summary>
        internal static byte cnvByteBCD(uint valor)
        {
            valor = (valor <= 99) ? valor : 99;
            uint num = valor / 10u;
            return (byte)(valor - num * 10u + num * 16u);
        }

        /// <summary>
        /// Swaps the two bytes of val: the low byte is moved up by multiplying by 256 and the high
        /// byte is moved down by dividing by 256. Example: 0x1234 becomes 0x3412.
        /// </summary>
        internal static ushort invertirWord(ushort val)
        {
            return (ushort)((byte)val * 256 + (byte)(val / 256));
        }

        /// <summary>
        /// Reverses all four bytes: the byte-swapped high word becomes the low word and the
        /// byte-swapped low word is shifted into the high word. Example: 0x12345678 becomes 0x3412
        /// + 0x78560000 = 0x78563412.
        /// </summary>
        internal static uint invertirDword(uint val)
        {
            return invertirWord((ushort)(val >> 16)) + (uint)(invertirWord((ushort)val) << 16);
        }

        /// <summary>
        /// Digits give 0 to 9. Every other character is lowered and 87 taken off, so 'B' gives 98 -
        /// 87 = 11, but there is no range check: 'g' gives 16 and ' ' gives -55.
        /// </summary>
        internal static sbyte cnv_hex(sbyte c)
        {
            if (isdigit(c) != 0)
            {
                return (sbyte)(c - 48);
            }
            return (sbyte)(tolower(c) - 87);
        }

        /// <summary>
        /// Assignment is done by the Excepcion overload on the same addresses, and b is returned
        /// for chaining.
        /// </summary>
        [SpecialName]
        internal unsafe static DalvanoCpp.Exception* op_Assign(DalvanoCpp.Exception* b, DalvanoCpp.Exception* _Right)
        {
            op_Assign((DalvanoCpp.Excepcion*)b, (DalvanoCpp.Excepcion*)_Right);
            return b;
        }

        /// <summary>
        /// Nothing is copied from _Right here or in the Conector and Connector overloads below; b
        /// is returned as it is so chained assignment still compiles.
        /// </summary>
        internal unsafe static DalvanoCpp.API* op_Assign(DalvanoCpp.API* b, DalvanoCpp.API* _Right)
        {
            return b;
        }

        internal unsafe static DalvanoCpp.Conector* op_Assign(DalvanoCpp.Conector* b, DalvanoCpp.Conector* _Right)
        {
            return b;
        }

        internal unsafe static DalvanoCpp.Connector* op_Assign(DalvanoCpp.Connector* b, DalvanoCpp.Connector* _Right)
        {
            return b;
        }

        /// <summary>
        /// Each model type from here on is destroyed and assigned through the basic_string routines
        /// on its own address, so each one relies on its data starting with a basic_string; any
        /// change to their layout must keep that string at offset 0.
        /// </summary>
        internal unsafe static void dtor(DalvanoCpp.PinpadGenerica* b)
        {
            _Tidy((std.basic_string*)b, true, 0uL);
        }

        internal unsafe static DalvanoCpp.PinpadGenerica* op_Assign(DalvanoCpp.PinpadGenerica* b, DalvanoCpp.PinpadGenerica* _Right)
        {
            op_Assign((std.basic_string*)b, (std.basic_string*)_Right);
            return b;
        }

        internal unsafe static void dtor(DalvanoCpp.Verifone.Vx810* b)
        {
            _Tidy((std.basic_string*)b, true, 0uL);
        }

        internal unsafe static DalvanoCpp.Verifone.Vx810* op_Assign(DalvanoCpp.Verifone.Vx810* b, DalvanoCpp.Verifone.Vx810* _Right)
        {
            op_Assign((std.basic_string*)b, (std.basic_string*)_Right);
            return b;
        }

        internal unsafe static void dtor(DalvanoCpp.Verifone.Vx820* b)
        {
            _Tidy((std.basic_string*)b, true, 0uL);
        }

        internal unsafe static DalvanoCpp.Verifone.Vx820* op_Assign(DalvanoCpp.Verifone.Vx820* b, DalvanoCpp.Verifone.Vx820* _Right)
        {
            op_Assign((std.basic_string*)b, (std.basic_string*)_Right);
            return b;
        }

        internal unsafe static void dtor(DalvanoCpp.Ingenico.IPP320* b)
        {
            _Tidy((std.basic_string*)b, true, 0uL);
        }

        internal unsafe static DalvanoCpp.Ingenico.IPP320* op_Assign(DalvanoCpp.Ingenico.IPP320* b, DalvanoCpp.Ingenico.IPP320* _Right)
        {
            op_Assign((std.basic_string*)b, (std.basic_string*)_Right);
            return b;
        }

        internal unsafe static void dtor(DalvanoCpp.Ingenico.IPP350* b)
        {
            _Tidy((std.basic_string*)b, true, 0uL);
        }

        internal unsafe static DalvanoCpp.Ingenico.IPP350* op_Assign(DalvanoCpp.Ingenico.IPP350* b, DalvanoCpp.Ingenico.IPP350* _Right)
        {
            op_Assign((std.basic_string*)b, (std.basic_string*)_Right);
            return b;
        }

        internal unsafe static void dtor(DalvanoCpp.Ingenico.ISC250* b)
        {
            _Tidy((std.basic_string*)b, true, 0uL);
        }

        internal unsafe static DalvanoCpp.Ingenico.ISC250* op_Assign(DalvanoCpp.Ingenico.ISC250* b, DalvanoCpp.Ingenico.ISC250* _Right)
        {
            op_Assign((std.basic_string*)b, (std.basic_string*)_Right);
            return b;
        }

        internal unsafe static void dtor(DalvanoCpp.Ingenico.ISC250i* b)
        {
            _Tidy((std.basic_string*)b, true, 0uL);
        }

        internal unsafe static DalvanoCpp.Ingenico.ISC250i* op_Assign(DalvanoCpp.Ingenico.ISC250i* b, DalvanoCpp.Ingenico.ISC250i* _Right)
        {
            op_Assign((std.basic_string*)b, (std.basic_string*)_Right);
            return b;
        }

        /// <summary>
        /// 3584 is 512 + 1024 + 2048, so the value 2048 lies inside the mask passed with it.
        /// </summary>
        internal unsafe static std.ios_base* hex(std.ios_base* _Iosbase)
        {
            setf(_Iosbase, 2048, 3584);
            return _Iosbase;
        }

        /// <summary>
        /// Single-argument setf with the value 4; unlike the masked calls above, no field mask is
        /// passed.
        /// </summary>
        internal unsafe static std.ios_base* uppercase(std.ios_base* _Iosbase)
        {
            setf(_Iosbase, 4);
            return _Iosbase;
        }

        internal unsafe static std.iu* cph(std.iu* b, std.iu* c)
        {
            return c;
        }

        /// <summary>
        /// cpy and cpz answer true for any command and never read b.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool cpy(Comando* b)
        {
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool cpz(Comando* b)
        {
            return true;
        }

        internal unsafe static void cqb(ComandoIngenico* b)
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool cqe(ComandoIngenico* b)
        {
            return true;
        }

        internal unsafe static void dtor(ComandoVER* b)
        {
            // ComandoVER has no cleanup of its own; it is destroyed through the dtor of the base
            // type it is cast to, as ComandoQ8 and ComandoZ10 are further down.
            dtor((ComandoIngenico*)b);
        }

        /// <summary>
        /// cqs answers false for any command without reading b, like ctv, cvj, cvn, cvu and cvy
        /// below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool cqs(ComandoDSP* b)
        {
            return false;
        }

        internal unsafe static void ctor(PinpadIngenico* b, std.basic_string* puerto, Configuracion* config, uint maxTiempo)
        {
            ctor((Pinpad*)b, puerto, config, maxTiempo);
        }

        internal unsafe static void crm(PinpadIngenico* b, std.basic_string* modoEntrada, std.basic_string* codigoProc, std.basic_string* codigoAut, std.basic_string* codigoEmisor, std.basic_string* tagsEMV, std.basic_string* resultado, std.basic_string* emvTVR, std.basic_string* emvTSI)
        {
        }

        internal unsafe static void crn(PinpadIngenico* b, std.basic_string* numeroSerie, std.basic_string* criptograma)
        {
        }

        internal unsafe static void cro(PinpadIngenico* b, std.basic_string* numeroSerie, std.basic_string* llave, std.basic_string* crc32)
        {
        }

        internal unsafe static void crp(PinpadIngenico* b, std.basic_string* numeroSerie)
        {
        }

        internal unsafe static void crq(PinpadIngenico* b, std.basic_string* numeroSerie, std.basic_string* listaBines, std.basic_string* crc32)
        {
        }

        /// <summary>
        /// Hands ownership to the caller: the stored pointer is returned and b's field is set to
        /// null, so b no longer refers to the object. If b already held null, null is returned.
        /// </summary>
        internal unsafe static RespuestaC30* release(std.unique_ptr* b)
        {
            RespuestaC30* result = *(RespuestaC30**)b;
            *(RespuestaC30**)b = null;
            return result;
        }

        /// <summary>
        /// std.default_delete carries no state, so only the pointer is stored and _Dt is never
        /// read.
        /// </summary>
        internal unsafe static std._Unique_ptr_base* ctor(std._Unique_ptr_base* b, RespuestaC30* _Ptr, std.default_delete _Dt)
        {
            *(RespuestaC30**)b = _Ptr;
            return b;
        }

        internal unsafe static void dtor(ComandoQ8* b)
        {
            dtor((ComandoVerifone*)b);
        }

        internal unsafe static void dtor(ComandoZ10* b)
        {
            dtor((ComandoVerifone*)b);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool ctv(ComandoVerifone* b)
        {
            return false;
        }

        internal unsafe static void cub(ComandoConParametros* b)
        {
        }

        /// <summary>
        /// cuc and cud below answer true for any command without reading b.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool cuc(ComandoConParametros* b)
        {
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool cud(ComandoConParametros* b)
        {
            return true;
        }

        internal unsafe static void dtor(ComandoENQ* b)
        {
            ctx((ComandoVerifone*)b);
        }

        internal unsafe static void dtor(Comando72* b)
        {
            ctx((ComandoVerifone*)b);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool cvj(ComandoC25* b)
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool cvn(ComandoC12* b)
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool cvu(ComandoZ11* b)
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool cvy(ComandoC14* b)
        {
            return false;
        }

        internal unsafe static void ctor(PinpadVerifone* b, std.basic_string* puerto, Configuracion* config, uint maxTiempo)
        {
            ctor((Pinpad*)b, puerto, config, maxTiempo);
        }

        internal unsafe static std.hm* op_Assign(std.hm* b, std.hm* _Right)
        {
            op_Assign((std.hq*)b, (std.hq*)_Right);
            return b;
        }

        internal unsafe static void assign(std.ao* b, std.ap _First, std.ap _Last)
        {
            _Assign(b, _First, _Last, default(std.forward_iterator_tag));
        }

        /// <summary>
        /// tiempo is passed unchanged to the Sleep import; any unit or limit is set on the native
        /// side.
        /// </summary>
        internal static void pausa(uint tiempo)
        {
            Sleep(tiempo);
        }

        /// <summary>
        /// Returns false only when __native_dllmain_reason is 0 or 1, and true for any other value.
        /// Example: 2 gives true, 1 gives false, uint.MaxValue gives true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool cxk()
        {
            if (__native_dllmain_reason == uint.MaxValue)
            {
                return true;
            }
            return __native_dllmain_reason != 1 && __native_dllmain_reason != 0;
        }

        /// <summary>
        /// Each Throw helper here always throws, so a call to one never returns; Cleanup and
        /// Initialize rely on that to stop after reporting.
        /// </summary>
        internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
        {
            throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
        }

        internal static void ThrowModuleLoadException(string errorMessage)
        {
            throw new ModuleLoadException(errorMessage);
        }

        internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
        {
            throw new ModuleLoadException(errorMessage, innerException);
        }

        internal static void RegisterModuleUninitializer(EventHandler handler)
        {
            ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
        }

        /// <summary>
        /// The cookie is ignored and 0 is returned; the GC.KeepAlive call on a boxed int touches no
        /// state of this class.
        /// </summary>
        [SecuritySafeCritical]
        internal unsafe static int DefaultDomain_DoNothing(void* cookie)
        {
            GC.KeepAlive(int.MaxValue);
            return 0;
        }

        [SecuritySafeCritical]
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool DefaultDomain_NeedsInitialization()
        {
            // True when the native side still needs initialization in this context. The first case
            // applies when DefaultDomain_HasPerProcess holds and
            // DefaultDomain_InitializedPerProcess is not yet set. The second applies when
            // DefaultDomain_HasNative holds, DefaultDomain_InitializedNative is not set, and native
            // startup is still uninitialized.
            return (DefaultDomain_HasPerProcess() && !DefaultDomain_InitializedPerProcess) || (DefaultDomain_HasNative() && !DefaultDomain_InitializedNative && __native_startup_state == __enative_startup_state.__uninitialized);
        }

        /// <summary>
        /// True once DefaultDomain_Entered has been set, whatever the other DefaultDomain flags
        /// say.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool DefaultDomain_NeedsUninitialization()
        {
            return DefaultDomain_Entered;
        }

        /// <summary>
        /// Setting Initialized to 0 makes LanguageSupport_DomainUnload a no-op until initialization
        /// marks itself again.
        /// </summary>
        internal static void cxx()
        {
            Initialized = 0;
        }

        /// <summary>
        /// Reopens the once-only gate, so the next LanguageSupport_DomainUnload after
        /// initialization can run its teardown again.
        /// </summary>
        internal static void cxy()
        {
            Uninitialized = 0;
        }

        internal static void cxz()
        {
            bln = false;
        }

        internal static void cya()
        {
            bll = default(Progress.State);
        }

        internal static void cyb()
        {
            blt = default(Progress.State);
        }

        internal static void cyc()
        {
            bmb = default(Progress.State);
        }

        internal static void cyd()
        {
            blq = default(Progress.State);
        }

        /// <summary>
        /// Records the failure text for this phase before DefaultDomain_Initialize runs, so an
        /// exception from DefaultDomain_Initialize is reported as a default-appdomain failure.
        /// </summary>
        [SecurityCritical]
        internal unsafe static void InitializeDefaultAppDomain(LanguageSupport* b)
        {
            op_Assign((gcroot*)b, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
            DefaultDomain_Initialize();
        }

        /// <summary>
        /// Records the phase text, then registers LanguageSupport_DomainUnload to run when the
        /// module is uninitialized.
        /// </summary>
        [DebuggerStepThrough]
        [SecurityCritical]
        internal unsafe static void InitializeUninitializer(LanguageSupport* b)
        {
            op_Assign((gcroot*)b, "The C++ module failed to load during registration for the unload events.\n");
            // The EventHandler wraps the static LanguageSupport_DomainUnload, so the uninitializer
            // calls it with a source and arguments that it never reads.
            RegisterModuleUninitializer(new EventHandler(LanguageSupport_DomainUnload));
        }

        [SecurityCritical]
        internal static void LanguageSupport_UninitializeAppDomain()
        {
            _app_exit_callback();
        }

        /// <summary>
        /// Runs exit callbacks, then clears the state flags. _cexit and the reset of
        /// __native_startup_state happen only when DefaultDomain_InitializedNativeFromCCTOR was
        /// set, so the C runtime is torn down once, by whoever started it.
        /// </summary>
        [SecurityCritical]
        internal unsafe static int LanguageSupport__UninitializeDefaultDomain(void* cookie)
        {
            // The exit callbacks run first, while the flags still show the default domain as
            // initialized; the flags are cleared only after they return.
            _exit_callback();
            DefaultDomain_InitializedPerProcess = false;
            if (DefaultDomain_InitializedNativeFromCCTOR)
            {
                _cexit();
                __native_startup_state = __enative_startup_state.__uninitialized;
                DefaultDomain_InitializedNativeFromCCTOR = false;
            }
            // Cleared on both paths, whether or not this call tore down the C runtime.
            DefaultDomain_InitializedNative = false;
            return 0;
        }

        /// <summary>
        /// Unload handler. Interlocked.Exchange on Uninitialized lets only the first caller
        /// through, even if several unload events fire. Initialized must be nonzero, so nothing
        /// runs before initialization has marked itself.
        /// </summary>
        [SecurityCritical]
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        [PrePrepareMethod]
        internal static void LanguageSupport_DomainUnload(object source, EventArgs arguments)
        {
            // The && means Uninitialized is not touched while Initialized is 0, so an unload event
            // that arrives too early does not use up the once-only gate.
            if ((Initialized != 0) && (Interlocked.Exchange(ref Uninitialized, 1) == 0))
            {
                // AllDomains_Count counts active initializations. The decrement is read before
                // LanguageSupport_UninitializeAppDomain runs, and only the call that brings the
                // count to zero goes on to LanguageSupport_UninitializeDefaultDomain.
                bool flag = Interlocked.Decrement(ref AllDomains_Count) == 0;
                LanguageSupport_UninitializeAppDomain();
                if (flag)
                {
                    LanguageSupport_UninitializeDefaultDomain();
                }
            }
        }

        /// <summary>
        /// Rollback after a failed load: undoes the AllDomains_Count increment and runs the exit
        /// callbacks. If that cleanup itself throws, both exceptions are wrapped in one
        /// ModuleLoadExceptionHandlerException so the original failure is not lost.
        /// </summary>
        [DebuggerStepThrough]
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        [SecurityCritical]
        internal unsafe static void Cleanup(LanguageSupport* b, Exception innerException)
        {
            try
            {
                // Same counter step as LanguageSupport_DomainUnload: only the rollback that brings
                // AllDomains_Count to 0 also tears down the default domain.
                bool flag = Interlocked.Decrement(ref AllDomains_Count) == 0;
                LanguageSupport_UninitializeAppDomain();
                if (flag)
                {
                    LanguageSupport_UninitializeDefaultDomain();
                }
            }
            catch (Exception nestedException)
            {
                // The nested exception carries both the failure that started the rollback and the
                // one raised while rolling back, so Initialize's own ThrowModuleLoadException is
                // reached only when cleanup finished without throwing.
                ThrowNestedModuleLoadException(innerException, nestedException);
            }
            catch
            {
                // This clause handles thrown objects that are not Exception, so there is no
                // exception object to pass on and null takes its place.
                ThrowNestedModuleLoadException(innerException, null);
            }
        }

        [SecurityCritical]
        internal unsafe static LanguageSupport* ctor(LanguageSupport* b)
        {
            ctor((gcroot*)b);
            return b;
        }

        [SecurityCritical]
        internal unsafe static void dtor(LanguageSupport* b)
        {
            dtor((gcroot*)b);
        }

        [DebuggerStepThrough]
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        [SecurityCritical]
        internal unsafe static void Initialize(LanguageSupport* b)
        {
            // flag is false until AllDomains_Count has actually been incremented, which tells the
            // catch blocks whether there is anything to roll back.
            bool flag = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                // First message in the gcroot; each later phase of _Initialize may replace it with
                // its own text before it starts work.
                op_Assign((gcroot*)b, "The C++ module failed to load.\n");
                // The increment sits in the finally of a constrained region so it cannot be
                // interrupted by a thread abort between changing AllDomains_Count and setting flag.
                // Rollback then decrements only when the increment really happened.
                RuntimeHelpers.PrepareConstrainedRegions();
                try
                {
                }
                finally
                {
                    Interlocked.Increment(ref AllDomains_Count);
                    flag = true;
                }
                // Any exception from the load phases lands in the catch blocks below, with
                // AllDomains_Count already counted.
                _Initialize(b);
            }
            catch (Exception ex)
            {
                // Cleanup is called only if AllDomains_Count was incremented. Otherwise the counter
                // would be decremented without a matching increment.
                if (flag)
                {
                    Cleanup(b, ex);
                }
                // op_Implicit returns the text most recently stored in b, so the
                // ModuleLoadException names the phase that was running when the failure happened.
                ThrowModuleLoadException(op_Implicit((gcroot*)b), ex);
            }
            catch
            {
                if (flag)
                {
                    Cleanup(b, null);
                }
                // No exception object is available in this clause, so the ModuleLoadException is
                // raised without an inner exception.
                ThrowModuleLoadException(op_Implicit((gcroot*)b), null);
            }
        }

        /// <summary>
        /// Allocates a GCHandle with no target yet and stores it in b. op_Assign, op_Implicit and
        /// dtor expect this to have run first.
        /// </summary>
        [SecuritySafeCritical]
        [DebuggerStepThrough]
        internal unsafe static gcroot* ctor(gcroot* b)
        {
            *(void**)b = ((IntPtr)GCHandle.Alloc(null)).ToPointer();
            // The handle is created with a null target, so op_Implicit returns null until
            // op_Assign stores a string.
            return b;
        }

        /// <summary>
        /// Frees the handle created by the ctor and nulls the stored pointer, so a second call does
        /// not free it twice through a stale value. It must not be called before the ctor.
        /// </summary>
        [DebuggerStepThrough]
        [SecurityCritical]
        internal unsafe static void dtor(gcroot* b)
        {
            ((GCHandle)new IntPtr(*(void**)b)).Free();
            *(void**)b = null;
        }

        /// <summary>
        /// Sets the handle's target to the text t, replacing any previous text. The handle must
        /// come from the ctor.
        /// </summary>
        [SecurityCritical]
        [DebuggerStepThrough]
        internal unsafe static gcroot* op_Assign(gcroot* b, string t)
        {
            // The conversion from IntPtr goes through GCHandle.FromIntPtr, which throws
            // InvalidOperationException for a zero pointer, as b holds before the ctor has run and
            // after dtor.
            GCHandle gCHandle = (GCHandle)new IntPtr(*(void**)b);
            // GCHandle is a struct, but its Target setter writes to the runtime's handle table, so
            // setting it on this local copy changes what every copy of the handle, including the
            // one stored in b, now sees.
            gCHandle.Target = t;
            return b;
        }

        /// <summary>
        /// Returns the text last stored by op_Assign, or null if none was stored.
        /// </summary>
        [SecuritySafeCritical]
        internal unsafe static string op_Implicit(gcroot* b)
        {
            // The cast throws InvalidCastException if the handle's target is not a string;
            // op_Assign only ever stores strings.
            return (string)((GCHandle)new IntPtr(*(void**)b)).Target;
        }

        /// <summary>
        /// Returns the object held through AtExitLock__lock as a GCHandle, or null while
        /// AtExitLock__lock is unset.
        /// </summary>
        [SecurityCritical]
        [DebuggerStepThrough]
        internal unsafe static ValueType AtExitLock__handle()
        {
            if (AtExitLock__lock != null)
            {
                // The handle is boxed and returned as a ValueType; a caller has to unbox it to
                // GCHandle to reach the lock object.
                return (ValueType)GCHandle.FromIntPtr(new IntPtr(AtExitLock__lock));
            }
            return null;
        }

        /// <summary>
        /// AtExitLock__lock is cleared before AtExitLock__lock_Set so that AtExitLock__handle
        /// reports nothing while the new value is being installed.
        /// </summary>
        [DebuggerStepThrough]
        [SecurityCritical]
        internal unsafe static void AtExitLock__lock_Construct(object value)
        {
            AtExitLock__lock = null;
            AtExitLock__lock_Set(value);
        }

        [DebuggerStepThrough]
        [SecuritySafeCritical]
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool AtExitLock_IsInitialized()
        {
            return AtExitLock__lock_Get() != null;
        }

        /// <summary>
        /// Reference count for the lock object. The first user creates it and resets
        /// AtExitLock__ref_count to 0 before counting itself, so a stale count is never carried
        /// over.
        /// </summary>
        [DebuggerStepThrough]
        [SecurityCritical]
        internal static void AtExitLock_AddRef()
        {
            if (!AtExitLock_IsInitialized())
            {
                AtExitLock__lock_Construct(new object());
                AtExitLock__ref_count = 0;
            }
            // Example: the first call creates the object and leaves the count at 1, and a second
            // call only raises it to 2 without creating another object.
            AtExitLock__ref_count++;
        }

        /// <summary>
        /// Last release: when AtExitLock__ref_count reaches 0, AtExitLock__lock_Destruct runs. Each
        /// call must pair with an earlier AtExitLock_AddRef, or AtExitLock__ref_count goes negative
        /// and AtExitLock__lock_Destruct never runs.
        /// </summary>
        [DebuggerStepThrough]
        [SecurityCritical]
        internal static void AtExitLock_RemoveRef()
        {
            // Example: with two references, one RemoveRef leaves 1 and keeps the object, and the
            // next brings the count to 0 and destroys it.
            AtExitLock__ref_count--;
            if (AtExitLock__ref_count == 0)
            {
                AtExitLock__lock_Destruct();
            }
        }

        [SecurityCritical]
        [DebuggerStepThrough]
        internal static void AtExitLock_Enter()
        {
            // Throws if AtExitLock__lock_Get returns null. Check AtExitLock_IsInitialized first, as
            // __global_lock does.
            Monitor.Enter(AtExitLock__lock_Get());
        }

        [SecurityCritical]
        [DebuggerStepThrough]
        internal static void AtExitLock_Exit()
        {
            // Monitor.Exit throws SynchronizationLockException when the current thread does not
            // hold the monitor, so every exit must follow an enter on the same thread.
            Monitor.Exit(AtExitLock__lock_Get());
        }

        /// <summary>
        /// Takes the lock only if the lock object exists, and returns whether it was taken. Callers
        /// should call __global_unlock only when this returned true.
        /// </summary>
        [DebuggerStepThrough]
        [SecurityCritical]
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool __global_lock()
        {
            bool result = false;
            if (AtExitLock_IsInitialized())
            {
                AtExitLock_Enter();
                result = true;
            }
            return result;
        }

        [SecurityCritical]
        [DebuggerStepThrough]
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool __global_unlock()
        {
            // The lock object is checked again here rather than relying on what __global_lock
            // returned, so the result reflects the object's state at the moment of unlocking.
            bool result = false;
            if (AtExitLock_IsInitialized())
            {
                AtExitLock_Exit();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Adds a reference, then reports whether the lock object now exists. The matching release
        /// is __dealloc_global_lock.
        /// </summary>
        [SecurityCritical]
        [DebuggerStepThrough]
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool __alloc_global_lock()
        {
            AtExitLock_AddRef();
            return AtExitLock_IsInitialized();
        }

        [DebuggerStepThrough]
        [SecurityCritical]
        internal static void __dealloc_global_lock()
        {
            AtExitLock_RemoveRef();
        }

        [SecurityCritical]
        [DebuggerStepThrough]
        internal unsafe static int _initatexit_m()
        {
            int result = 0;
            // Without a lock object no list is created and 0 is returned, leaving __onexitbegin_m
            // and __onexitend_m unchanged.
            if (__alloc_global_lock())
            {
                // Marshal.AllocHGlobal throws OutOfMemoryException on failure rather than
                // returning null, so the pointer being encoded is never null. 256 bytes at the
                // recorded size of 32 leaves 8 bytes per entry, the width of a pointer in a 64-bit
                // process.
                __onexitbegin_m = EncodePointer(Marshal.AllocHGlobal(256).ToPointer());
                __onexitend_m = __onexitbegin_m;
                __exit_list_size = 32uL;
                result = 1;
            }
            return result;
        }

        [DebuggerStepThrough]
        [SecurityCritical]
        internal unsafe static int _initatexit_app_domain()
        {
            // Unlike _initatexit_m, this returns 1 even when no lock object exists and the list
            // has not been created.
            if (__alloc_global_lock())
            {
                __onexitbegin_app_domain = EncodePointer(Marshal.AllocHGlobal(256).ToPointer());
                __onexitend_app_domain = __onexitbegin_app_domain;
                __exit_list_size_app_domain = 32uL;
            }
            return 1;
        }

        /// <summary>
        /// Frees every node in the _Fac_head list. The head is advanced before the old node is
        /// passed to dtor and deleted, so the list is never walked through freed memory. When it
        /// returns, _Fac_head is null.
        /// </summary>
        internal unsafe static void dtor(std._Fac_tidy_reg_t* b)
        {
            if (_Fac_head != null)
            {
                do
                {
                    std._Fac_node* ptr = _Fac_head;
                    _Fac_head = *(std._Fac_node**)_Fac_head;
                    dtor(ptr);
                    delete(ptr);
                }
                while (_Fac_head != null);
            }
        }

        /// <summary>
        /// Registers _Fac_tidy_reg_dynamic_atexit_destructor to run at process exit through
        /// _atexit_m.
        /// </summary>
        internal unsafe static void _Fac_tidy_reg_dynamic_initializer()
        {
            // The address of the static destructor method is passed as a function pointer, so it
            // is the method itself that gets registered, not a delegate around it.
            _atexit_m(&_Fac_tidy_reg_dynamic_atexit_destructor);
        }

        [DebuggerStepThrough]
        internal static ModuleHandle ThisModule_Handle()
        {
            return typeof(ThisModule).Module.ModuleHandle;
        }

        [SecurityCritical]
        [DebuggerStepThrough]
        internal unsafe static delegate*<void*> ThisModule_ResolveMethod(delegate*<void*> methodToken)
        {
            // The pointer value is used as a 32-bit metadata token: it is narrowed to int,
            // resolved to a method in this module, and the native entry address of that method's
            // code is returned as a function pointer.
            return (delegate*<void*>)ThisModule_Handle().ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer().ToPointer();
        }
    }
}
