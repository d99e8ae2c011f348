/*
 * Builds regex node graphs: each node is zeroed and stamped with its kind and flags, then
 * _Link_node splices it in after the builder's current node in a doubly linked list and makes it
 * current.
 */
namespace d
{
    internal partial class Module1
    {
        internal unsafe static std.ctype* _Getctype(std.regex_traits* b)
        {
            return *(std.ctype**)((byte*)b + 8);
        }

        /// <summary>
        /// _Node_base layout: +0 kind, +4 flags, +8 next, +16 previous. The _Builder holds its
        /// root at +0 and its current node at +8.
        /// </summary>
        internal unsafe static void _Link_node(std._Builder* b, std._Node_base* _Nx)
        {
            // A null node is ignored and leaves the builder unchanged.
            if (_Nx != null)
            {
                std._Node_base* current = *(std._Node_base**)((byte*)b + 8);
                std._Node_base* next = *(std._Node_base**)((byte*)current + 8);
                *(std._Node_base**)((byte*)_Nx + 8) = next;
                *(std._Node_base**)((byte*)_Nx + 16) = current;
                // Inserting N after A with successor B gives A, N, B; when A has no successor, N
                // becomes the tail.
                if (next != null)
                {
                    *(std._Node_base**)((byte*)next + 16) = _Nx;
                }
                *(std._Node_base**)((byte*)current + 8) = _Nx;
                *(std._Node_base**)((byte*)b + 8) = _Nx;
            }
        }

        /// <summary>
        /// Zeroing first leaves next and previous null, so a new node starts unlinked.
        /// </summary>
        internal unsafe static std._Node_class* ctor(std._Node_class* b, std._Node_type _Ty, std._Node_flags _Flg)
        {
            *b = default(std._Node_class);
            *(int*)b = (int)_Ty;
            *(int*)((byte*)b + 4) = (int)_Flg;
            return b;
        }

        internal unsafe static std._Node_str* ctor(std._Node_str* b, std._Node_flags _Flg)
        {
            *b = default(std._Node_str);
            *(int*)b = (int)std._Node_type._N_str;
            *(int*)((byte*)b + 4) = (int)_Flg;
            return b;
        }
    }
}
