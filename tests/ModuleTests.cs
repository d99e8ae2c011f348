/*
 * Checks the module's start-up and unload machinery through Module1's public state. ModuleTests
 * relies on the static constructor having run on first use and inspects the flags, the exit lists,
 * the lock count and the registered unload handler. It restores any field it changes in a finally
 * block. ShutdownTests unloads the module in its tests, and its Dispose, which xUnit calls after
 * each test, starts the module again the way the static constructor does. Both classes therefore
 * share process-wide state that must be back in place after every test.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Xunit;

namespace d.Tests
{
    public unsafe class ModuleTests
    {
        [Fact]
        public void TheModuleStartsOnFirstUse()
        {
            // Reading any Module1 member first runs its static constructor, so these values are
            // the state that start-up leaves.
            Assert.Equal(1, Module1.Initialized);
            Assert.True(Module1.DefaultDomain_InitializedPerProcess && Module1.DefaultDomain_Entered && Module1.DefaultDomain_InitializedNative && Module1.DefaultDomain_InitializedNativeFromCCTOR);
            Assert.Equal(__enative_startup_state.__initialized, Module1.__native_startup_state);
            Assert.True(Module1.__onexitbegin_app_domain != null);
            // The process exit list and its entries are both stored encoded, so each goes through
            // DecodePointer before use.
            void** processList = (void**)Module1.DecodePointer(Module1.__onexitbegin_m);
            Assert.True(Module1.DecodePointer(processList[0]) == (void*)(delegate*<void>)&Module1._Fac_tidy_reg_dynamic_atexit_destructor);
            Assert.Contains(ModuleUninitializer._ModuleUninitializer.handlers, h => h.Method.Name == "LanguageSupport_DomainUnload");
            // Start-up leaves the lock count at 2. An extra alloc must raise it to 3, and the
            // dealloc must bring it back.
            Assert.Equal(2, Module1.AtExitLock__ref_count);
            Assert.True(Module1.__alloc_global_lock());
            Assert.Equal(3, Module1.AtExitLock__ref_count);
            Module1.__dealloc_global_lock();
            Assert.Equal(2, Module1.AtExitLock__ref_count);
            LanguageSupport phase;
            // The managed string is held through a gcroot inside LanguageSupport, and the dtor
            // releases that root.
            Module1.ctor(&phase);
            Module1.op_Assign((gcroot*)&phase, "phase text");
            Assert.Equal("phase text", Module1.op_Implicit((gcroot*)&phase));
            Module1.dtor(&phase);
        }

        [Fact]
        public void DllMainReasonsAndNativeStartupCases()
        {
            try
            {
                // With the reason left from start-up, the check passes. After that, each reason
                // set here is expected to pass only when it is above 1.
                Assert.True(Module1.cxk());
                foreach (uint reason in new uint[] { 0, 1, 2, 3 })
                {
                    Module1.__native_dllmain_reason = reason;
                    Assert.Equal(reason > 1, Module1.cxk());
                }
                // All start-up flags are set, so no initialization is needed. Clearing the
                // per-process flag alone changes that.
                Assert.False(Module1.DefaultDomain_NeedsInitialization());
                Module1.DefaultDomain_InitializedPerProcess = false;
                Assert.True(Module1.DefaultDomain_NeedsInitialization());
                Module1.DefaultDomain_InitializedPerProcess = true;
                // With the per-process flag back, a cleared native flag plus an uninitialized
                // startup state also calls for initialization.
                Module1.DefaultDomain_InitializedNative = false;
                Module1.__native_startup_state = __enative_startup_state.__uninitialized;
                Assert.True(Module1.DefaultDomain_NeedsInitialization());
            }
            finally
            {
                // Puts back the values start-up leaves, so later tests see a started module.
                Module1.__native_dllmain_reason = uint.MaxValue;
                Module1.DefaultDomain_InitializedNative = true;
                Module1.__native_startup_state = __enative_startup_state.__initialized;
            }
        }

        [Fact]
        public void TheFacetListTeardownFreesEveryNode()
        {
            std._Fac_node* head = null;
            for (int i = 0; i < 3; i++)
            {
                // Each 16-byte node holds the next node at offset 0 and an 8-byte block at offset
                // 8. Each new node becomes the head, giving a chain of three.
                std._Fac_node* node = (std._Fac_node*)Module1.@new(16uL);
                *(std._Fac_node**)node = head;
                *(void**)((byte*)node + 8) = Module1.@new(8uL);
                head = node;
            }
            Module1._Fac_head = head;
            // The teardown is given a null this, so it has to work from _Fac_head. It must free
            // each node and leave the head null.
            Module1.dtor((std._Fac_tidy_reg_t*)null);
            Assert.True(Module1._Fac_head == null);
        }

        [Fact]
        public void ResolveMethodTurnsAMethodTokenIntoItsFunctionPointer()
        {
            MethodInfo method = typeof(Module1).GetMethod("_Fac_tidy_reg_dynamic_atexit_destructor", BindingFlags.Static | BindingFlags.NonPublic);
            // The metadata token is passed as if it were a pointer. The result must match the
            // address the runtime gives for the same method.
            delegate*<void*> pointer = Module1.ThisModule_ResolveMethod((delegate*<void*>)(nint)method.MetadataToken);
            Assert.Equal(method.MethodHandle.GetFunctionPointer(), (IntPtr)pointer);
        }
    }

    /// <summary>
    /// These tests unload the module; each puts it back as the static constructor starts it.
    /// </summary>
    public unsafe class ShutdownTests : IDisposable
    {
        /// <summary>
        /// Records which exit functions ran and in what order. Dispose clears it.
        /// </summary>
        private static readonly List<int> ran = new List<int>();

        /// <summary>
        /// Holds the uninitializer a test took away, so Dispose can put it back.
        /// </summary>
        private static ModuleUninitializer kept;

        private static void First() => ran.Add(1);

        private static void Second() => ran.Add(2);

        /// <summary>
        /// Appends the count taken before the append, so successive calls add 0, 1, 2 and so on.
        /// </summary>
        private static void Each() => ran.Add(ran.Count);

        /// <summary>
        /// Repeats start-up: LanguageSupport is constructed, Initialize runs, and the dtor runs
        /// even when Initialize throws.
        /// </summary>
        private static void Start()
        {
            LanguageSupport languageSupport;
            Module1.ctor(&languageSupport);
            try
            {
                Module1.Initialize(&languageSupport);
            }
            finally
            {
                Module1.dtor(&languageSupport);
            }
        }

        public void Dispose()
        {
            // Puts the uninitializer back only if a test nulled it. It also clears Uninitialized
            // so that Start can run the phases again.
            ModuleUninitializer._ModuleUninitializer = ModuleUninitializer._ModuleUninitializer ?? kept;
            Module1.Uninitialized = 0;
            Start();
            ran.Clear();
        }

        [Fact]
        public void UnloadRunsExitFunctionsNewestFirstOnce()
        {
            // A return of 0 means the function was added. Second is registered after First.
            Assert.Equal(0, Module1._atexit_m(&First));
            Assert.Equal(0, Module1._atexit_m(&Second));
            Module1.LanguageSupport_DomainUnload(null, EventArgs.Empty);
            // The second unload must find nothing left. Each function therefore runs exactly once,
            // newest first: 2, then 1.
            Module1.LanguageSupport_DomainUnload(null, EventArgs.Empty);
            Assert.Equal(new[] { 2, 1 }, ran);
            Assert.True(Module1.__onexitbegin_m == null && Module1.__onexitbegin_app_domain == null && Module1.AtExitLock__lock == null);
            Assert.False(Module1.DefaultDomain_InitializedPerProcess || Module1.DefaultDomain_Entered || Module1.DefaultDomain_InitializedNative || Module1.DefaultDomain_InitializedNativeFromCCTOR);
            Assert.Equal(__enative_startup_state.__uninitialized, Module1.__native_startup_state);
            // Once the lists are gone, a new registration is refused with -1.
            Assert.Equal(-1, Module1._atexit_m(&First));
        }

        [Fact]
        public void MoreThan32RegistrationsGrowTheListAndAllRun()
        {
            for (int i = 0; i < 40; i++)
            {
                Assert.Equal(0, Module1._atexit_m(&Each));
            }
            // Forty registrations pass the 32 in the test's name, and the list size is expected to
            // end at 64.
            Assert.Equal(64uL, Module1.__exit_list_size);
            Module1.LanguageSupport_DomainUnload(null, EventArgs.Empty);
            Assert.Equal(40, ran.Count);
        }

        [Fact]
        public void APhaseThatThrowsComesOutAsModuleLoadException()
        {
            // The module is unloaded first, so Start begins from the stopped state.
            Module1.LanguageSupport_DomainUnload(null, EventArgs.Empty);
            Module1.Uninitialized = 0;
            kept = ModuleUninitializer._ModuleUninitializer;
            // Without an uninitializer, the unload-event phase throws a NullReferenceException,
            // which Start must wrap.
            ModuleUninitializer._ModuleUninitializer = null;
            ModuleLoadException thrown = Assert.Throws<ModuleLoadException>(() => Start());
            Assert.Equal("The C++ module failed to load during registration for the unload events.\n", thrown.Message);
            Assert.IsType<NullReferenceException>(thrown.InnerException);
            // A failed start rolls back: no domains are counted, both exit lists are null and the
            // per-process flag is cleared.
            Assert.Equal(0, Module1.AllDomains_Count);
            Assert.True(Module1.__onexitbegin_m == null && Module1.__onexitbegin_app_domain == null && !Module1.DefaultDomain_InitializedPerProcess);
        }
    }
}
