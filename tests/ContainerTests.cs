using Xunit;

namespace d.Tests
{
    public unsafe class ContainerTests
    {
        [Fact]
        public void NodeStorageAllocatesAndFrees()
        {
            void* cf = Module1.bpj(2uL, null), dh = Module1.bsd(2uL, null), gn = Module1.cbo(2uL, null), gl = Module1.ccj(2uL, null);
            void* hy = Module1.cid(2uL, null), ie = Module1.cie(2uL, null), im = Module1.cif(2uL, null), ky = Module1.clh(2uL, null);
            Assert.True(cf != null && dh != null && gn != null && gl != null && hy != null && ie != null && im != null && ky != null);
            void* block = Module1.@new(8uL);
            Module1.bqy((std.de*)&block);
            Module1.bqz((std.cg*)&cf);
            Module1.brm(null, (std.cf*)dh);
            Module1.cat((std.gh*)&gn);
            Module1.cbe(null, (std.gn*)gl);
            Module1.cfz((std.hr*)&hy);
            Module1.cga((std.hs*)&ie);
            Module1.cgb((std.ht*)&im);
            Module1.cgu(null, (std.hy*)ky);
            block = Module1.@new(8uL);
            Module1.chb(null, (std.im*)block);
            block = Module1.@new(8uL);
            Module1.ckk((std.kv*)&block);
            block = Module1.@new(8uL);
            Module1.ckl((std.gm*)&block);
        }

        [Fact]
        public void ACountOfZeroOrPastTheBoundGivesNull()
        {
            Assert.True(Module1.bpj(0uL, null) == null && Module1.cid(0uL, null) == null);
            string report = NativeStderr.Of(() =>
            {
                Assert.True(Module1.bpj(192153584101141163uL, null) == null);
                Assert.True(Module1.bsd(256204778801521551uL, null) == null);
                Assert.True(Module1.cbo(288230376151711744uL, null) == null);
                Assert.True(Module1.ccj(230584300921369396uL, null) == null);
                Assert.True(Module1.cid(576460752303423488uL, null) == null);
                Assert.True(Module1.cie(256204778801521551uL, null) == null);
                Assert.True(Module1.cif(288230376151711744uL, null) == null);
                Assert.True(Module1.clh(230584300921369396uL, null) == null);
            });
            Assert.Equal(8, report.Split('\n').Length - 1);
            Assert.StartsWith("bad_alloc", report);
        }

        [Fact]
        public void TeardownFreesAndEmptiesEachContainer()
        {
            void*[] one = { Module1.@new(8uL), Module1.@new(8uL), Module1.@new(8uL), Module1.@new(8uL), Module1.@new(8uL) };
            fixed (void** p = one)
            {
                Module1.bqv((std.dc*)p);
                Module1.bts((std.eo*)(p + 1));
                Module1.buz((std.ez*)(p + 2));
                Module1.bvd((std.fb*)(p + 3));
                Module1.bvh((std.fc*)(p + 4));
            }
            for (int i = 0; i < 5; i++)
            {
                Assert.True(one[i] == null);
            }
            std.ao ao = default;
            std.fn fn = default;
            byte* bytes = stackalloc byte[4];
            Module1.cer(&fn, (sbyte*)bytes, (sbyte*)bytes + 4);
            Module1.cwv(&ao, *(std.ap*)&bytes, *(std.ap*)&bytes);
            Module1.cfp(&ao);
            Module1.byt(&fn);
            Assert.True(*(ulong*)&ao == 0 && ((ulong*)&ao)[1] == 0 && ((ulong*)&ao)[2] == 0);
            Assert.True(*(ulong*)&fn == 0 && ((ulong*)&fn)[1] == 0 && ((ulong*)&fn)[2] == 0);
        }

        private static string Bytes(void* vector)
        {
            sbyte* first = *(sbyte**)vector;
            return new string(first, 0, (int)(*(sbyte**)((byte*)vector + 8) - first));
        }

        [Fact]
        public void RangeAssignmentReplacesTheBytes()
        {
            sbyte* text = stackalloc sbyte[6];
            for (int i = 0; i < 6; i++)
            {
                text[i] = (sbyte)('a' + i);
            }
            sbyte* end = text + 6;
            std.ao ao = default;
            std.fn fn = default;
            Module1.cwv(&ao, *(std.ap*)&text, *(std.ap*)&end);
            Assert.Equal("abcdef", Bytes(&ao));
            void* block = *(void**)&ao;
            Module1.cwv(&ao, *(std.ap*)&end, *(std.ap*)&end);
            Assert.Equal("", Bytes(&ao));
            Assert.True(*(void**)&ao == block);
            Module1.byw(&fn, *(std.ap*)&text, *(std.ap*)&end);
            Assert.Equal("abcdef", Bytes(&fn));
            Module1.cer(&fn, text + 1, text + 3);
            Assert.Equal("bc", Bytes(&fn));
            Module1.ces(&fn, text + 2, end);
            Assert.Equal("cdef", Bytes(&fn));
            Module1.cfp(&ao);
            Module1.byt(&fn);
        }

        private static std.ee Ee(std.basic_string* element) => *(std.ee*)&element;

        [Fact]
        public void CopiesTakeTheirSource()
        {
            std.basic_string* strings = stackalloc std.basic_string[4];
            Text.Set(strings, "first");
            Text.Set(strings + 1, "a second string, on the heap");
            std.ee end = default;
            Module1.bxl(&end, Ee(strings), Ee(strings + 2), Ee(strings + 2));
            Assert.True(*(std.basic_string**)&end == strings + 4);
            Assert.Equal("first", Text.Get(strings + 2));
            Assert.Equal("a second string, on the heap", Text.Get(strings + 3));
            for (int i = 0; i < 4; i++)
            {
                Module1.dtor(strings + i);
            }
            std.ew._Grp_t* groups = stackalloc std.ew._Grp_t[4];
            for (long i = 0; i < 4; i++)
            {
                ((long*)groups)[i] = i + 1;
            }
            Assert.True(Module1.byi(groups, groups + 2, groups + 2, null) == groups + 4);
            Assert.Equal(new long[] { 1, 2, 3, 4 }, new[] { ((long*)groups)[4], ((long*)groups)[5], ((long*)groups)[6], ((long*)groups)[7] });
            std.ge target = default, held = default;
            *(void**)&held = groups;
            Module1.cki(&target, &held);
            Assert.True(*(void**)&target == groups);
            std.hm source = default, copy = default;
            Module1.cer((std.fn*)&source, (sbyte*)groups, (sbyte*)groups + 3);
            Module1.cwn(&copy, &source);
            Assert.Equal(Bytes(&source), Bytes(&copy));
            Assert.True(*(void**)&copy != *(void**)&source);
            Module1.byt((std.fn*)&source);
            Module1.byt((std.fn*)&copy);
        }

        [Fact]
        public void TheSetInsertsEachValueOnce()
        {
            std.ho set = default;
            std.hn result = default;
            uint value = 5;
            Module1.cgf(&set, &result, &value);
            std.hy* five = *(std.hy**)&result;
            Assert.True(*(bool*)((byte*)&result + 8));
            Assert.Equal(5u, *(uint*)((byte*)five + 28));
            value = 3;
            Module1.cfr((std.bs*)&set, &result, &value);
            std.hy* three = *(std.hy**)&result;
            Assert.True(*(bool*)((byte*)&result + 8) && *(std.hy**)five == three);
            value = 8;
            Module1.cgf(&set, &result, &value);
            std.hy* eight = *(std.hy**)&result;
            Assert.True(*(std.hy**)((byte*)five + 16) == eight && *(std.hy**)((byte*)eight + 8) == five);
            value = 5;
            Module1.cfr((std.bs*)&set, &result, &value);
            Assert.False(*(bool*)((byte*)&result + 8));
            Assert.True(*(std.hy**)&result == five);
            Assert.Equal(3uL, *(ulong*)((byte*)&set + 8));
            Module1.cgu(null, three);
            Module1.cgu(null, eight);
            Module1.cgu(null, five);
        }

        [Fact]
        public void IteratorsHoldAndCompareTheirNode()
        {
            void** held = stackalloc void*[2];
            void* node = held + 1;
            held[0] = node;
            void* c = null;
            Module1.bov((std.cd*)held, (std.ce*)&c);
            Module1.bqr((std.da*)&c, (std.db*)&c);
            Module1.cav((std.gj*)&c, (std.gk*)&c);
            Module1.cft((std.ho*)&c, (std.hg*)&c);
            Module1.cgh((std.hp*)&c, (std.ic*)&c);
            Module1.cgl((std.hq*)&c, (std.il*)&c);
            Module1.chc((std.ao*)&c, (std.hh*)&c);
            Module1.ckg((std.kr*)&c, (std.ks*)&c);
            Assert.True(c == node);
            void** made = stackalloc void*[11];
            Module1.boy((std.cj*)made, (std.cf*)node, null);
            Module1.brs((std.dq*)(made + 1), (std.dh*)node, null);
            Module1.bua((std.ae*)(made + 2), (sbyte*)node, null);
            Module1.cbf((std.gr*)(made + 3), (std.gn*)node, null);
            Module1.cbk((std.gt*)(made + 4), (std.gl*)node, null);
            Module1.cgy((std.ii*)(made + 5), (std.hy*)node, null);
            Module1.chr((std.iq*)(made + 6), (std.ie*)node, null);
            Module1.chs((std.it*)(made + 7), (std.im*)node, null);
            Module1.chz((std.ja*)(made + 8), (byte*)node, null);
            Module1.ckx((std.lc*)(made + 9), (std.ky*)node, null);
            for (int i = 0; i < 10; i++)
            {
                Assert.True(made[i] == node);
            }
            Assert.True(Module1.bow((std.bw*)held, (std.bw*)&c) && Module1.bqx((std.cs*)held, (std.cs*)&c) && Module1.cba((std.gb*)held, (std.gb*)&c));
            Assert.True(Module1.cgj((std.hg*)held, (std.hg*)&c) && Module1.cgp((std.he*)held, (std.he*)&c) && Module1.cgq((std.hf*)held, (std.hf*)&c));
            Assert.True(Module1.ckj((std.kj*)held, (std.kj*)&c));
            Assert.False(Module1.bow((std.bw*)held, (std.bw*)(made + 10)));
            Assert.True(Module1.caz(null, (std.gp*)&c) == (std.gp*)&c && Module1.cph(null, (std.iu*)&c) == (std.iu*)&c);
        }
    }
}
