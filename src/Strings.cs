/*
 * Manages std.basic_string's inline-or-heap storage: _Tidy resets a string to the inline empty
 * state, _Assign_rv moves one, and assign copies a substring. The Comando dtors and the Excepcion
 * assignment reuse these on objects that begin with a string.
 */
namespace d
{
    internal partial class Module1
    {
        /// <summary>
        /// std.basic_string layout: +0 a 16-byte inline buffer, or a heap pointer once the capacity
        /// at +24 is 16 or more; +16 the size. A 0 always follows the text.
        /// </summary>
        internal unsafe static void _Tidy(std.basic_string* b, bool _Built, ulong _Newsize)
        {
            // Only a built string with capacity 16 or more owns a heap block; its first _Newsize
            // bytes are moved into the inline buffer before the block is freed.
            if (_Built && 16 <= *(ulong*)((byte*)b + 24))
            {
                sbyte* ptr = *(sbyte**)b;
                memmove(b, ptr, _Newsize);
                delete(ptr);
            }
            *(ulong*)((byte*)b + 24) = 15uL;
            *(ulong*)((byte*)b + 16) = _Newsize;
            *((sbyte*)b + _Newsize) = 0;
        }

        /// <summary>
        /// The move copies all 32 bytes, then resets _Right to empty inline so only b owns any heap
        /// block.
        /// </summary>
        internal unsafe static void _Assign_rv(std.basic_string* b, std.basic_string* _Right)
        {
            *b = *_Right;
            *(ulong*)((byte*)_Right + 24) = 15uL;
            *(ulong*)((byte*)_Right + 16) = 0uL;
            *(sbyte*)_Right = 0;
        }

        /// <summary>
        /// A capacity below 16, zero included, is the inline buffer with room for 15 chars.
        /// </summary>
        internal unsafe static std.basic_string* assign(std.basic_string* b, std.basic_string* _Right, ulong _Roff, ulong _Count)
        {
            ulong num = *(ulong*)((byte*)_Right + 16) - _Roff;
            // At most _Count chars are taken after _Roff: with _Right "COM10", _Roff 3 and _Count
            // 10, num is 2 and "10" is copied.
            num = (_Count < num) ? _Count : num;
            sbyte* source = ((16 <= *(ulong*)((byte*)_Right + 24)) ? *(sbyte**)_Right : (sbyte*)_Right) + _Roff;
            ulong capacity = *(ulong*)((byte*)b + 24);
            sbyte* ptr;
            // A new block is taken only when num exceeds the current room: inline capacity 15 and
            // num 20 give a 21-byte block and capacity 20.
            if (num > ((capacity < 16) ? 15uL : capacity))
            {
                ptr = (sbyte*)@new(num + 1);
                if (16 <= capacity)
                {
                    delete(*(void**)b);
                }
                *(sbyte**)b = ptr;
                *(ulong*)((byte*)b + 24) = num;
            }
            else
            {
                // Otherwise the held storage is reused and its capacity kept.
                ptr = (capacity < 16) ? (sbyte*)b : *(sbyte**)b;
                *(ulong*)((byte*)b + 24) = (capacity < 16) ? 15uL : capacity;
            }
            memmove(ptr, source, num);
            ptr[num] = 0;
            *(ulong*)((byte*)b + 16) = num;
            return b;
        }

        internal unsafe static DalvanoCpp.Excepcion* op_Assign(DalvanoCpp.Excepcion* b, DalvanoCpp.Excepcion* _Right)
        {
            op_Assign((std.basic_string*)b, (std.basic_string*)_Right);
            return b;
        }

        internal unsafe static void dtor(ComandoIngenico* b)
        {
            _Tidy((std.basic_string*)b, true, 0uL);
        }

        internal unsafe static void dtor(ComandoVerifone* b)
        {
            _Tidy((std.basic_string*)b, true, 0uL);
        }

        internal unsafe static void ctx(ComandoVerifone* b)
        {
            dtor(b);
        }
    }
}
