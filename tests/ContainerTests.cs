/*
 * Drives the module's container helpers directly through raw pointers and checks the memory they
 * leave behind. Node storage is taken from _Allocate or @new and handed to a release call.
 * Oversized counts must give null and one bad_alloc line each on stderr, which NativeStderr
 * captures. Byte vectors are read back with the Bytes helper, which treats a vector as a first
 * pointer at offset 0 and a last pointer at offset 8. The set test inserts values and reads the
 * link words and the stored value straight from node memory, so it breaks if the node layout
 * changes.
 */
using Xunit;

namespace d.Tests
{
    public unsafe class ContainerTests
    {
        [Fact]
        public void NodeStorageAllocatesAndFrees()
        {
            // Two elements per node kind. Each block is later released once, either through a
            // holder's dtor given the address of the pointer variable or through _Freenode, so
            // every pointer here must reach exactly one release call.
            void* cf = Module1._Allocate(2uL, (std.cf*)null), dh = Module1._Allocate(2uL, (std.dh*)null);
            void* gn = Module1._Allocate(2uL, (std.gn*)null), gl = Module1._Allocate(2uL, (std.gl*)null);
            void* tree = Module1._Allocate(2uL, (std._Tree_node*)null), ie = Module1._Allocate(2uL, (std.ie*)null);
            void* im = Module1._Allocate(2uL, (std.im*)null), ky = Module1._Allocate(2uL, (std.ky*)null);
            Assert.True(cf != null && dh != null && gn != null && gl != null && tree != null && ie != null && im != null && ky != null);
            // A plain 8-byte block from @new also has to be accepted by the release calls, not
            // only blocks from _Allocate.
            void* block = Module1.@new(8uL);
            Module1.dtor((std.de*)&block);
            Module1.dtor((std.cg*)&cf);
            // _Freenode is called with a null first argument, so the release it performs cannot
            // depend on an allocator object.
            Module1._Freenode(null, (std.cf*)dh);
            Module1.dtor((std.gh*)&gn);
            Module1._Freenode(null, (std.gn*)gl);
            Module1.dtor((std.hr*)&tree);
            Module1.dtor((std.hs*)&ie);
            Module1.dtor((std.ht*)&im);
            Module1._Freenode(null, (std._Tree_node*)ky);
            block = Module1.@new(8uL);
            Module1._Freenode(null, (std.im*)block);
            block = Module1.@new(8uL);
            Module1.dtor((std.kv*)&block);
            block = Module1.@new(8uL);
            Module1.dtor((std.gm*)&block);
        }

        [Fact]
        public void ACountOfZeroOrPastTheBoundGivesNull()
        {
            // A count of zero gives null without any report, which is why these calls sit outside
            // the stderr capture. The eight counts below are all expected to fail.
            Assert.True(Module1._Allocate(0uL, (std.cf*)null) == null && Module1._Allocate(0uL, (std._Tree_node*)null) == null);
            string report = NativeStderr.Of(() =>
            {
                Assert.True(Module1._Allocate(192153584101141163uL, (std.cf*)null) == null);
                Assert.True(Module1._Allocate(256204778801521551uL, (std.dh*)null) == null);
                Assert.True(Module1._Allocate(288230376151711744uL, (std.gn*)null) == null);
                Assert.True(Module1._Allocate(230584300921369396uL, (std.gl*)null) == null);
                Assert.True(Module1._Allocate(576460752303423488uL, (std._Tree_node*)null) == null);
                Assert.True(Module1._Allocate(256204778801521551uL, (std.ie*)null) == null);
                Assert.True(Module1._Allocate(288230376151711744uL, (std.im*)null) == null);
                Assert.True(Module1._Allocate(230584300921369396uL, (std.ky*)null) == null);
            });
            // Each failing call writes one newline-terminated line. Eight lines split into nine
            // pieces, the last one empty, so the count is 9 - 1 = 8.
            Assert.Equal(8, report.Split('\n').Length - 1);
            Assert.StartsWith("bad_alloc", report);
        }

        [Fact]
        public void TeardownFreesAndEmptiesEachContainer()
        {
            // The blocks sit in a managed array, so fixed pins it and gives stable addresses p + i
            // for the dtors to clear.
            void*[] one = { Module1.@new(8uL), Module1.@new(8uL), Module1.@new(8uL), Module1.@new(8uL), Module1.@new(8uL) };
            fixed (void** p = one)
            {
                Module1.dtor((std.dc*)p);
                Module1.dtor((std.eo*)(p + 1));
                Module1.dtor((std.ez*)(p + 2));
                Module1.dtor((std.fb*)(p + 3));
                Module1.dtor((std.fc*)(p + 4));
            }
            // Each dtor must null the pointer it was given, not only free what it points at.
            for (int i = 0; i < 5; i++)
            {
                Assert.True(one[i] == null);
            }
            std.ao ao = default;
            std.fn fn = default;
            // Four stack bytes form the range. fn gets them as raw sbyte pointers. ao gets an
            // empty range, built by reinterpreting the pointer variable's bits as an std.ap for
            // both ends.
            byte* bytes = stackalloc byte[4];
            Module1.assign(&fn, (sbyte*)bytes, (sbyte*)bytes + 4);
            Module1.assign(&ao, *(std.ap*)&bytes, *(std.ap*)&bytes);
            Module1.dtor(&ao);
            Module1.dtor(&fn);
            // After teardown, all three words of each vector must be zero.
            Assert.True(*(ulong*)&ao == 0 && ((ulong*)&ao)[1] == 0 && ((ulong*)&ao)[2] == 0);
            Assert.True(*(ulong*)&fn == 0 && ((ulong*)&fn)[1] == 0 && ((ulong*)&fn)[2] == 0);
        }

        /// <summary>
        /// The length is the distance between the first pointer and the last pointer stored 8 bytes
        /// after it. The bytes are decoded into a managed string, so an empty vector gives "".
        /// </summary>
        private static string Bytes(void* vector)
        {
            sbyte* first = *(sbyte**)vector;
            return new string(first, 0, (int)(*(sbyte**)((byte*)vector + 8) - first));
        }

        [Fact]
        public void RangeAssignmentReplacesTheBytes()
        {
            // Six letters, 'a' through 'f', give the six-byte range [text, text + 6).
            sbyte* text = stackalloc sbyte[6];
            for (int i = 0; i < 6; i++)
            {
                text[i] = (sbyte)('a' + i);
            }
            sbyte* end = text + 6;
            std.ao ao = default;
            std.fn fn = default;
            Module1.assign(&ao, *(std.ap*)&text, *(std.ap*)&end);
            Assert.Equal("abcdef", Bytes(&ao));
            // Remembered so the next step can check that assigning an empty range reuses the same
            // block rather than replacing it.
            void* block = *(void**)&ao;
            Module1.assign(&ao, *(std.ap*)&end, *(std.ap*)&end);
            Assert.Equal("", Bytes(&ao));
            Assert.True(*(void**)&ao == block);
            Module1.assign(&fn, *(std.ap*)&text, *(std.ap*)&end);
            Assert.Equal("abcdef", Bytes(&fn));
            // A narrower range shrinks the content: text + 1 to text + 3 covers 'b' and 'c'.
            Module1.assign(&fn, text + 1, text + 3);
            Assert.Equal("bc", Bytes(&fn));
            // ces over [text + 2, end) leaves "cdef", the four bytes from 'c' onward, in place of
            // "bc".
            Module1.ces(&fn, text + 2, end);
            Assert.Equal("cdef", Bytes(&fn));
            Module1.dtor(&ao);
            Module1.dtor(&fn);
        }

        /// <summary>
        /// Reinterprets the pointer's own bits as an std.ee value, so the copy call gets string
        /// positions by value.
        /// </summary>
        private static std.ee Ee(std.basic_string* element) => *(std.ee*)&element;

        [Fact]
        public void CopiesTakeTheirSource()
        {
            // Two sources and two destinations share one stack array. "first" fits inline, while
            // Text.Set puts the longer text on the heap.
            std.basic_string* strings = stackalloc std.basic_string[4];
            Text.Set(strings, "first");
            Text.Set(strings + 1, "a second string, on the heap");
            std.ee end = default;
            // Copies strings[0..2) onto strings[2..4). The end position written back must be
            // strings + 4, one past the last destination.
            Module1._Copy_impl(&end, Ee(strings), Ee(strings + 2), Ee(strings + 2));
            Assert.True(*(std.basic_string**)&end == strings + 4);
            Assert.Equal("first", Text.Get(strings + 2));
            Assert.Equal("a second string, on the heap", Text.Get(strings + 3));
            // Both sources and destinations are torn down, so each copy must own its own heap
            // block for the long text.
            for (int i = 0; i < 4; i++)
            {
                Module1.dtor(strings + i);
            }
            // Each group spans two longs here. Words 0 to 3 hold 1 to 4 for groups 0 and 1, and
            // groups + 2 starts at word 4.
            std._Tgt_state_t._Grp_t* groups = stackalloc std._Tgt_state_t._Grp_t[4];
            for (long i = 0; i < 4; i++)
            {
                ((long*)groups)[i] = i + 1;
            }
            // Copying two groups into groups + 2 returns the end, groups + 4, and puts 1, 2, 3, 4
            // into words 4 to 7.
            Assert.True(Module1._Uninitialized_copy(groups, groups + 2, groups + 2, null) == groups + 4);
            Assert.Equal(new long[] { 1, 2, 3, 4 }, new[] { ((long*)groups)[4], ((long*)groups)[5], ((long*)groups)[6], ((long*)groups)[7] });
            // op_Assign on std.ge carries the held pointer across unchanged, so target then points
            // at the same groups.
            std.ge target = default, held = default;
            *(void**)&held = groups;
            Module1.op_Assign(&target, &held);
            Assert.True(*(void**)&target == groups);
            std.hm source = default, copy = default;
            // Three bytes of the group memory become the source contents. op_Assign then has to
            // copy them into a block of its own, which the inequality of the first pointers
            // checks.
            Module1.assign((std.fn*)&source, (sbyte*)groups, (sbyte*)groups + 3);
            Module1.op_Assign(&copy, &source);
            Assert.Equal(Bytes(&source), Bytes(&copy));
            Assert.True(*(void**)&copy != *(void**)&source);
            Module1.dtor((std.fn*)&source);
            Module1.dtor((std.fn*)&copy);
        }

        [Fact]
        public void TheSetInsertsEachValueOnce()
        {
            std._Tree set = default;
            std.pair result = default;
            // Values go in as 5, 3, 8, then 5 again. The pair result holds the node pointer at
            // offset 0 and the inserted flag at offset 8.
            uint value = 5;
            Module1.insert(&set, &result, &value);
            std._Tree_node* five = *(std._Tree_node**)&result;
            Assert.True(*(bool*)((byte*)&result + 8));
            // The stored value sits at offset 28 of the node.
            Assert.Equal(5u, *(uint*)((byte*)five + 28));
            value = 3;
            Module1.insert((std.set*)&set, &result, &value);
            std._Tree_node* three = *(std._Tree_node**)&result;
            // The smaller value, 3, becomes the node linked from the first word of node 5.
            Assert.True(*(bool*)((byte*)&result + 8) && *(std._Tree_node**)five == three);
            value = 8;
            Module1.insert(&set, &result, &value);
            std._Tree_node* eight = *(std._Tree_node**)&result;
            // The larger value, 8, is linked from offset 16 of node 5, and its own word at offset
            // 8 points back to 5.
            Assert.True(*(std._Tree_node**)((byte*)five + 16) == eight && *(std._Tree_node**)((byte*)eight + 8) == five);
            value = 5;
            Module1.insert((std.set*)&set, &result, &value);
            // A duplicate is not inserted: the flag is false and the pointer is the existing node.
            Assert.False(*(bool*)((byte*)&result + 8));
            Assert.True(*(std._Tree_node**)&result == five);
            // The element count at offset 8 of the tree stays at 3 after the duplicate.
            Assert.Equal(3uL, *(ulong*)((byte*)&set + 8));
            // The nodes are released one by one because the tree itself is never torn down.
            Module1._Freenode(null, three);
            Module1._Freenode(null, eight);
            Module1._Freenode(null, five);
        }

        [Fact]
        public void IteratorsHoldAndCompareTheirNode()
        {
            // held[0] points at held[1], which gives a known pointer value. bov copies it into c,
            // and the later calls read and write c in place, so c must still equal node after all
            // of them.
            void** held = stackalloc void*[2];
            void* node = held + 1;
            held[0] = node;
            void* c = null;
            Module1.bov((std.cd*)held, (std.ce*)&c);
            Module1.bqr((std.da*)&c, (std.db*)&c);
            Module1.cav((std.gj*)&c, (std.gk*)&c);
            Module1.cft((std._Tree*)&c, (std.hg*)&c);
            Module1.cgh((std.hp*)&c, (std.ic*)&c);
            Module1.begin((std.hq*)&c, (std.il*)&c);
            Module1.begin((std.ao*)&c, (std.hh*)&c);
            Module1.ckg((std.kr*)&c, (std.ks*)&c);
            Assert.True(c == node);
            // Eleven slots: ten receive node through the ctors, and the eleventh is never written
            // and serves as the position expected to differ.
            void** made = stackalloc void*[11];
            Module1.ctor((std.cj*)made, (std.cf*)node, null);
            Module1.ctor((std.dq*)(made + 1), (std.dh*)node, null);
            Module1.ctor((std.ae*)(made + 2), (sbyte*)node, null);
            Module1.ctor((std.gr*)(made + 3), (std.gn*)node, null);
            Module1.ctor((std.gt*)(made + 4), (std.gl*)node, null);
            Module1.ctor((std.ii*)(made + 5), (std._Tree_node*)node, null);
            Module1.ctor((std.iq*)(made + 6), (std.ie*)node, null);
            Module1.ctor((std.it*)(made + 7), (std.im*)node, null);
            Module1.ctor((std.ja*)(made + 8), (byte*)node, null);
            Module1.ctor((std.lc*)(made + 9), (std.ky*)node, null);
            for (int i = 0; i < 10; i++)
            {
                Assert.True(made[i] == node);
            }
            // held and c both hold node, so each equality must compare the stored pointers.
            Assert.True(Module1.op_Equality((std.bw*)held, (std.bw*)&c) && Module1.op_Equality((std.cs*)held, (std.cs*)&c) && Module1.op_Equality((std.gb*)held, (std.gb*)&c));
            Assert.True(Module1.op_Equality((std.hg*)held, (std.hg*)&c) && Module1.op_Equality((std.he*)held, (std.he*)&c) && Module1.op_Equality((std.hf*)held, (std.hf*)&c));
            Assert.True(Module1.op_Equality((std.kj*)held, (std.kj*)&c));
            Assert.False(Module1.op_Equality((std.bw*)held, (std.bw*)(made + 10)));
            // caz and cph are expected to return the pointer passed as their second argument.
            Assert.True(Module1.caz(null, (std.gp*)&c) == (std.gp*)&c && Module1.cph(null, (std.iu*)&c) == (std.iu*)&c);
        }
    }
}
