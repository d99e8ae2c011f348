/*
 * Checks copying, moving and teardown of basic_string, and of model, error and command types laid
 * over a string. Text writes and reads the layout directly. The first 16 bytes hold either the
 * data inline or a pointer to an @new block, with the size at offset 16 and the capacity at offset
 * 24. The heap case applies when the capacity is 16 or more. Each test builds strings with
 * Text.Set, runs the module's calls and reads the results with Text.Get, which also checks the
 * terminating NUL.
 */
using Xunit;

namespace d.Tests
{
    /// <summary>
    /// Writes and reads std.basic_string in its layout: inline below 16 chars, else a block from
    /// @new.
    /// </summary>
    internal static unsafe class Text
    {
        internal static void Set(std.basic_string* s, string text)
        {
            // Up to 15 characters fit inline with the NUL. "C30" stays inline with capacity 15,
            // while the 36-character Long goes to a 37-byte block with capacity 36.
            bool onHeap = text.Length >= 16;
            sbyte* ptr = onHeap ? (sbyte*)Module1.@new((ulong)text.Length + 1) : (sbyte*)s;
            for (int i = 0; i < text.Length; i++)
            {
                ptr[i] = (sbyte)text[i];
            }
            ptr[text.Length] = 0;
            if (onHeap)
            {
                *(sbyte**)s = ptr;
            }
            *(ulong*)((byte*)s + 16) = (ulong)text.Length;
            *(ulong*)((byte*)s + 24) = onHeap ? (ulong)text.Length : 15uL;
        }

        /// <summary>
        /// The capacity decides where the data is: 15 for inline strings, and the length for heap
        /// strings here.
        /// </summary>
        internal static bool OnHeap(std.basic_string* s) => *(ulong*)((byte*)s + 24) >= 16;

        internal static sbyte* Data(std.basic_string* s) => OnHeap(s) ? *(sbyte**)s : (sbyte*)s;

        internal static string Get(std.basic_string* s)
        {
            int size = (int)*(ulong*)((byte*)s + 16);
            // The byte at data[size] must be the terminator.
            Assert.Equal(0, Data(s)[size]);
            return new string(Data(s), 0, size);
        }
    }

    public unsafe class StringTests
    {
        private const string Long = "a text longer than its inline buffer";

        [Theory]
        [InlineData("C30")]
        [InlineData(Long)]
        public void CopyMoveAndTeardown(string text)
        {
            std.basic_string a = default, b = default, c = default;
            Text.Set(&a, text);
            // A copy gets its own buffer, separate from the source's.
            Module1.op_Assign(&b, &a);
            Assert.Equal(text, Text.Get(&b));
            Assert.True(Text.Data(&a) != Text.Data(&b));
            // assign moves: c takes the text and b is left empty.
            Module1.assign(&c, &b);
            Assert.Equal(text, Text.Get(&c));
            Assert.Equal("", Text.Get(&b));
            Module1.dtor(&a);
            Module1.dtor(&c);
            // Teardown leaves an empty inline string behind.
            Assert.Equal("", Text.Get(&a));
            Assert.False(Text.OnHeap(&c));
        }

        [Fact]
        public void SelfAssignmentEmptyTextsAndResizingKeepTheText()
        {
            std.basic_string a = default, b = default, empty = default;
            Text.Set(&a, Long);
            // Both self-copy and self-move have to keep the text.
            Module1.op_Assign(&a, &a);
            Module1.assign(&a, &a);
            Assert.Equal(Long, Text.Get(&a));
            Module1.op_Assign(&b, &empty);
            Assert.Equal("", Text.Get(&b));
            Text.Set(&b, "short");
            // Grows from a short inline text to the 36-character heap text.
            Module1.op_Assign(&b, &a);
            Assert.Equal(Long, Text.Get(&b));
            Text.Set(&empty, "tiny");
            // Shrinks back to a short text while b already holds a heap block.
            Module1.op_Assign(&b, &empty);
            Assert.Equal("tiny", Text.Get(&b));
            Module1.dtor(&a);
            Module1.dtor(&b);
        }

        [Fact]
        public void ModelsAndErrorsCopyAndTearDownTheirText()
        {
            std.basic_string source = default;
            std.basic_string* copies = stackalloc std.basic_string[8];
            Text.Set(&source, Long);
            // Each model, and the error type, is laid over a string here, so op_Assign and dtor
            // work on the text at its start.
            Module1.op_Assign((DalvanoCpp.PinpadGenerica*)copies, (DalvanoCpp.PinpadGenerica*)&source);
            Module1.op_Assign((DalvanoCpp.Verifone.Vx810*)(copies + 1), (DalvanoCpp.Verifone.Vx810*)&source);
            Module1.op_Assign((DalvanoCpp.Verifone.Vx820*)(copies + 2), (DalvanoCpp.Verifone.Vx820*)&source);
            Module1.op_Assign((DalvanoCpp.Ingenico.IPP320*)(copies + 3), (DalvanoCpp.Ingenico.IPP320*)&source);
            Module1.op_Assign((DalvanoCpp.Ingenico.IPP350*)(copies + 4), (DalvanoCpp.Ingenico.IPP350*)&source);
            Module1.op_Assign((DalvanoCpp.Ingenico.ISC250*)(copies + 5), (DalvanoCpp.Ingenico.ISC250*)&source);
            Module1.op_Assign((DalvanoCpp.Ingenico.ISC250i*)(copies + 6), (DalvanoCpp.Ingenico.ISC250i*)&source);
            Module1.op_Assign((DalvanoCpp.Exception*)(copies + 7), (DalvanoCpp.Exception*)&source);
            for (int i = 0; i < 8; i++)
            {
                Assert.Equal(Long, Text.Get(copies + i));
            }
            Module1.dtor((DalvanoCpp.PinpadGenerica*)copies);
            Module1.dtor((DalvanoCpp.Verifone.Vx810*)(copies + 1));
            Module1.dtor((DalvanoCpp.Verifone.Vx820*)(copies + 2));
            Module1.dtor((DalvanoCpp.Ingenico.IPP320*)(copies + 3));
            Module1.dtor((DalvanoCpp.Ingenico.IPP350*)(copies + 4));
            Module1.dtor((DalvanoCpp.Ingenico.ISC250*)(copies + 5));
            Module1.dtor((DalvanoCpp.Ingenico.ISC250i*)(copies + 6));
            Module1.dtor(copies + 7);
            Module1.dtor(&source);
            // Every teardown has to leave an empty inline string, not a dangling heap pointer.
            for (int i = 0; i < 8; i++)
            {
                Assert.Equal("", Text.Get(copies + i));
                Assert.False(Text.OnHeap(copies + i));
            }
        }

        [Fact]
        public void CommandsReleaseTheirTextAndAnswerTheirChecks()
        {
            std.basic_string* frames = stackalloc std.basic_string[5];
            for (int i = 0; i < 5; i++)
            {
                Text.Set(frames + i, Long);
            }
            // Each command type is laid over a string holding the long text, and its dtor must
            // release that text.
            Module1.dtor((ComandoVER*)frames);
            Module1.dtor((ComandoQ8*)(frames + 1));
            Module1.dtor((ComandoZ10*)(frames + 2));
            Module1.dtor((ComandoENQ*)(frames + 3));
            Module1.dtor((Comando72*)(frames + 4));
            for (int i = 0; i < 5; i++)
            {
                Assert.Equal("", Text.Get(frames + i));
                Assert.False(Text.OnHeap(frames + i));
            }
            // The checks are called with a null this. The first five must answer true and the
            // other six false.
            Assert.True(Module1.cpy(null) && Module1.cpz(null) && Module1.cqe(null) && Module1.cuc(null) && Module1.cud(null));
            Assert.False(Module1.cqs(null) || Module1.ctv(null) || Module1.cvj(null) || Module1.cvn(null) || Module1.cvu(null) || Module1.cvy(null));
        }

        [Fact]
        public void C30HolderTakesAndHandsBackItsResponse()
        {
            std._Unique_ptr_base holder = default;
            RespuestaC30* response = (RespuestaC30*)Module1.@new(8uL);
            // The holder takes the response pointer. release hands it back and clears the holder,
            // so the caller must delete the response itself.
            Module1.ctor(&holder, response, default(std.default_delete));
            Assert.True(Module1.release((std.unique_ptr*)&holder) == response);
            Assert.True(*(void**)&holder == null);
            Module1.delete(response);
        }
    }
}
