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
            Assert.Equal(1, Module1.bly);
            Assert.True(Module1.bma && Module1.bmc && Module1.bmd && Module1.bmh);
            Assert.Equal(__enative_startup_state.__initialized, Module1.__native_startup_state);
            Assert.True(Module1.__onexitbegin_app_domain != null);
            void** processList = (void**)Module1.DecodePointer(Module1.bmp);
            Assert.True(Module1.DecodePointer(processList[0]) == (void*)(delegate*<void>)&Module1.czp);
            Assert.Contains(ModuleUninitializer._ModuleUninitializer.handlers, h => h.Method.Name == "cyo");
            Assert.Equal(2, Module1.bmr);
            Assert.True(Module1.czk());
            Assert.Equal(3, Module1.bmr);
            Module1.czl();
            Assert.Equal(2, Module1.bmr);
            LanguageSupport phase;
            Module1.cyq(&phase);
            Module1.cyv((mf*)&phase, "phase text");
            Assert.Equal("phase text", Module1.cyw((mf*)&phase));
            Module1.cyr(&phase);
        }

        [Fact]
        public void DllMainReasonsAndNativeStartupCases()
        {
            try
            {
                Assert.True(Module1.cxk());
                foreach (uint reason in new uint[] { 0, 1, 2, 3 })
                {
                    Module1.__native_dllmain_reason = reason;
                    Assert.Equal(reason > 1, Module1.cxk());
                }
                Assert.False(Module1.cxu());
                Module1.bma = false;
                Assert.True(Module1.cxu());
                Module1.bma = true;
                Module1.bmd = false;
                Module1.__native_startup_state = __enative_startup_state.__uninitialized;
                Assert.True(Module1.cxu());
            }
            finally
            {
                Module1.__native_dllmain_reason = uint.MaxValue;
                Module1.bmd = true;
                Module1.__native_startup_state = __enative_startup_state.__initialized;
            }
        }

        [Fact]
        public void CznFreesEveryFacetNode()
        {
            std._Fac_node* head = null;
            for (int i = 0; i < 3; i++)
            {
                std._Fac_node* node = (std._Fac_node*)Module1.@new(16uL);
                *(std._Fac_node**)node = head;
                *(void**)((byte*)node + 8) = Module1.@new(8uL);
                head = node;
            }
            Module1.bmv = head;
            Module1.czn(null);
            Assert.True(Module1.bmv == null);
        }

        [Fact]
        public void CzsTurnsAMethodTokenIntoItsFunctionPointer()
        {
            MethodInfo method = typeof(Module1).GetMethod("czp", BindingFlags.Static | BindingFlags.NonPublic);
            delegate*<void*> pointer = Module1.czs((delegate*<void*>)(nint)method.MetadataToken);
            Assert.Equal(method.MethodHandle.GetFunctionPointer(), (IntPtr)pointer);
        }
    }

    /// <summary>
    /// These tests unload the module; each puts it back as the static constructor starts it.
    /// </summary>
    public unsafe class ShutdownTests : IDisposable
    {
        private static readonly List<int> ran = new List<int>();

        private static ModuleUninitializer kept;

        private static void First() => ran.Add(1);

        private static void Second() => ran.Add(2);

        private static void Each() => ran.Add(ran.Count);

        private static void Start()
        {
            LanguageSupport languageSupport;
            Module1.cyq(&languageSupport);
            try
            {
                Module1.cys(&languageSupport);
            }
            finally
            {
                Module1.cyr(&languageSupport);
            }
        }

        public void Dispose()
        {
            ModuleUninitializer._ModuleUninitializer = ModuleUninitializer._ModuleUninitializer ?? kept;
            Module1.blw = 0;
            Start();
            ran.Clear();
        }

        [Fact]
        public void UnloadRunsExitFunctionsNewestFirstOnce()
        {
            Assert.Equal(0, Module1._atexit_m(&First));
            Assert.Equal(0, Module1._atexit_m(&Second));
            Module1.cyo(null, EventArgs.Empty);
            Module1.cyo(null, EventArgs.Empty);
            Assert.Equal(new[] { 2, 1 }, ran);
            Assert.True(Module1.bmp == null && Module1.__onexitbegin_app_domain == null && Module1.bms == null);
            Assert.False(Module1.bma || Module1.bmc || Module1.bmd || Module1.bmh);
            Assert.Equal(__enative_startup_state.__uninitialized, Module1.__native_startup_state);
            Assert.Equal(-1, Module1._atexit_m(&First));
        }

        [Fact]
        public void MoreThan32RegistrationsGrowTheListAndAllRun()
        {
            for (int i = 0; i < 40; i++)
            {
                Assert.Equal(0, Module1._atexit_m(&Each));
            }
            Assert.Equal(64uL, Module1.bmo);
            Module1.cyo(null, EventArgs.Empty);
            Assert.Equal(40, ran.Count);
        }

        [Fact]
        public void APhaseThatThrowsComesOutAsModuleLoadException()
        {
            Module1.cyo(null, EventArgs.Empty);
            Module1.blw = 0;
            kept = ModuleUninitializer._ModuleUninitializer;
            ModuleUninitializer._ModuleUninitializer = null;
            ModuleLoadException thrown = Assert.Throws<ModuleLoadException>(() => Start());
            Assert.Equal("The C++ module failed to load during registration for the unload events.\n", thrown.Message);
            Assert.IsType<NullReferenceException>(thrown.InnerException);
            Assert.Equal(0, Module1.bme);
            Assert.True(Module1.bmp == null && Module1.__onexitbegin_app_domain == null && !Module1.bma);
        }
    }
}
