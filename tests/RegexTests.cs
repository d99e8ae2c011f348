/*
 * Checks the regex traits, the node builder and the stream flag helpers, and captures what native
 * code writes to stderr. NativeStderr swaps file descriptor 2 for a temporary file while the
 * action runs and puts it back in a finally block. The builder test sets a _Builder's first two
 * words, the root and the current node, by hand. It then follows each node's next link at offset 8
 * and previous link at offset 16.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

namespace d.Tests
{
    /// <summary>
    /// What native code writes to stderr while an action runs.
    /// </summary>
    internal static class NativeStderr
    {
        [DllImport("libc")] private static extern int open(string path, int flags);
        [DllImport("libc")] private static extern int dup(int fd);
        [DllImport("libc")] private static extern int dup2(int fd, int target);

        internal static string Of(Action action)
        {
            string path = Path.GetTempFileName();
            // Flag 1 opens the file write-only. dup keeps a copy of the current stderr to restore
            // afterwards.
            int file = open(path, 1), saved = dup(2);
            dup2(file, 2);
            try
            {
                action();
            }
            finally
            {
                // fd 2 is restored before closing, and both spare descriptors are then closed.
                dup2(saved, 2);
                Pty.close(saved);
                Pty.close(file);
            }
            // The file is read after the descriptors are closed, then deleted.
            string text = File.ReadAllText(path);
            File.Delete(path);
            return text;
        }
    }

    public unsafe class RegexTests
    {
        [Fact]
        public void ClassTestsCaseFoldingAndDigitValues()
        {
            std.regex_traits traits = default;
            std.regex_traits* held = &traits;
            // 'a' passes class 0x2 and 'A' does not, so that mask separates lower case from upper
            // case.
            Assert.True(Module1.isctype(&traits, (sbyte)'a', 0x2));
            Assert.False(Module1.isctype(&traits, (sbyte)'A', 0x2));
            Assert.True(Module1.isctype(&traits, (sbyte)' ', 0x8));
            // byn compares without regard to case, so 'Q' matches 'q'. cem gives false for two
            // different letters.
            Assert.True(Module1.byn((std.eh*)&held, (sbyte)'Q', (sbyte)'q'));
            Assert.False(Module1.cem((std.gd*)&held, (sbyte)'a', (sbyte)'b'));
            // value takes a character and a base. Letters are accepted in either case for base 16,
            // so 'f' gives 15 and 'C' gives 12.
            Assert.Equal(7, Module1.value(null, (sbyte)'7', 8));
            Assert.Equal(9, Module1.value(null, (sbyte)'9', 10));
            Assert.Equal(15, Module1.value(null, (sbyte)'f', 16));
            Assert.Equal(12, Module1.value(null, (sbyte)'C', 16));
        }

        [Fact]
        public void WordTestAndDigitsOutsideTheirBase()
        {
            std.regex_traits traits = default;
            // The mask -1 is the word test: letters, digits and '_' pass, while '-' does not.
            Assert.True(Module1.isctype(&traits, (sbyte)'_', -1));
            Assert.True(Module1.isctype(&traits, (sbyte)'x', -1));
            Assert.True(Module1.isctype(&traits, (sbyte)'5', -1));
            Assert.False(Module1.isctype(&traits, (sbyte)'-', -1));
            // A digit outside its base gives -1: '9' in base 8, 'g' in base 16, 'a' in base 10.
            Assert.Equal(-1, Module1.value(null, (sbyte)'9', 8));
            Assert.Equal(-1, Module1.value(null, (sbyte)'g', 16));
            Assert.Equal(-1, Module1.value(null, (sbyte)'a', 10));
        }

        [Fact]
        public void NodesLinkAfterTheBuildersCurrentNode()
        {
            std._Node_base root = default;
            std._Builder builder = default;
            *(std._Node_base**)&builder = &root;
            *(std._Node_base**)((byte*)&builder + 8) = &root;
            // _Add_class appends a node after the current one, links the two both ways and makes
            // the new node current.
            Module1._Add_class(&builder);
            byte* node = *(byte**)((byte*)&builder + 8);
            Assert.True(*(byte**)((byte*)&root + 8) == node && *(std._Node_base**)(node + 16) == &root);
            Assert.Equal((int)std._Node_type._N_class, *(int*)node);
            Module1._Add_str_node(&builder);
            byte* text = *(byte**)((byte*)&builder + 8);
            // The string node follows the class node, points back to it and has no next node yet.
            Assert.True(*(byte**)(node + 8) == text && *(byte**)(text + 16) == node && *(void**)(text + 8) == null);
            Assert.Equal((int)std._Node_type._N_str, *(int*)text);
            Assert.Equal((int)std._Node_flags._Fl_none, *(int*)(text + 4));
            // With a null node, _Link_node leaves the builder's current node unchanged.
            Module1._Link_node(&builder, null);
            Assert.True(*(byte**)((byte*)&builder + 8) == text);
            // Only the two built nodes are freed. root lives on the stack.
            Module1.delete(node);
            Module1.delete(text);
        }

        [Fact]
        public void ParserReportsTheError()
        {
            // _Error writes the error code in decimal after "regex_error".
            Assert.Equal("regex_error 3\n", NativeStderr.Of(() => Module1._Error(null, (std.regex_constants.error_type)3)));
        }

        [Fact]
        public void StreamFlagsSetWithinTheirField()
        {
            std.ios_base ios = default;
            // The format flags word sits at offset 24 of ios_base.
            int* flags = (int*)((byte*)&ios + 24);
            *flags = 0x1;
            // right sets 128 and returns the same stream.
            Assert.Equal(0x1 | 128, *(int*)((byte*)Module1.right(&ios) + 24));
            Module1.left(&ios);
            // left replaces 128 with 64 rather than adding to it, while bit 0x1 stays set.
            Assert.Equal(0x1 | 64, *flags);
            Module1.hex(&ios);
            Module1.uppercase(&ios);
            // hex and uppercase add 2048 and 4 without touching the other bits.
            Assert.Equal(0x1 | 64 | 2048 | 4, *flags);
            Assert.Equal(6, Module1.but(null, 0));
            Assert.Equal(0, Module1.but(null, 0x3));
            Assert.Equal(2 | 8, Module1.but(null, 0x1 | 0x8));
            Assert.Equal(4 | 0x10, Module1.but(null, 0x2 | 0x4));
        }
    }
}
