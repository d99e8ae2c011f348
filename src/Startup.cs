using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace d
{
    internal partial class Module1
    {
        [FixedAddressValueType]
        internal static bool bma;

        [FixedAddressValueType]
        internal static bool bmc;

        [FixedAddressValueType]
        internal static bool bmd;

        [FixedAddressValueType]
        internal static bool bmh;

        [FixedAddressValueType]
        internal static int bme;

        /// <summary>
        /// Slots in the process exit list that bmp and bmq bound, both stored encoded. bmp and bmq
        /// are void* for the reason __onexitbegin_app_domain gives.
        /// </summary>
        [FixedAddressValueType]
        internal static ulong bmo;

        [FixedAddressValueType]
        internal static unsafe void* bmp;

        [FixedAddressValueType]
        internal static unsafe void* bmq;

        [FixedAddressValueType]
        internal static unsafe std._Fac_node* bmv;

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
            LanguageSupport languageSupport;
            cyq(&languageSupport);
            try
            {
                cys(&languageSupport);
            }
            finally
            {
                cyr(&languageSupport);
            }
        }

        [SecurityCritical]
        internal unsafe static void cyk(LanguageSupport* b)
        {
            if (AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                cyf(b);
            }
            cyv((mf*)b, "The C++ module failed to load during appdomain initialization.\n");
            _initatexit_app_domain();
            bly = 1;
            cyj(b);
        }

        [SecurityCritical]
        internal static void cxw()
        {
            bmc = true;
            if (cxu())
            {
                _initatexit_m();
                czo();
                bma = true;
                __native_startup_state = __enative_startup_state.__initialized;
                bmd = true;
                bmh = true;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool cxs()
        {
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool cxt()
        {
            return true;
        }

        [SecurityCritical]
        internal unsafe static void cyn()
        {
            if (cxv())
            {
                cym(null);
                bmc = false;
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
                while (--ptr >= begin)
                {
                    ((delegate*<void>)DecodePointer(*ptr))();
                }
                Marshal.FreeHGlobal(new IntPtr(begin));
                __onexitbegin_app_domain = null;
                __onexitend_app_domain = null;
                czl();
            }
        }

        /// <summary>
        /// The same for the process exit list and _initatexit_m.
        /// </summary>
        [SecurityCritical]
        internal unsafe static void _exit_callback()
        {
            if (bmp != null)
            {
                void** begin = (void**)DecodePointer(bmp);
                void** ptr = (void**)DecodePointer(bmq);
                while (--ptr >= begin)
                {
                    ((delegate*<void>)DecodePointer(*ptr))();
                }
                Marshal.FreeHGlobal(new IntPtr(begin));
                bmp = null;
                bmq = null;
                czl();
            }
        }

        /// <summary>
        /// Appends f, encoded, to the process exit list, doubling the list when its bmo slots are
        /// full. Returns 0, or -1 when there is no list.
        /// </summary>
        [SecurityCritical]
        internal unsafe static int _atexit_m(delegate*<void> f)
        {
            int result = -1;
            bool flag = czi();
            try
            {
                if (bmp != null)
                {
                    void** begin = (void**)DecodePointer(bmp);
                    ulong num = (ulong)((void**)DecodePointer(bmq) - begin);
                    if (num == bmo)
                    {
                        begin = (void**)Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr((long)(bmo * 16))).ToPointer();
                        bmo *= 2;
                        bmp = EncodePointer(begin);
                    }
                    begin[num] = EncodePointer(f);
                    bmq = EncodePointer(begin + num + 1);
                    result = 0;
                }
            }
            finally
            {
                if (flag)
                {
                    czj();
                }
            }
            return result;
        }

        internal unsafe static void czp()
        {
            czn(null);
        }

        /// <summary>
        /// _Fac_node layout: +0 next, +8 the facet.
        /// </summary>
        internal unsafe static void czm(std._Fac_node* b)
        {
            delete(*(void**)((byte*)b + 8));
        }

        [SecurityCritical]
        internal unsafe static void cza(object value)
        {
            if (bms == null)
            {
                bms = ((IntPtr)GCHandle.Alloc(value)).ToPointer();
            }
            else
            {
                GCHandle gCHandle = (GCHandle)new IntPtr(bms);
                gCHandle.Target = value;
            }
        }

        [SecurityCritical]
        internal static object czb()
        {
            ValueType valueType = cyy();
            return (valueType != null) ? ((GCHandle)valueType).Target : null;
        }

        [SecurityCritical]
        internal unsafe static void czc()
        {
            ((GCHandle)new IntPtr(bms)).Free();
            bms = null;
        }
    }
}
