/*
 * Low-level helpers for a YAML scanner and the native containers it uses, all reached through raw
 * pointers and fixed byte offsets. The scanner keeps its token queue at offset 64, an end-of-input
 * flag at 85, two more flags at 86 and 87, a stack of indent-marker pointers at 108 and an anchor
 * map at 160. The peek and pop entry points (xnd, xne, xnf) first run xng, which scans until the
 * queue front is valid or the end flag is set. Most other members are thin casts onto deque,
 * vector, tree, owning-pointer and allocator layouts. They read sizes, masks and node links
 * straight from memory, so the offsets must match those layouts exactly.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// The source holds a base offset at byte 0 and a Stream pointer at byte 4, and the index is
    /// relative to that base. With a base of 10 and an index of 2, xhx reads absolute position 12.
    /// </summary>
    internal static unsafe sbyte xmd(global::YAML.StreamCharSource* source, uint index)
    {
        return xhx(*(global::YAML.Stream**)((byte*)source + 4), *(uint*)source + index);
    }

    /// <summary>
    /// Tests the stream at the source's base offset alone, with no relative index added.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool xme(global::YAML.StreamCharSource* source)
    {
        return xhy(*(global::YAML.Stream**)((byte*)source + 4), *(uint*)source);
    }

    /// <summary>
    /// Counts as a match whenever pve returns zero or more, so a zero-length result also yields
    /// true and only a negative result means no match.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool pvd(global::YAML.RegEx* regex, global::YAML.Stream* @in)
    {
        return pve(regex, @in) >= 0;
    }

    /// <summary>
    /// Reinterprets the queue pointer as the underlying deque type and forwards to it. The next
    /// four wrappers follow the same pattern for the other containers.
    /// </summary>
    internal static unsafe void xmx(global::std.pm* queue)
    {
        xog((global::std.pq*)queue);
    }

    internal static unsafe void xmy(global::std.pn* queue)
    {
        xoi((global::std.pr*)queue);
    }

    internal static unsafe void xmz(global::std.po* stack)
    {
        xoo((global::std.ps*)stack);
    }

    internal static unsafe void xna(global::std.nf* queue)
    {
        xoy((global::std.np*)queue);
    }

    internal static unsafe void xnb(global::std.pp* map)
    {
        xpb((global::std.pu*)map);
    }

    /// <summary>
    /// xng runs first, so an empty queue here means scanning has stopped (flag at 85) and no valid
    /// token is left to hand out.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool xnd(global::YAML.Scanner* scanner)
    {
        xng(scanner);
        return xoc((global::std.pm*)((byte*)scanner + 64));
    }

    /// <summary>
    /// Pops the front token once xng has made it ready. A DOC_END token also clears the anchor map
    /// at 160, so anchors stored through xnu do not carry past the end of a document.
    /// </summary>
    internal static unsafe void xne(global::YAML.Scanner* scanner)
    {
        xng(scanner);
        global::std.pm* tokens = (global::std.pm*)((byte*)scanner + 64);
        if (!xoc(tokens))
        {
            // Token status sits at byte 0 and the token type at byte 4.
            if (*(global::YAML.Token.TYPE*)((byte*)xod(tokens) + 4) == global::YAML.Token.TYPE.DOC_END)
            {
                xnx(scanner);
            }
            xof(tokens);
        }
    }

    /// <summary>
    /// Returns the front token after xng has run. Callers check emptiness through xnd first,
    /// because xng can stop on an empty queue.
    /// </summary>
    internal static unsafe global::YAML.Token* xnf(global::YAML.Scanner* scanner)
    {
        xng(scanner);
        return xod((global::std.pm*)((byte*)scanner + 64));
    }

    /// <summary>
    /// Loops until the front token is usable. A VALID front stops the loop. An INVALID front is
    /// dropped and the loop checks again. Any other status, or an empty queue, leads to more
    /// scanning through xnh, unless the end flag at 85 is set.
    /// </summary>
    internal static unsafe void xng(global::YAML.Scanner* scanner)
    {
        global::std.pm* tokens = (global::std.pm*)((byte*)scanner + 64);
        while (true)
        {
            if (!xoc(tokens))
            {
                global::YAML.Token* token = xod(tokens);
                if (*(global::YAML.Token.STATUS*)token == global::YAML.Token.STATUS.VALID)
                {
                    break;
                }
                if (*(global::YAML.Token.STATUS*)token == global::YAML.Token.STATUS.INVALID)
                {
                    xof(tokens);
                    continue;
                }
            }
            // This exit is what ends the loop after xnm has marked the end of input. Without it,
            // an empty queue would call xnh forever.
            if (*((byte*)scanner + 85) != 0)
            {
                break;
            }
            xnh(scanner);
        }
    }

    /// <summary>
    /// Only a space or a tab counts; the scanner argument is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool xnj(global::YAML.Scanner* scanner, sbyte ch)
    {
        return ch == ' ' || ch == '\t';
    }

    /// <summary>
    /// Picks one of three patterns. A true xid takes precedence over everything; otherwise the flag
    /// at byte 87 chooses between xmu and xms.
    /// </summary>
    internal static unsafe global::YAML.RegEx* xnk(global::YAML.Scanner* scanner)
    {
        if (xid(scanner))
        {
            return xmq();
        }
        return *((byte*)scanner + 87) != 0 ? xmu() : xms();
    }

    /// <summary>
    /// Finishes scanning at end of input. The scanner is passed to xhv and xhw as a Stream, so its
    /// stream state sits at offset 0. Open indents are then closed through xnr before zty runs.
    /// Finally the flag at 86 is cleared and the end flag at 85 is set, which lets xng stop.
    /// </summary>
    internal static unsafe void xnm(global::YAML.Scanner* scanner)
    {
        if (xhv((global::YAML.Stream*)scanner) > 0)
        {
            xhw((global::YAML.Stream*)scanner);
        }
        xnr(scanner);
        zty(scanner);
        *((byte*)scanner + 86) = 0;
        *((byte*)scanner + 85) = 1;
    }

    /// <summary>
    /// Maps a block indent kind to the token that opens it. NONE and any other kind give the enum's
    /// zero value.
    /// </summary>
    internal static unsafe global::YAML.Token.TYPE xno(global::YAML.Scanner* scanner, global::YAML.Scanner.IndentMarker.INDENT_TYPE type)
    {
        switch (type)
        {
            case global::YAML.Scanner.IndentMarker.INDENT_TYPE.MAP:
                return global::YAML.Token.TYPE.BLOCK_MAP_START;
            case global::YAML.Scanner.IndentMarker.INDENT_TYPE.SEQ:
                return global::YAML.Token.TYPE.BLOCK_SEQ_START;
            default:
                return default(global::YAML.Token.TYPE);
        }
    }

    /// <summary>
    /// Does nothing when xic is true. Otherwise it calls xns while the stack is non-empty and its
    /// top marker's kind is not NONE. A NONE marker therefore acts as a floor that this unwinding
    /// never passes, and the loop relies on xns to shrink the stack so that it can end.
    /// </summary>
    internal static unsafe void xnr(global::YAML.Scanner* scanner)
    {
        if (xic(scanner))
        {
            return;
        }
        global::std.po* indentRefs = (global::std.po*)((byte*)scanner + 108);
        while (!xol(indentRefs))
        {
            // The marker's kind is read from byte 4 of the IndentMarker.
            global::YAML.Scanner.IndentMarker* indent = *xom(indentRefs);
            if (*(global::YAML.Scanner.IndentMarker.INDENT_TYPE*)((byte*)indent + 4) == global::YAML.Scanner.IndentMarker.INDENT_TYPE.NONE)
            {
                break;
            }
            xns(scanner);
        }
    }

    /// <summary>
    /// xpa returns the map's value slot for the anchor, and the node pointer is written into it.
    /// Storing an anchor name that is already present replaces its earlier node.
    /// </summary>
    internal static unsafe void xnu(global::YAML.Scanner* scanner, global::std.cu* anchor, global::YAML.Node* value)
    {
        *(global::YAML.Node**)xpa((global::std.pp*)((byte*)scanner + 160), anchor) = value;
    }

    /// <summary>
    /// Empties the anchor map at offset 160 through the tree reset in xpd.
    /// </summary>
    internal static unsafe void xnx(global::YAML.Scanner* scanner)
    {
        xpd((global::std.pu*)((byte*)scanner + 160));
    }

    /// <summary>
    /// Reads the element count kept at byte 16 of the container.
    /// </summary>
    internal static unsafe uint xny(global::std.ky* container)
    {
        return *(uint*)((byte*)container + 16);
    }

    internal static unsafe global::std.pm* xoa(global::std.pm* queue)
    {
        xpp((global::std.pq*)queue);
        return queue;
    }

    /// <summary>
    /// Pushes a token onto the queue, with the token passed through xxp before it reaches the
    /// deque.
    /// </summary>
    internal static unsafe void xob(global::std.pm* queue, global::YAML.Token* _Val)
    {
        xpq((global::std.pq*)queue, xxp(_Val));
    }

    /// <summary>
    /// The queue is empty when the element count at byte 16 of the deque is zero (see xpr).
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool xoc(global::std.pm* queue)
    {
        return xpr((global::std.pq*)queue);
    }

    internal static unsafe global::YAML.Token* xod(global::std.pm* queue)
    {
        return xps((global::std.pq*)queue);
    }

    internal static unsafe global::YAML.Token* aare(global::std.pm* queue)
    {
        return aarj((global::std.pq*)queue);
    }

    internal static unsafe global::YAML.Token* xoe(global::std.pm* queue)
    {
        return xpt((global::std.pq*)queue);
    }

    /// <summary>
    /// Discards the front entry. xne and xng call it only after seeing a non-empty queue.
    /// </summary>
    internal static unsafe void xof(global::std.pm* queue)
    {
        xpu((global::std.pq*)queue);
    }

    internal static unsafe global::std.pn* xoh(global::std.pn* queue)
    {
        xpx((global::std.pr*)queue);
        return queue;
    }

    internal static unsafe global::std.po* xoj(global::std.po* stack)
    {
        xqa((global::std.ps*)stack);
        return stack;
    }

    /// <summary>
    /// Pushes a marker pointer onto the indent stack, with the value passed through xxq before it
    /// reaches the deque.
    /// </summary>
    internal static unsafe void xok(global::std.po* stack, global::YAML.Scanner.IndentMarker** _Val)
    {
        xqb((global::std.ps*)stack, xxq(_Val));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool xol(global::std.po* stack)
    {
        return xqc((global::std.ps*)stack);
    }

    /// <summary>
    /// Returns the address of the top slot, which xnr dereferences to read the current marker.
    /// </summary>
    internal static unsafe global::YAML.Scanner.IndentMarker** xom(global::std.po* stack)
    {
        return xqd((global::std.ps*)stack);
    }

    internal static unsafe global::YAML.Scanner.IndentMarker** aarg(global::std.po* stack)
    {
        return aarl((global::std.ps*)stack);
    }

    internal static unsafe void aarf(global::std.po* stack, global::YAML.Scanner.IndentMarker** _Val)
    {
        aark((global::std.ps*)stack, _Val);
    }

    internal static unsafe void xon(global::std.po* stack)
    {
        xqe((global::std.ps*)stack);
    }

    internal static unsafe void xor(global::std.pt* vector)
    {
        xqm(vector);
    }

    /// <summary>
    /// Element count of a vector of 4-byte pointers: (last − first) &gt;&gt; 2. With first at
    /// 0x1000 and last at 0x100C, the result is 12 &gt;&gt; 2 = 3.
    /// </summary>
    internal static unsafe uint xos(global::std.pt* vector)
    {
        return (uint)((*(int*)((byte*)vector + 4) - *(int*)vector) >> 2);
    }

    /// <summary>
    /// Plain pointer arithmetic with no bounds check, so _Pos must be less than xos(vector).
    /// </summary>
    internal static unsafe global::YAML.Scanner.IndentMarker** xot(global::std.pt* vector, uint _Pos)
    {
        return *(global::YAML.Scanner.IndentMarker***)vector + _Pos;
    }

    /// <summary>
    /// Destroys the live range [first, last), then sets last back to first. The end-of-storage
    /// field at byte 8 is left as it was, so the capacity is kept for reuse.
    /// </summary>
    internal static unsafe void xov(global::std.pt* vector)
    {
        aamq((global::std._Container_base0*)vector);
        xqj(vector, *(global::YAML.Scanner.IndentMarker***)vector, *(global::YAML.Scanner.IndentMarker***)((byte*)vector + 4));
        *(int*)((byte*)vector + 4) = *(int*)vector;
    }

    internal static unsafe global::std.nf* xow(global::std.nf* queue)
    {
        xqq((global::std.np*)queue);
        return queue;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool xox(global::std.nf* queue)
    {
        return xqr((global::std.np*)queue);
    }

    /// <summary>
    /// Builds an iterator on the tree's head node. xpd makes the head the root and both extremes of
    /// an empty tree, so this position is the end sentinel.
    /// </summary>
    internal static unsafe global::std.pl* xpc(global::std.pu* tree, global::std.pl* result)
    {
        xrg(result, *(global::std.qm**)tree, (global::std.qo*)tree);
        return result;
    }

    /// <summary>
    /// Erases every node from the root downward. It then points the root, leftmost and rightmost
    /// slots back at the head and zeroes the size at byte 4, which is the empty-tree state that the
    /// other tree helpers expect.
    /// </summary>
    internal static unsafe void xpd(global::std.pu* tree)
    {
        xqw(tree, *xqz(tree));
        *xqz(tree) = *(global::std.qm**)tree;
        *xqx(tree) = *(global::std.qm**)tree;
        *xqy(tree) = *(global::std.qm**)tree;
        *(int*)((byte*)tree + 4) = 0;
    }

    /// <summary>
    /// Stores the raw marker pointer as the holder's only field, giving the holder ownership of it.
    /// </summary>
    internal static unsafe global::std.pv* xpf(global::std.pv* holder, global::YAML.Scanner.IndentMarker* _Ptr)
    {
        *(global::YAML.Scanner.IndentMarker**)holder = _Ptr;
        return holder;
    }

    /// <summary>
    /// Deletes whatever pointer the holder still owns. After xpi has released it, the holder is
    /// null here.
    /// </summary>
    internal static unsafe void xpg(global::std.pv* holder)
    {
        delete(*(void**)holder);
    }

    internal static unsafe global::YAML.Scanner.IndentMarker* xph(global::std.pv* holder)
    {
        return xrf(holder);
    }

    /// <summary>
    /// Hands the pointer to the caller and nulls the holder, so a later xpg does not delete a
    /// marker that now lives elsewhere.
    /// </summary>
    internal static unsafe global::YAML.Scanner.IndentMarker* xpi(global::std.pv* holder)
    {
        global::YAML.Scanner.IndentMarker* released = *(global::YAML.Scanner.IndentMarker**)holder;
        *(global::YAML.Scanner.IndentMarker**)holder = null;
        return released;
    }

    /// <summary>
    /// Dereferences a tree iterator to the node's stored value, which sits at byte 16 of the node.
    /// </summary>
    internal static unsafe global::std.pw* xpj(global::std.pl* iterator)
    {
        return xro(xrh(iterator));
    }

    /// <summary>
    /// Tree iterators are equal exactly when they refer to the same node; the owning container is
    /// not compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool xpk(global::std.pl* iterator, global::std.pl* _Right)
    {
        return *(global::std.qm**)iterator == *(global::std.qm**)_Right;
    }

    internal static unsafe void xpl(global::std.lo* iterator)
    {
        qbl((global::std.lp*)iterator);
    }

    internal static unsafe void xpm(global::std.px* tree)
    {
        xpn((global::std.py*)tree);
    }

    internal static unsafe void xpn(global::std.py* tree)
    {
        xre((global::std.qn*)tree);
    }

    /// <summary>
    /// Empty when the count at byte 16 is zero. xqc, xqr and xsj make the same check for the other
    /// deque types.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool xpr(global::std.pq* deque)
    {
        return *(int*)((byte*)deque + 16) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool xqc(global::std.ps* deque)
    {
        return *(int*)((byte*)deque + 16) == 0;
    }

    internal static unsafe global::std.qb* xqg(global::std.qb* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Iterator at the vector's last pointer (byte 4), one past the final element.
    /// </summary>
    internal static unsafe global::std.qd* xqi(global::std.pt* vector, global::std.qd* result)
    {
        xue(result, *(global::YAML.Scanner.IndentMarker***)((byte*)vector + 4), (global::std._Container_base0*)vector);
        return result;
    }

    /// <summary>
    /// True only when _Ptr lies in the half-open range [first, last), so a pointer equal to last
    /// does not count as inside.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool xqk(global::std.pt* vector, global::YAML.Scanner.IndentMarker** _Ptr)
    {
        return _Ptr < *(global::YAML.Scanner.IndentMarker***)((byte*)vector + 4)
            && *(global::YAML.Scanner.IndentMarker***)vector <= _Ptr;
    }

    /// <summary>
    /// Grows storage only when the spare slots (xtb) number fewer than _Count. If xtc minus the
    /// current size leaves less than _Count, xtf is called before the new capacity from xtd is
    /// applied through xte.
    /// </summary>
    internal static unsafe void xql(global::std.pt* vector, uint _Count)
    {
        if (xtb(vector) < _Count)
        {
            if (xtc(vector) - xos(vector) < _Count)
            {
                xtf(vector);
            }
            xte(vector, xtd(vector, xos(vector) + _Count));
        }
    }

    internal static unsafe void xqn(global::std.pt* vector, global::YAML.Scanner.IndentMarker** first, global::YAML.Scanner.IndentMarker** last)
    {
    }

    /// <summary>
    /// Zeroes the three pointers through xtg, leaving a vector with no buffer and a size and
    /// capacity of zero.
    /// </summary>
    internal static unsafe global::std.qe* xqo(global::std.qe* vector, global::std.qb* allocator)
    {
        xtg((global::std.rm*)vector);
        return vector;
    }

    internal static unsafe global::std.qf* xqp(global::std.qe* vector, global::std.qf* result)
    {
        xsw(result);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool xqr(global::std.np* deque)
    {
        return *(int*)((byte*)deque + 16) == 0;
    }

    internal static unsafe global::std.pu* xqu(global::std.pu* tree, global::std.oi* _Parg, global::std.qk* _Al)
    {
        xts((global::std.px*)tree, _Parg, _Al);
        return tree;
    }

    internal static unsafe global::std.ql* xpc(global::std.pu* tree, global::std.ql* result)
    {
        xuh(result, *(global::std.qm**)tree, (global::std.qo*)tree);
        return result;
    }

    /// <summary>
    /// Lookup by key: aarm locates the node and the result wraps it as an iterator tied to this
    /// tree.
    /// </summary>
    internal static unsafe global::std.ql* xqv(global::std.pu* tree, global::std.ql* result, global::std.cu* _Keyval)
    {
        xuh(result, aarm(tree, _Keyval), (global::std.qo*)tree);
        return result;
    }

    internal static unsafe global::std.pl* xqv(global::std.pu* tree, global::std.pl* result, global::std.cu* _Keyval)
    {
        xrg(result, xtq(tree, _Keyval), (global::std.qo*)tree);
        return result;
    }

    /// <summary>
    /// The tree's head node stores the leftmost node in its left slot, the root in its parent slot
    /// (xqz) and the rightmost node in its right slot (xqy).
    /// </summary>
    internal static unsafe global::std.qm** xqx(global::std.pu* tree)
    {
        return xtx(*(global::std.qm**)tree);
    }

    internal static unsafe global::std.qm** xqy(global::std.pu* tree)
    {
        return xtz(*(global::std.qm**)tree);
    }

    internal static unsafe global::std.qm** xqz(global::std.pu* tree)
    {
        return xty(*(global::std.qm**)tree);
    }

    /// <summary>
    /// Gets a node's key by taking the value at byte 16 and passing it to xtr.
    /// </summary>
    internal static unsafe global::std.cu* xrb(global::std.pu* tree, global::std.qm* _Pnode)
    {
        return xtr(tree, xua(_Pnode));
    }

    internal static unsafe global::std.oi* xrc(global::std.px* tree, global::std.oi* result)
    {
        return result;
    }

    internal static unsafe global::std.qk* xrd(global::std.qk* allocator)
    {
        return allocator;
    }

    internal static unsafe void xre(global::std.qn* tree)
    {
        xtt(tree, *(global::std.qm**)tree);
    }

    internal static unsafe global::YAML.Scanner.IndentMarker* xrf(global::std.pv* holder)
    {
        return *(global::YAML.Scanner.IndentMarker**)holder;
    }

    internal static unsafe global::std.pl* xrg(global::std.pl* iterator, global::std.qm* _Pnode, global::std.qo* _Plist)
    {
        xub((global::std.qp*)iterator, _Pnode, _Plist);
        return iterator;
    }

    internal static unsafe global::std.pw* xrh(global::std.pl* iterator)
    {
        return xua(*(global::std.qm**)iterator);
    }

    internal static unsafe global::std.qm* xri(global::std.qp* iterator)
    {
        return *(global::std.qm**)iterator;
    }

    internal static unsafe sbyte* xrj(global::std.lo* iterator)
    {
        return xud((global::std.lp*)iterator);
    }

    internal static unsafe global::YAML.Scanner.IndentMarker** xrl(global::std.qd* iterator)
    {
        return xug((global::std.ru*)iterator);
    }

    internal static unsafe global::std.pw* xrn(global::std.ql* iterator)
    {
        return xuq(xui(iterator));
    }

    internal static unsafe global::std.pw* xro(global::std.pw* _Val)
    {
        return xyn(_Val);
    }

    internal static unsafe void xrp(global::std.qr* iterator)
    {
        xrq((global::std.qs*)iterator);
    }

    internal static unsafe void xrq(global::std.qs* iterator)
    {
        ohl((global::std._Iterator_base12*)iterator);
    }

    internal static unsafe void xrr(global::std.qt* container)
    {
        aams((global::std._Container_base12*)container);
    }

    internal static unsafe void xrs(global::std.qu* container)
    {
        aams((global::std._Container_base12*)container);
    }

    internal static unsafe void xrt(global::std.qv* iterator)
    {
        xru((global::std.qw*)iterator);
    }

    internal static unsafe void xru(global::std.qw* iterator)
    {
        ohl((global::std._Iterator_base12*)iterator);
    }

    internal static unsafe void xrv(global::std.qx* container)
    {
        aams((global::std._Container_base12*)container);
    }

    internal static unsafe void xrw(global::std.qy* container)
    {
        aams((global::std._Container_base12*)container);
    }

    internal static unsafe global::std.qz* xsb(global::std.qz* allocator)
    {
        return allocator;
    }

    internal static unsafe global::std.ra* xse(global::std.pz* container, global::std.ra* result)
    {
        xvb(result);
        return result;
    }

    internal static unsafe global::YAML.Token* xsf(global::std.ra* allocator, uint _Count)
    {
        return xuz((global::std.qz*)allocator, _Count);
    }

    internal static unsafe void xsg(global::std.ra* allocator, global::YAML.Token* _Ptr, uint _Count)
    {
        xuy((global::std.qz*)allocator, _Ptr, _Count);
    }

    internal static unsafe void xsh(global::std.re* allocator, global::YAML.Token** _Ptr, uint _Count)
    {
        xvd((global::std.rw*)allocator, _Ptr, _Count);
    }

    /// <summary>
    /// Wraps a logical offset into the deque's block map by masking with (map size − 1), read from
    /// byte 8. This works only when the map size is a power of two: with a map size of 8, offset 13
    /// becomes 13 &amp; 7 = 5.
    /// </summary>
    internal static unsafe uint xsi(global::std.qt* deque, uint _Off)
    {
        return _Off & (uint)(*(int*)((byte*)deque + 8) - 1);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool xsj(global::std.pr* deque)
    {
        return *(int*)((byte*)deque + 16) == 0;
    }

    internal static unsafe global::std.rf* xsl(global::std.rf* allocator)
    {
        return allocator;
    }

    internal static unsafe global::std.rg* xso(global::std.qa* container, global::std.rg* result)
    {
        xvh(result);
        return result;
    }

    internal static unsafe void xsp(global::std.rg* allocator, global::YAML.Scanner.SimpleKey* _Ptr, uint _Count)
    {
        xvf((global::std.rf*)allocator, _Ptr, _Count);
    }

    internal static unsafe void xsq(global::std.rk* allocator, global::YAML.Scanner.SimpleKey** _Ptr, uint _Count)
    {
        xvi((global::std.rx*)allocator, _Ptr, _Count);
    }

    internal static unsafe global::std.qf* xsv(global::std.qc* container, global::std.qf* result)
    {
        xsw(result);
        return result;
    }

    internal static unsafe global::std.qf* xsw(global::std.qf* allocator)
    {
        xqg((global::std.qb*)allocator);
        return allocator;
    }

    internal static unsafe global::YAML.Scanner.IndentMarker** xsx(global::std.qf* allocator, uint _Count)
    {
        return xvo((global::std.qb*)allocator, _Count);
    }

    internal static unsafe void xsy(global::std.qf* allocator, global::YAML.Scanner.IndentMarker** _Ptr, uint _Count)
    {
        xvn((global::std.qb*)allocator, _Ptr, _Count);
    }

    internal static unsafe void xsz(global::std.rl* allocator, global::YAML.Scanner.IndentMarker*** _Ptr, uint _Count)
    {
        xvs((global::std.ry*)allocator, _Ptr, _Count);
    }

    /// <summary>
    /// Divides first because four elements share one block, then wraps by the mask. With a map size
    /// of 8, offset 13 gives 13 / 4 = 3, and 3 &amp; 7 = 3.
    /// </summary>
    internal static unsafe uint xta(global::std.qx* deque, uint _Off)
    {
        return _Off / 4u & (uint)(*(int*)((byte*)deque + 8) - 1);
    }

    /// <summary>
    /// Spare capacity in elements: (end − last) &gt;&gt; 2.
    /// </summary>
    internal static unsafe uint xtb(global::std.pt* vector)
    {
        return (uint)((*(int*)((byte*)vector + 8) - *(int*)((byte*)vector + 4)) >> 2);
    }

    /// <summary>
    /// Grows by half of the current capacity (xvu), capped by xtc. If xtc − cap/2 &lt; cap, the
    /// growth step gives 0, and the floor of _Count then applies. Capacity 4 becomes 6. A request
    /// for 9 raises that to 9, and a capacity of 0 yields exactly _Count.
    /// </summary>
    internal static unsafe uint xtd(global::std.pt* vector, uint _Count)
    {
        uint capacity = xvu(vector);
        capacity = xtc(vector) - capacity / 2u < capacity ? 0u : capacity + capacity / 2u;
        if (capacity < _Count)
        {
            capacity = _Count;
        }
        return capacity;
    }

    /// <summary>
    /// Sets first, last and end to zero, which marks the vector as unallocated.
    /// </summary>
    internal static unsafe global::std.rm* xtg(global::std.rm* vector)
    {
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        return vector;
    }

    internal static unsafe global::std.rn* xti(global::std.rn* allocator)
    {
        return allocator;
    }

    internal static unsafe global::std.ro* xtl(global::std.qj* container, global::std.ro* result)
    {
        xvx(result);
        return result;
    }

    internal static unsafe void xtm(global::std.ro* allocator, global::YAML.Scanner.FLOW_MARKER* _Ptr, uint _Count)
    {
        xvv((global::std.rn*)allocator, _Ptr, _Count);
    }

    internal static unsafe void xtn(global::std.rs* allocator, global::YAML.Scanner.FLOW_MARKER** _Ptr, uint _Count)
    {
        xvy((global::std.rz*)allocator, _Ptr, _Count);
    }

    /// <summary>
    /// Begin iterator: the head's left slot holds the leftmost node, or the head itself when the
    /// tree is empty.
    /// </summary>
    internal static unsafe global::std.ql* xto(global::std.pu* tree, global::std.ql* result)
    {
        xuh(result, *xqx(tree), (global::std.qo*)tree);
        return result;
    }

    internal static unsafe global::std.cu* xtr(global::std.pu* tree, global::std.pw* _Val)
    {
        return xyx(_Val);
    }

    internal static unsafe global::std.px* xts(global::std.px* tree, global::std.oi* comparer, global::std.qk* _Al)
    {
        xwb((global::std.py*)tree, _Al);
        return tree;
    }

    internal static unsafe global::std.rt* xtu(global::std.qn* tree, global::std.rt* result)
    {
        xwc(result);
        return result;
    }

    internal static unsafe void xtv(global::std.rt* allocator, global::std.qm* _Ptr, uint _Count)
    {
        xwd((global::std.sa*)allocator, _Ptr, _Count);
    }

    /// <summary>
    /// Node layout as used here: left link at byte 0, parent at 4, right at 8, a flag byte at 13
    /// and the value at 16. A non-zero flag marks a node whose links xwp leaves unchanged.
    /// </summary>
    internal static unsafe sbyte* xtw(global::std.qm* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 13);
    }

    internal static unsafe global::std.qm** xtx(global::std.qm* _Pnode)
    {
        return (global::std.qm**)_Pnode;
    }

    internal static unsafe global::std.qm** xty(global::std.qm* _Pnode)
    {
        return (global::std.qm**)((byte*)_Pnode + 4);
    }

    internal static unsafe global::std.qm** xtz(global::std.qm* _Pnode)
    {
        return (global::std.qm**)((byte*)_Pnode + 8);
    }

    internal static unsafe global::std.pw* xua(global::std.qm* _Pnode)
    {
        return (global::std.pw*)((byte*)_Pnode + 16);
    }

    /// <summary>
    /// Sets the node first, then ties the iterator to its container through ovv.
    /// </summary>
    internal static unsafe global::std.qp* xub(global::std.qp* iterator, global::std.qm* _Pnode, global::std.qo* _Plist)
    {
        *(global::std.qm**)iterator = _Pnode;
        ovv((global::std._Iterator_base0*)iterator, (void*)_Plist);
        return iterator;
    }

    internal static unsafe global::std.lo* qcc(global::std.lo* iterator, uint _Off, global::std._Container_base12* _Pdeque)
    {
        qcd((global::std.lp*)iterator, _Off, _Pdeque);
        return iterator;
    }

    /// <summary>
    /// Moves the iterator by adding _Off to its offset field at byte 8. A negative _Off moves it
    /// backward.
    /// </summary>
    internal static unsafe global::std.lo* xuc(global::std.lo* iterator, int _Off)
    {
        *(int*)((byte*)iterator + 8) = *(int*)((byte*)iterator + 8) + _Off;
        return iterator;
    }

    internal static unsafe global::std.qd* xue(global::std.qd* iterator, global::YAML.Scanner.IndentMarker** _Parg, global::std._Container_base0* _Pvector)
    {
        xwh((global::std.ru*)iterator, _Parg, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Steps backward by adding the negated offset through xwg.
    /// </summary>
    internal static unsafe global::std.qd* xuf(global::std.qd* iterator, int _Off)
    {
        return xwg(iterator, -_Off);
    }

    internal static unsafe global::YAML.Scanner.IndentMarker** xug(global::std.ru* iterator)
    {
        return *(global::YAML.Scanner.IndentMarker***)iterator;
    }

    internal static unsafe global::std.ql* xuh(global::std.ql* iterator, global::std.qm* _Pnode, global::std.qo* _Plist)
    {
        xrg((global::std.pl*)iterator, _Pnode, _Plist);
        return iterator;
    }

    internal static unsafe global::std.pw* xui(global::std.ql* iterator)
    {
        return xrh((global::std.pl*)iterator);
    }

    internal static unsafe global::YAML.Token* xuj(global::std.qr* iterator)
    {
        return xul((global::std.qs*)iterator);
    }

    internal static unsafe global::YAML.Scanner.IndentMarker** xum(global::std.qv* iterator)
    {
        return xuo((global::std.qw*)iterator);
    }

    internal static unsafe global::std.pw* xuq(global::std.pw* _Val)
    {
        return xyl(_Val);
    }

    internal static unsafe global::std.qr* xur(global::std.qr* iterator, global::std.qr* other)
    {
        xuu((global::std.qs*)iterator, (global::std.qs*)other);
        return iterator;
    }

    internal static unsafe global::std.qv* xus(global::std.qv* iterator, global::std.qv* other)
    {
        xut((global::std.qw*)iterator, (global::std.qw*)other);
        return iterator;
    }

    /// <summary>
    /// Sixteen elements share each block here, so the offset is divided by 16 before the mask is
    /// applied.
    /// </summary>
    internal static unsafe uint xuv(global::std.lx* deque, uint _Off)
    {
        return _Off / 16u & (uint)(*(int*)((byte*)deque + 8) - 1);
    }

    /// <summary>
    /// Releases storage with delete. The element count is not used by this deallocation, nor by the
    /// similar helpers below.
    /// </summary>
    internal static unsafe void xuy(global::std.qz* allocator, global::YAML.Token* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Allocates room for _Count tokens through xza.
    /// </summary>
    internal static unsafe global::YAML.Token* xuz(global::std.qz* allocator, uint _Count)
    {
        return xza(_Count, null);
    }

    internal static unsafe global::std.ra* xvb(global::std.ra* allocator)
    {
        xsb((global::std.qz*)allocator);
        return allocator;
    }

    internal static unsafe global::YAML.Token** xvc(global::std.re* allocator, uint _Count)
    {
        return xwm((global::std.rw*)allocator, _Count);
    }

    internal static unsafe void xvd(global::std.rw* allocator, global::YAML.Token** _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void xvf(global::std.rf* allocator, global::YAML.Scanner.SimpleKey* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe global::std.rg* xvh(global::std.rg* allocator)
    {
        xsl((global::std.rf*)allocator);
        return allocator;
    }

    internal static unsafe void xvi(global::std.rx* allocator, global::YAML.Scanner.SimpleKey** _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// No division before masking, which means one element per block for this deque.
    /// </summary>
    internal static unsafe uint xvk(global::std.qu* deque, uint _Off)
    {
        return _Off & (uint)(*(int*)((byte*)deque + 8) - 1);
    }

    internal static unsafe void xvn(global::std.qb* allocator, global::YAML.Scanner.IndentMarker** _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe global::YAML.Scanner.IndentMarker** xvo(global::std.qb* allocator, uint _Count)
    {
        return xzb(_Count, null);
    }

    internal static unsafe uint xvq(global::std.qf* allocator)
    {
        return xwn((global::std.qb*)allocator);
    }

    internal static unsafe global::YAML.Scanner.IndentMarker*** xvr(global::std.rl* allocator, uint _Count)
    {
        return xwo((global::std.ry*)allocator, _Count);
    }

    internal static unsafe void xvs(global::std.ry* allocator, global::YAML.Scanner.IndentMarker*** _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Capacity in elements: (end − first) &gt;&gt; 2.
    /// </summary>
    internal static unsafe uint xvu(global::std.pt* vector)
    {
        return (uint)((*(int*)((byte*)vector + 8) - *(int*)vector) >> 2);
    }

    internal static unsafe void xvv(global::std.rn* allocator, global::YAML.Scanner.FLOW_MARKER* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe global::std.ro* xvx(global::std.ro* allocator)
    {
        xti((global::std.rn*)allocator);
        return allocator;
    }

    internal static unsafe void xvy(global::std.rz* allocator, global::YAML.Scanner.FLOW_MARKER** _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe uint xwa(global::std.qy* deque, uint _Off)
    {
        return _Off / 4u & (uint)(*(int*)((byte*)deque + 8) - 1);
    }

    internal static unsafe global::std.py* xwb(global::std.py* tree, global::std.qk* _Al)
    {
        xwr((global::std.qn*)tree, _Al);
        return tree;
    }

    internal static unsafe global::std.rt* xwc(global::std.rt* allocator)
    {
        xws((global::std.sa*)allocator);
        return allocator;
    }

    internal static unsafe void xwd(global::std.sa* allocator, global::std.qm* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Negation of xpk, so it also compares node pointers only.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool xwf(global::std.pl* iterator, global::std.pl* _Right)
    {
        return !xpk(iterator, _Right);
    }

    internal static unsafe global::std.qd* xwg(global::std.qd* iterator, int _Off)
    {
        xwx((global::std.ru*)iterator, _Off);
        return iterator;
    }

    internal static unsafe global::std.ru* xwh(global::std.ru* iterator, global::YAML.Scanner.IndentMarker** _Parg, global::std._Container_base0* _Pvector)
    {
        *(global::YAML.Scanner.IndentMarker***)iterator = _Parg;
        ovv((global::std._Iterator_base0*)iterator, (void*)_Pvector);
        return iterator;
    }

    internal static unsafe global::std.qr* xur(global::std.qr* iterator, uint _Off, global::std._Container_base12* _Pdeque)
    {
        xuu((global::std.qs*)iterator, _Off, _Pdeque);
        return iterator;
    }

    internal static unsafe global::std.qr* xwi(global::std.qr* iterator, int _Off)
    {
        return xwy(iterator, -_Off);
    }

    internal static unsafe global::std.qv* xus(global::std.qv* iterator, uint _Off, global::std._Container_base12* _Pdeque)
    {
        xut((global::std.qw*)iterator, _Off, _Pdeque);
        return iterator;
    }

    internal static unsafe global::std.qv* xwj(global::std.qv* iterator, int _Off)
    {
        return xxa(iterator, -_Off);
    }

    internal static unsafe global::std.qw* xwk(global::std.qw* iterator, int _Off)
    {
        return xxb(iterator, -_Off);
    }

    internal static unsafe uint xwl(global::std.ra* allocator)
    {
        return xxd((global::std.qz*)allocator);
    }

    internal static unsafe global::YAML.Token** xwm(global::std.rw* allocator, uint _Count)
    {
        return xzc(_Count, null);
    }

    internal static unsafe uint xwn(global::std.qb* _Al)
    {
        return xxe(_Al);
    }

    internal static unsafe global::YAML.Scanner.IndentMarker*** xwo(global::std.ry* allocator, uint _Count)
    {
        return xzd(_Count, null);
    }

    /// <summary>
    /// Rotates left around _Wherenode, which must have a right child. That child (the pivot) takes
    /// its place, and the pivot's left subtree becomes _Wherenode's right subtree. The parent link
    /// of the moved subtree is updated only when the flag at byte 13 is zero. The link from above
    /// is repointed at the pivot, whether it is the root slot in the head or a left or right child
    /// slot. Finally _Wherenode becomes the pivot's left child.
    /// </summary>
    internal static unsafe void xwp(global::std.pu* tree, global::std.qm* _Wherenode)
    {
        global::std.qm* pivot = *xtz(_Wherenode);
        *xtz(_Wherenode) = *xtx(pivot);
        if (*xtw(*xtx(pivot)) == 0)
        {
            *xty(*xtx(pivot)) = _Wherenode;
        }
        *xty(pivot) = *xty(_Wherenode);
        // When _Wherenode is the root, the head's root slot must move to the pivot; otherwise
        // lookups would start from a node that is now a child.
        if (_Wherenode == *xqz(tree))
        {
            *xqz(tree) = pivot;
        }
        else if (_Wherenode == *xtx(*xty(_Wherenode)))
        {
            *xtx(*xty(_Wherenode)) = pivot;
        }
        else
        {
            *xtz(*xty(_Wherenode)) = pivot;
        }
        *xtx(pivot) = _Wherenode;
        *xty(_Wherenode) = pivot;
    }
}
