using System.Runtime.CompilerServices;

namespace d
{
    internal partial class Module1
    {
        [FixedAddressValueType]
        internal static std._Not_a_node_tag aep;

        /// <summary>
        /// Frees the block held by the container's first pointer and nulls it. The _Tidy of eo, ez
        /// and fc come here for their one-pointer containers.
        /// </summary>
        internal unsafe static void _Tidy(std.dc* b)
        {
            delete(*(void**)b);
            *(void**)b = null;
        }

        internal unsafe static void _Tidy(std.eo* b)
        {
            _Tidy((std.dc*)b);
        }

        internal unsafe static void _Tidy(std.ez* b)
        {
            _Tidy((std.dc*)b);
        }

        internal unsafe static void _Tidy(std.fc* b)
        {
            _Tidy((std.dc*)b);
        }

        /// <summary>
        /// Byte vector layout (ao, fn, hq): +0 first, +8 last, +16 end of the block.
        /// </summary>
        internal unsafe static void _Tidy(std.ao* b)
        {
            _Tidy((std.dc*)b);
            *(void**)((byte*)b + 8) = null;
            *(void**)((byte*)b + 16) = null;
        }

        internal unsafe static void _Tidy(std.fn* b)
        {
            _Tidy((std.ao*)b);
        }

        /// <summary>
        /// The vector's bytes become [_First, _Last). A new block is taken only when the range does
        /// not fit in the one held. The other _Assign, ces and op_Assign assign through here.
        /// </summary>
        internal unsafe static void _Assign(std.fn* b, sbyte* _First, sbyte* _Last, std.forward_iterator_tag __unnamed003)
        {
            ulong num = (ulong)(_Last - _First);
            sbyte* ptr = *(sbyte**)b;
            if ((ulong)(*(sbyte**)((byte*)b + 16) - ptr) < num)
            {
                delete(ptr);
                ptr = (sbyte*)@new(num);
                *(sbyte**)b = ptr;
                *(sbyte**)((byte*)b + 16) = ptr + num;
            }
            memmove(ptr, _First, num);
            *(sbyte**)((byte*)b + 8) = ptr + num;
        }

        internal unsafe static void ces(std.fn* b, sbyte* _First, sbyte* _Last, std.forward_iterator_tag __unnamed003)
        {
            _Assign(b, _First, _Last, __unnamed003);
        }

        internal unsafe static void _Assign(std.fn* b, std.ap _First, std.ap _Last, std.forward_iterator_tag __unnamed003)
        {
            _Assign(b, *(sbyte**)(&_First), *(sbyte**)(&_Last), __unnamed003);
        }

        internal unsafe static void _Assign(std.ao* b, std.ap _First, std.ap _Last, std.forward_iterator_tag __unnamed003)
        {
            _Assign((std.fn*)b, *(sbyte**)(&_First), *(sbyte**)(&_Last), __unnamed003);
        }

        internal unsafe static void op_Assign(std.hq* b, std.hq* _Right)
        {
            _Assign((std.fn*)b, *(sbyte**)_Right, *(sbyte**)((byte*)_Right + 8), default(std.forward_iterator_tag));
        }

        internal unsafe static void op_Assign(std.gg* b, std.gg* _Right)
        {
            *(void**)b = *(void**)_Right;
        }

        /// <summary>
        /// Assigns each string of [_First, _Last) over _Dest onwards and writes the end of the
        /// destination into b.
        /// </summary>
        internal unsafe static std.ee* _Copy_impl(std.ee* b, std.ee _First, std.ee _Last, std.ee _Dest, std._Nonscalar_ptr_iterator_tag __unnamed004)
        {
            std.basic_string* ptr = *(std.basic_string**)(&_First);
            std.basic_string* dest = *(std.basic_string**)(&_Dest);
            for (; ptr != *(std.basic_string**)(&_Last); ptr++)
            {
                op_Assign(dest, ptr);
                dest++;
            }
            *(std.basic_string**)b = dest;
            return b;
        }

        internal unsafe static std._Tgt_state_t._Grp_t* _Uninit_copy(std._Tgt_state_t._Grp_t* _First, std._Tgt_state_t._Grp_t* _Last, std._Tgt_state_t._Grp_t* _Dest, std.fe* _Al, std._Nonscalar_ptr_iterator_tag __unnamed004)
        {
            for (; _First != _Last; _First++)
            {
                *_Dest = *_First;
                _Dest++;
            }
            return _Dest;
        }

        /// <summary>
        /// Set of unsigned ints (_Tree): +0 the root node, +8 the count. A node (_Tree_node) holds +0
        /// left, +8 parent, +16 right and the value at +28. c gets the node holding *_Val at +0, and
        /// at +8 whether it was inserted now.
        /// </summary>
        internal unsafe static void _Insert_nohint(std._Tree* b, std.pair* c, bool _Leftish, uint* _Val, std._Not_a_node_tag _Newnode)
        {
            std._Tree_node** link = (std._Tree_node**)b;
            std._Tree_node* parent = null;
            while (*link != null)
            {
                uint num = *(uint*)((byte*)(*link) + 28);
                if (num == *_Val)
                {
                    *(std._Tree_node**)c = *link;
                    *(bool*)((byte*)c + 8) = false;
                    return;
                }
                parent = *link;
                link = (std._Tree_node**)((byte*)parent + ((*_Val < num) ? 0 : 16));
            }
            std._Tree_node* node = _Allocate(1uL, (std._Tree_node*)null);
            *(void**)node = null;
            *(std._Tree_node**)((byte*)node + 8) = parent;
            *(void**)((byte*)node + 16) = null;
            *(uint*)((byte*)node + 28) = *_Val;
            *link = node;
            *(ulong*)((byte*)b + 8) += 1;
            *(std._Tree_node**)c = node;
            *(bool*)((byte*)c + 8) = true;
        }
    }
}
