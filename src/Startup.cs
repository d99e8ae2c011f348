/*
 * Runs the per-appdomain and default-domain start-up of Module1 and keeps its exit lists.
 * Callbacks registered through _atexit_m live in an unmanaged array whose begin and end are stored
 * only as encoded pointers. The exit callbacks decode those pointers, call each entry, free the
 * array and clear the pointers. The static constructor drives start-up through a LanguageSupport
 * value and uses finally to make sure it is destroyed. The at-exit lock is a managed object
 * reached through a GCHandle whose address is kept as a raw pointer; it is created on the first
 * set and freed by AtExitLock__lock_Destruct.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace d
{
    internal partial class Module1
    {
        [FixedAddressValueType]
        internal static bool DefaultDomain_InitializedPerProcess;

        [FixedAddressValueType]
        internal static bool DefaultDomain_Entered;

        [FixedAddressValueType]
        internal static bool DefaultDomain_InitializedNative;

        [FixedAddressValueType]
        internal static bool DefaultDomain_InitializedNativeFromCCTOR;

        [FixedAddressValueType]
        internal static int AllDomains_Count;

        /// <summary>
        /// Slots in the process exit list that __onexitbegin_m and __onexitend_m bound, both stored
        /// encoded. __onexitbegin_m and __onexitend_m are void* for the reason
        /// __onexitbegin_app_domain gives.
        /// </summary>
        [FixedAddressValueType]
        internal static ulong __exit_list_size;

        [FixedAddressValueType]
        internal static unsafe void* __onexitbegin_m;

        [FixedAddressValueType]
        internal static unsafe void* __onexitend_m;

        [FixedAddressValueType]
        internal static unsafe std._Fac_node* _Fac_head;

        [FixedAddressValueType]
        internal static uint __native_dllmain_reason = uint.MaxValue;

        [FixedAddressValueType]
        internal static __enative_startup_state __native_startup_state;

        /// <summary>
        /// The module initializer: it runs on the first use of Module1.
        /// </summary>
        [SecuritySafeCritical]
        unsafe static Module1()
        {
            // Lives on the stack; ctor must run before Initialize, and the finally runs dtor even
            // when Initialize throws.
            LanguageSupport languageSupport;
            ctor(&languageSupport);
            try
            {
                Initialize(&languageSupport);
            }
            finally
            {
                dtor(&languageSupport);
            }
        }

        [SecurityCritical]
        internal unsafe static void _Initialize(LanguageSupport* b)
        {
            // Default-domain set-up runs only in the default appdomain, and it runs before the
            // message, the exit list and the uninitializer below.
            if (AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                InitializeDefaultAppDomain(b);
            }
            op_Assign((gcroot*)b, "The C++ module failed to load during appdomain initialization.\n");
            _initatexit_app_domain();
            // Set only after the appdomain exit list exists, and before the uninitializer is
            // installed.
            Initialized = 1;
            InitializeUninitializer(b);
        }

        [SecurityCritical]
        internal static void DefaultDomain_Initialize()
        {
            // Marked as entered even when no initialization is needed.
            DefaultDomain_Entered = true;
            if (DefaultDomain_NeedsInitialization())
            {
                _initatexit_m();
                _Fac_tidy_reg_dynamic_initializer();
                DefaultDomain_InitializedPerProcess = true;
                __native_startup_state = __enative_startup_state.__initialized;
                DefaultDomain_InitializedNative = true;
                DefaultDomain_InitializedNativeFromCCTOR = true;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool DefaultDomain_HasPerProcess()
        {
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool DefaultDomain_HasNative()
        {
            return true;
        }

        [SecurityCritical]
        internal unsafe static void LanguageSupport_UninitializeDefaultDomain()
        {
            if (DefaultDomain_NeedsUninitialization())
            {
                // Entered is cleared only after this call returns; if the call throws, the flag
                // stays set.
                LanguageSupport__UninitializeDefaultDomain(null);
                DefaultDomain_Entered = false;
            }
        }

        /// <summary>
        /// Calls the appdomain exit list newest first, frees it and releases the reference that
        /// _initatexit_app_domain took.
        /// </summary>
        [SecurityCritical]
        internal unsafe static void _app_exit_callback()
        {
            if (__onexitbegin_app_domain != null)
            {
                void** begin = (void**)DecodePointer(__onexitbegin_app_domain);
                void** ptr = (void**)DecodePointer(__onexitend_app_domain);
                // Steps down from the last entry. With three entries, ptr takes begin+2, begin+1
                // and begin, then begin-1 ends the loop, so no entry is called twice.
                while (--ptr >= begin)
                {
                    ((delegate*<void>)DecodePointer(*ptr))();
                }
                // The pointers are cleared after the free, so a second call finds begin null and
                // does nothing.
                Marshal.FreeHGlobal(new IntPtr(begin));
                __onexitbegin_app_domain = null;
                __onexitend_app_domain = null;
                __dealloc_global_lock();
            }
        }

        /// <summary>
        /// The same for the process exit list and _initatexit_m.
        /// </summary>
        [SecurityCritical]
        internal unsafe static void _exit_callback()
        {
            if (__onexitbegin_m != null)
            {
                void** begin = (void**)DecodePointer(__onexitbegin_m);
                void** ptr = (void**)DecodePointer(__onexitend_m);
                while (--ptr >= begin)
                {
                    ((delegate*<void>)DecodePointer(*ptr))();
                }
                Marshal.FreeHGlobal(new IntPtr(begin));
                __onexitbegin_m = null;
                __onexitend_m = null;
                __dealloc_global_lock();
            }
        }

        /// <summary>
        /// Appends f, encoded, to the process exit list, doubling the list when its
        /// __exit_list_size slots are full. Returns 0, or -1 when there is no list.
        /// </summary>
        [SecurityCritical]
        internal unsafe static int _atexit_m(delegate*<void> f)
        {
            int result = -1;
            // flag records whether the lock was taken, and finally releases it only in that case.
            bool flag = __global_lock();
            try
            {
                if (__onexitbegin_m != null)
                {
                    void** begin = (void**)DecodePointer(__onexitbegin_m);
                    // num counts the slots in use; when it equals __exit_list_size, the array is
                    // full.
                    ulong num = (ulong)((void**)DecodePointer(__onexitend_m) - begin);
                    if (num == __exit_list_size)
                    {
                        // The new block is __exit_list_size * 16 bytes, room for twice as many
                        // eight-byte slots. A full list of 32 grows to 512 bytes, which is 64
                        // slots.
                        begin = (void**)Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr((long)(__exit_list_size * 16))).ToPointer();
                        __exit_list_size *= 2;
                        // Re-encoded because ReAllocHGlobal may move the block. The end pointer is
                        // rebuilt from the new begin below, and the entry offset num stays the
                        // same.
                        __onexitbegin_m = EncodePointer(begin);
                    }
                    // The entry is stored encoded because the exit callbacks decode each one
                    // before calling it.
                    begin[num] = EncodePointer(f);
                    __onexitend_m = EncodePointer(begin + num + 1);
                    result = 0;
                }
            }
            finally
            {
                if (flag)
                {
                    __global_unlock();
                }
            }
            return result;
        }

        internal unsafe static void _Fac_tidy_reg_dynamic_atexit_destructor()
        {
            dtor((std._Fac_tidy_reg_t*)null);
        }

        /// <summary>
        /// _Fac_node layout: +0 next, +8 the facet.
        /// </summary>
        internal unsafe static void dtor(std._Fac_node* b)
        {
            // Only the pointer at +8 is deleted; the node itself and the node linked at +0 stay
            // allocated.
            delete(*(void**)((byte*)b + 8));
        }

        [SecurityCritical]
        internal unsafe static void AtExitLock__lock_Set(object value)
        {
            // The first set allocates a GCHandle and keeps its IntPtr as the raw pointer. Later
            // sets retarget that same handle instead of allocating another.
            if (AtExitLock__lock == null)
            {
                AtExitLock__lock = ((IntPtr)GCHandle.Alloc(value)).ToPointer();
            }
            else
            {
                GCHandle gCHandle = (GCHandle)new IntPtr(AtExitLock__lock);
                gCHandle.Target = value;
            }
        }

        [SecurityCritical]
        internal static object AtExitLock__lock_Get()
        {
            ValueType valueType = AtExitLock__handle();
            // A null handle yields null rather than throwing.
            return (valueType != null) ? ((GCHandle)valueType).Target : null;
        }

        [SecurityCritical]
        internal unsafe static void AtExitLock__lock_Destruct()
        {
            ((GCHandle)new IntPtr(AtExitLock__lock)).Free();
            // Nulled after the free so that the next AtExitLock__lock_Set allocates a new handle.
            AtExitLock__lock = null;
        }
    }
}
