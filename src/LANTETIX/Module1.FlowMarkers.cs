/*
 * Helpers over raw memory for a YAML scanner and its sequence nodes, in which fixed element widths
 * drive every size, capacity and copy calculation: 4-byte node pointers and flow markers, 20-byte
 * RegEx records and 24-byte string-vector elements. The scanner's flow level is the size of its
 * flow-marker stack. A simple key on the separate key stack counts as active only while its stored
 * level equals that size, so every flow push or pop changes which key the scanner treats as
 * current. Sequences keep child node pointers in a vector at offset 4, which parsing clears before
 * refilling, writing emits between begin and end markers, and comparison orders by length and then
 * by element. The allocation helpers cap counts so byte sizes fit in 32 bits, and call aamf when
 * no block is obtained.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using std;
using YAML;

namespace LANTETIX;

internal partial class Module1
{
	/// <summary>
	/// Searches backwards from _Off for the last position whose character ydf reports as absent
	/// from the _Count characters at _Ptr, and returns its index; an empty string or a fully
	/// matched scan returns aec.
	/// </summary>
	internal static unsafe uint StringFindLastNotOf(cu* str, sbyte* _Ptr, uint _Off, uint _Count)
	{
		if (0u < (uint)str->_Mysize)
		{
			uint start;
			// Clamps the start to the last character: with _Mysize 5 and _Off 100, the scan begins
			// at index 4.
			if (_Off < (uint)str->_Mysize)
			{
				start = _Off;
			}
			else
			{
				start = (uint)(str->_Mysize - 1);
			}
			sbyte* first = (sbyte*)ofq((eo*)str);
			for (sbyte* ptr = first + (int)start; ; ptr--)
			{
				// A null result from ydf means this character is not among the excluded ones, so
				// its offset from the start is the answer.
				if (ydf(_Ptr, _Count, ptr) == null)
				{
					return (uint)(ptr - first);
				}
				// Stops at index 0 before decrementing, so the pointer never walks below the start
				// of the buffer.
				if (ptr == first)
				{
					break;
				}
			}
		}
		return aec;
	}

	/// <summary>
	/// Returns the pointer, not the value; on ties the left pointer wins, so equal values keep the
	/// first argument.
	/// </summary>
	internal static unsafe int* MaxInt(int* _Left, int* _Right)
	{
		return ((*_Left >= *_Right) ? _Left : _Right);
	}

	internal static unsafe void DestroyScanScalarParams(ScanScalarParams* parameters)
	{
		puv((RegEx*)parameters);
	}

	/// <summary>
	/// Copies a 20-byte RegEx record field by field: the int at offset 0, the two single bytes at 4
	/// and 5, then the vector at offset 8 through yrx, which copies its contents rather than its
	/// raw pointers.
	/// </summary>
	internal static unsafe RegEx* AssignRegEx(RegEx* _Dest, RegEx* _Source)
	{
		*(int*)_Dest = *(int*)_Source;
		*((sbyte*)_Dest + 4) = *((sbyte*)_Source + 4);
		*((sbyte*)_Dest + 5) = *((sbyte*)_Source + 5);
		yrx((kx*)((byte*)_Dest + 8), (kx*)((byte*)_Source + 8));
		return _Dest;
	}

	internal static unsafe void PushToken(pm* queue, Token* _Val)
	{
		aari((pq*)queue, _Val);
	}

	/// <summary>
	/// The top of this stack is the innermost flow collection still open; ScannerGetFlowLevel
	/// counts its entries.
	/// </summary>
	internal static unsafe YAML.Scanner.FLOW_MARKER* FlowMarkerStackTop(nf* stack)
	{
		YAML.Scanner.FLOW_MARKER* result = ysb((np*)stack);
		return result;
	}

	internal static unsafe void FlowMarkerStackPush(nf* stack, YAML.Scanner.FLOW_MARKER* _Val)
	{
		ysc((np*)stack, _Val);
	}

	internal static unsafe void FlowMarkerStackPop(nf* stack)
	{
		xth((np*)stack);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StringVectorInside(ne* vector, cu* _Ptr)
	{
		int num;
		// Half-open range test: a pointer equal to _Mylast is outside, and a pointer equal to
		// _Myfirst is inside.
		if (!((ulong)_Ptr >= (ulong)vector->_Mylast) && !((ulong)vector->_Myfirst > (ulong)_Ptr))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		uint num2 = (uint)num;
		return (byte)num2 != 0;
	}

	/// <summary>
	/// Grows storage only when the free slots cannot hold _Count more elements; uqh runs first if
	/// the current size plus _Count would exceed the limit that uqf reports.
	/// </summary>
	internal static unsafe void StringVectorReserve(ne* vector, uint _Count)
	{
		if (StringVectorUnusedCapacity(vector) < _Count)
		{
			if (uqf(vector) - uon(vector) < _Count)
			{
				uqh(vector);
			}
			// The new capacity comes from StringVectorGrowTo, which lets one reserve grow by half
			// and so avoids repeated small reallocations.
			ysj(vector, StringVectorGrowTo(vector, uon(vector) + _Count));
		}
	}

	internal static unsafe void StringVectorOrphanRange(ne* vector, cu* first, cu* last)
	{
	}

	/// <summary>
	/// Empties the vector but keeps its allocation: qco handles the old range, then _Mylast is
	/// reset to _Myfirst so that capacity is unchanged.
	/// </summary>
	internal static unsafe void RegExVectorClear(kx* vector)
	{
		aamq((_Container_base0*)vector);
		qco(vector, vector->_Myfirst, vector->_Mylast);
		vector->_Mylast = vector->_Myfirst;
	}

	internal static unsafe void ConstructRegExVectorVal(lq* vectorVal, ls* allocator)
	{
	}

	internal static unsafe void DestroyFlowMarkerIterator(sk* iterator)
	{
		DestroyFlowMarkerConstIterator((sl*)iterator);
	}

	internal static unsafe void DestroyFlowMarkerConstIterator(sl* iterator)
	{
		ohl((_Iterator_base12*)iterator);
	}

	internal static unsafe uint StringVectorUnusedCapacity(ne* vector)
	{
		// Byte distance divided by the 24-byte element width; 72 free bytes give 3 slots.
		return (uint)((int)((long)vector->_Myend - (long)vector->_Mylast) / 24);
	}

	/// <summary>
	/// Proposes capacity plus half and falls back to _Count when that is smaller: capacity 10
	/// proposes 15, so _Count 12 yields 15 and _Count 20 yields 20.
	/// </summary>
	internal static unsafe uint StringVectorGrowTo(ne* vector, uint _Count)
	{
		uint val = StringVectorCapacity(vector);
		int num;
		// If adding half would pass the uqf limit, the proposal becomes 0, so the requested count
		// alone decides the result.
		if (uqf(vector) - (val >> 1) < val)
		{
			num = 0;
		}
		else
		{
			num = (int)(val + (val >> 1));
		}
		val = (uint)num;
		if (val < _Count)
		{
			val = _Count;
		}
		return val;
	}

	internal static unsafe YAML.Scanner.FLOW_MARKER* AllocateFlowMarkers(ro* allocator, uint _Count)
	{
		YAML.Scanner.FLOW_MARKER* result = AllocateFlowMarkersBase((rn*)allocator, _Count);
		return result;
	}

	internal static unsafe YAML.Scanner.FLOW_MARKER* DereferenceFlowMarkerIterator(sk* iterator)
	{
		YAML.Scanner.FLOW_MARKER* result = ysx((sl*)iterator);
		return result;
	}

	[SpecialName]
	internal static unsafe sk* CopyFlowMarkerIterator(sk* _Dest, sk* _Source)
	{
		ysq((sl*)_Dest, (sl*)_Source);
		return _Dest;
	}

	internal static unsafe uint StringVectorCapacity(ne* vector)
	{
		return (uint)((int)((long)vector->_Myend - (long)vector->_Myfirst) / 24);
	}

	/// <summary>
	/// The allocator argument plays no part; the storage size depends only on _Count.
	/// </summary>
	internal static unsafe YAML.Scanner.FLOW_MARKER* AllocateFlowMarkersBase(rn* allocator, uint _Count)
	{
		YAML.Scanner.FLOW_MARKER* result = AllocateFlowMarkerStorage(_Count, null);
		return result;
	}

	internal static unsafe YAML.Scanner.FLOW_MARKER** AllocateFlowMarkerMap(rs* allocator, uint _Count)
	{
		YAML.Scanner.FLOW_MARKER** result = AllocateFlowMarkerMapBase((rz*)allocator, _Count);
		return result;
	}

	internal static unsafe sk* ConstructFlowMarkerIterator(sk* _Dest, uint _Off, _Container_base12* _Pdeque)
	{
		ysq((sl*)_Dest, _Off, _Pdeque);
		return _Dest;
	}

	/// <summary>
	/// Implemented as adding the negated offset, so both directions share one field update.
	/// </summary>
	internal static unsafe sk* FlowMarkerIteratorSubtract(sk* iterator, int _Off)
	{
		sk* result = FlowMarkerIteratorAdd(iterator, -_Off);
		return result;
	}

	internal static unsafe uint FlowMarkerAllocatorMaxSize(ro* allocator)
	{
		uint result = FlowMarkerTraitsMaxSize((rn*)allocator);
		return result;
	}

	internal static unsafe YAML.Scanner.FLOW_MARKER** AllocateFlowMarkerMapBase(rz* allocator, uint _Count)
	{
		YAML.Scanner.FLOW_MARKER** result = AllocateFlowMarkerMapStorage(_Count, null);
		return result;
	}

	/// <summary>
	/// The int at offset 8 of the iterator holds its position, so moving the iterator adjusts only
	/// that index and leaves its container link untouched.
	/// </summary>
	internal static unsafe sk* FlowMarkerIteratorAdd(sk* iterator, int _Off)
	{
		*(int*)((byte*)iterator + 8) += _Off;
		return iterator;
	}

	internal static unsafe uint FlowMarkerTraitsMaxSize(rn* _Al)
	{
		return FlowMarkerBaseMaxSize(_Al);
	}

	internal static unsafe void AdoptFlowMarkerIterator(sl* iterator, qy* _Pdeque)
	{
		nyy((_Iterator_base12*)iterator, (_Container_base12*)_Pdeque);
	}

	internal static unsafe uint FlowMarkerBaseMaxSize(rn* allocator)
	{
		// The largest count whose 4-byte elements still fit in a 32-bit byte size, the same cap
		// that the storage allocators check.
		return 1073741823u;
	}

	internal static unsafe cu* StringAddress(cu* _Val)
	{
		return _Val;
	}

	internal static unsafe void ConstructStringCopy(nm* allocator, cu* _Ptr, cu* value)
	{
		ConstructStringCopyBase((nk*)allocator, _Ptr, ForwardString(value));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool RegExAllocatorsDiffer(ls* _Left, ls* _Right)
	{
		int num;
		if (!yub(_Left, _Right))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		uint num2 = (uint)num;
		return (byte)num2 != 0;
	}

	/// <summary>
	/// Picks the non-scalar overload, which assigns records one by one instead of copying raw
	/// bytes, because each record owns a nested vector.
	/// </summary>
	internal static unsafe RegEx* CopyRegExRange(RegEx* _First, RegEx* _Last, RegEx* _Dest)
	{
		_Nonscalar_ptr_iterator_tag category = qel(_First, _Dest);
		RegEx* result = CopyRegExRange(_First, _Last, _Dest, category);
		return result;
	}

	internal static unsafe void ConstructToken(ra* allocator, Token* _Ptr, Token* value)
	{
		ConstructTokenBase((qz*)allocator, _Ptr, ForwardToken(value));
	}

	internal static unsafe void ConstructFlowMarker(ro* allocator, YAML.Scanner.FLOW_MARKER* _Ptr, YAML.Scanner.FLOW_MARKER* value)
	{
		ConstructFlowMarkerBase((rn*)allocator, _Ptr, ForwardFlowMarker(value));
	}

	internal static unsafe void DefaultFillFlowMarkerMap(YAML.Scanner.FLOW_MARKER** _First, uint _Count, rs* _Al)
	{
		// The same tag value serves as both iterators because only its type selects the yun
		// overload; the null value-type argument likewise carries only a type.
		_Scalar_ptr_iterator_tag category = FlowMarkerMapCategory(_First, _First);
		yun(_First, _Count, _Al, FlowMarkerMapValueType(_First), category);
	}

	internal static unsafe void DestroyFlowMarkerMapRange(YAML.Scanner.FLOW_MARKER** _First, YAML.Scanner.FLOW_MARKER** _Last, rs* _Al)
	{
		_Scalar_ptr_iterator_tag category = FlowMarkerMapCategory(_First, _Last);
		DestroyFlowMarkerMapRange(_First, _Last, _Al, category);
	}

	/// <summary>
	/// A zero count returns null without allocating; counts above 1073741823 skip the allocation
	/// and reach aamf, as does a failed allocation.
	/// </summary>
	internal static unsafe YAML.Scanner.FLOW_MARKER* AllocateFlowMarkerStorage(uint _Count, YAML.Scanner.FLOW_MARKER* typeTag)
	{
		void* ptr = null;
		if (_Count != 0u)
		{
			if (1073741823u >= _Count)
			{
				// The count check above ensures this product fits in 32 bits: 1073741823 × 4 is
				// 4294967292.
				ptr = @new(_Count * 4u);
			}
			if (ptr == null)
			{
				aamf();
			}
		}
		return (YAML.Scanner.FLOW_MARKER*)ptr;
	}

	/// <summary>
	/// Same rules as AllocateFlowMarkerStorage, sized for 4-byte marker pointers instead of
	/// markers.
	/// </summary>
	internal static unsafe YAML.Scanner.FLOW_MARKER** AllocateFlowMarkerMapStorage(uint _Count, YAML.Scanner.FLOW_MARKER** typeTag)
	{
		void* ptr = null;
		if (_Count != 0u)
		{
			if (1073741823u >= _Count)
			{
				ptr = @new(_Count * 4u);
			}
			if (ptr == null)
			{
				aamf();
			}
		}
		return (YAML.Scanner.FLOW_MARKER**)ptr;
	}

	internal static unsafe cu* ForwardString(cu* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ConstructStringCopyBase(nk* _Al, cu* _Ptr, cu* value)
	{
		yuq(_Al, _Ptr, ForwardString(value));
	}

	/// <summary>
	/// Walks both ranges in 20-byte steps and returns the position one past the last record
	/// written, for example _Dest + 40 bytes after two records.
	/// </summary>
	internal static unsafe RegEx* CopyRegExRange(RegEx* _First, RegEx* _Last, RegEx* _Dest, _Nonscalar_ptr_iterator_tag category)
	{
		while (_First != _Last)
		{
			AssignRegEx(_Dest, _First);
			_Dest = (RegEx*)((byte*)_Dest + 20);
			_First = (RegEx*)((byte*)_First + 20);
		}
		return _Dest;
	}

	internal static unsafe Token* ForwardToken(Token* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ConstructTokenBase(qz* _Al, Token* _Ptr, Token* value)
	{
		yuo(_Al, _Ptr, ForwardToken(value));
	}

	internal static unsafe YAML.Scanner.FLOW_MARKER* ForwardFlowMarker(YAML.Scanner.FLOW_MARKER* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ConstructFlowMarkerBase(rn* _Al, YAML.Scanner.FLOW_MARKER* _Ptr, YAML.Scanner.FLOW_MARKER* value)
	{
		ConstructFlowMarkerInPlace(_Al, _Ptr, ForwardFlowMarker(value));
	}

	internal static unsafe YAML.Scanner.FLOW_MARKER** PassFlowMarkerMap(YAML.Scanner.FLOW_MARKER** _Src)
	{
		return _Src;
	}

	internal static unsafe YAML.Scanner.FLOW_MARKER** UninitializedCopyFlowMarkerMap(YAML.Scanner.FLOW_MARKER** _First, YAML.Scanner.FLOW_MARKER** _Last, YAML.Scanner.FLOW_MARKER** _Dest, rs* _Al)
	{
		_Scalar_ptr_iterator_tag category = FlowMarkerMapCategory(_First, _Dest);
		YAML.Scanner.FLOW_MARKER** result = UninitializedCopyFlowMarkerMap(_First, _Last, _Dest, _Al, category);
		return result;
	}

	internal static unsafe YAML.Scanner.FLOW_MARKER*** AssignFlowMarkerMapPointer(YAML.Scanner.FLOW_MARKER*** _Dest, YAML.Scanner.FLOW_MARKER** _Src)
	{
		*_Dest = _Src;
		return _Dest;
	}

	internal static unsafe YAML.Scanner.FLOW_MARKER** FlowMarkerMapValueType(YAML.Scanner.FLOW_MARKER** first)
	{
		return null;
	}

	internal static unsafe _Scalar_ptr_iterator_tag FlowMarkerMapCategory(YAML.Scanner.FLOW_MARKER** first, YAML.Scanner.FLOW_MARKER** second)
	{
		return default(_Scalar_ptr_iterator_tag);
	}

	internal static unsafe void DestroyFlowMarkerMapRange(YAML.Scanner.FLOW_MARKER** _First, YAML.Scanner.FLOW_MARKER** _Last, rs* _Al, _Scalar_ptr_iterator_tag category)
	{
	}

	/// <summary>
	/// Constructs a marker at _Ptr through placement new and then copies its 4-byte value; nothing
	/// is written if the placement returns null.
	/// </summary>
	internal static unsafe void ConstructFlowMarkerInPlace(rn* allocator, YAML.Scanner.FLOW_MARKER* _Ptr, YAML.Scanner.FLOW_MARKER* _Val)
	{
		YAML.Scanner.FLOW_MARKER* ptr = (YAML.Scanner.FLOW_MARKER*)@new(4u, (void*)_Ptr);
		if (ptr != null)
		{
			*(int*)ptr = *(int*)_Val;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool RegExAllocatorBasesEqual(lr* left, lr* right)
	{
		return true;
	}

	/// <summary>
	/// Uses the element-wise path chosen by qel, because RegEx records contain a vector that must
	/// be copied, not block-moved.
	/// </summary>
	internal static unsafe RegEx* UninitializedCopyRegEx(RegEx* _First, RegEx* _Last, RegEx* _Dest, ls* _Al)
	{
		_Nonscalar_ptr_iterator_tag category = qel(_First, _Dest);
		RegEx* result = yuw(_First, _Last, _Dest, _Al, category);
		return result;
	}

	internal static unsafe cu* UninitializedCopyStrings(cu* _First, cu* _Last, cu* _Dest, nm* _Al)
	{
		_Nonscalar_ptr_iterator_tag category = utv(_First, _Dest);
		cu* result = yuy(_First, _Last, _Dest, _Al, StringValueType(_First), category);
		return result;
	}

	/// <summary>
	/// Pointers are plain values, so the whole range moves in one memmove: three entries move 12
	/// bytes and return _Dest plus 3.
	/// </summary>
	internal static unsafe YAML.Scanner.FLOW_MARKER** UninitializedCopyFlowMarkerMap(YAML.Scanner.FLOW_MARKER** _First, YAML.Scanner.FLOW_MARKER** _Last, YAML.Scanner.FLOW_MARKER** _Dest, rs* allocator, _Scalar_ptr_iterator_tag category)
	{
		uint num = (uint)((int)((byte*)_Last - (byte*)_First) >> 2);
		return (YAML.Scanner.FLOW_MARKER**)((byte*)memmove(_Dest, _First, num * 4u) + (int)(num * 4u));
	}

	/// <summary>
	/// Writes the same 4-byte value into _Count consecutive slots and returns the slot after the
	/// last one; _Count 0 returns _Dest unchanged.
	/// </summary>
	internal static unsafe YAML.Scanner.FLOW_MARKER** FillFlowMarkerMap(YAML.Scanner.FLOW_MARKER** _Dest, uint _Count, YAML.Scanner.FLOW_MARKER** _Val)
	{
		while (0u < _Count)
		{
			*(int*)_Dest = *(int*)_Val;
			_Count--;
			_Dest = (YAML.Scanner.FLOW_MARKER**)((byte*)_Dest + 4);
		}
		return _Dest;
	}

	internal static unsafe cu* StringValueType(cu* first)
	{
		return null;
	}

	/// <summary>
	/// The value passes through oww before construction, so construction uses whatever reference
	/// oww returns rather than the original argument.
	/// </summary>
	internal static unsafe void ConstructStringMove(nm* allocator, cu* _Ptr, cu* value)
	{
		ConstructStringMoveBase((nk*)allocator, _Ptr, oww(value));
	}

	internal static unsafe void ConstructStringMoveBase(nk* _Al, cu* _Ptr, cu* value)
	{
		yvb(_Al, _Ptr, oww(value));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SequenceIsSequence(Sequence* sequence)
	{
		return true;
	}

	/// <summary>
	/// Mixed-kind ordering: a sequence always ranks above any scalar and below any map, whatever
	/// their contents.
	/// </summary>
	internal static unsafe int CompareSequence(Sequence* sequence, Scalar* scalar)
	{
		return 1;
	}

	internal static unsafe int CompareSequence(Sequence* sequence, Map* map)
	{
		return -1;
	}

	/// <summary>
	/// Calls unn on each non-null child before clearing the vector, so the vector never keeps
	/// pointers to nodes already handed to unn.
	/// </summary>
	internal static unsafe void ClearSequence(Sequence* sequence)
	{
		for (uint num = 0u; num < NodeVectorSize((sm*)((byte*)sequence + 4)); num++)
		{
			Node* node = *NodeVectorAtConst((sm*)((byte*)sequence + 4), num);
			if (node != null)
			{
				unn(node, 1u);
			}
		}
		NodeVectorClear((sm*)((byte*)sequence + 4));
	}

	internal static unsafe Node* SequenceGetNode(Sequence* sequence, uint i)
	{
		// Out-of-range indices return null rather than reading past _Mylast.
		Node* result = ((!(i < NodeVectorSize((sm*)((byte*)sequence + 4)))) ? null : (*NodeVectorAt((sm*)((byte*)sequence + 4), i)));
		return result;
	}

	internal static unsafe uint SequenceGetSize(Sequence* sequence)
	{
		return NodeVectorSize((sm*)((byte*)sequence + 4));
	}

	/// <summary>
	/// Clears any earlier content first, so reparsing never appends to stale children. Only the
	/// token kinds 3 and 8 at offset 4 of the xnf result lead to a parse; any other kind leaves the
	/// sequence empty.
	/// </summary>
	internal static unsafe void ParseSequence(Sequence* sequence, Scanner* pScanner, ParserState* state)
	{
		ClearSequence(sequence);
		switch (*(int*)((byte*)xnf(pScanner) + 4))
		{
			case 3:
				zec(sequence, pScanner, state);
				break;
			case 8:
				zed(sequence, pScanner, state);
				break;
		}
	}

	/// <summary>
	/// Each child goes to the emitter between BeginSeq and EndSeq, in vector order.
	/// </summary>
	internal static unsafe void WriteSequence(Sequence* sequence, Emitter* @out)
	{
		oyq(@out, EMITTER_MANIP.BeginSeq);
		for (uint num = 0u; num < NodeVectorSize((sm*)((byte*)sequence + 4)); num++)
		{
			oyq(@out, *NodeVectorAt((sm*)((byte*)sequence + 4), num));
		}
		oyq(@out, EMITTER_MANIP.EndSeq);
	}

	/// <summary>
	/// Shorter sequences order first: sizes 2 and 3 give -1. Equal sizes compare pairs through vol
	/// and return the first nonzero result, and 0 only if every pair compares equal.
	/// </summary>
	internal static unsafe int CompareSequence(Sequence* sequence, Sequence* pSeq)
	{
		uint num = NodeVectorSize((sm*)((byte*)sequence + 4));
		uint num2 = NodeVectorSize((sm*)((byte*)pSeq + 4));
		int result;
		if (num < num2)
		{
			result = -1;
		}
		else if (num > num2)
		{
			result = 1;
		}
		else
		{
			result = 0;
			for (uint num3 = 0u; num3 < num; num3++)
			{
				int num4 = vol(*NodeVectorAtConst((sm*)((byte*)sequence + 4), num3),
					*NodeVectorAtConst((sm*)((byte*)pSeq + 4), num3));
				if (num4 != 0)
				{
					result = num4;
					break;
				}
			}
		}
		return result;
	}

	internal static unsafe void DestroyNodeVector(sm* nodes)
	{
		zeq(nodes);
	}

	internal static unsafe hv* NodeVectorBegin(sm* nodes, hv* result)
	{
		// The begin iterator takes the first pointer stored at offset 0 of the vector, and the end
		// iterator below takes the last pointer at offset 4.
		InitNodeVectorIterator(result, *(Node***)nodes, (_Container_base0*)nodes);
		return result;
	}

	internal static unsafe hv* NodeVectorEnd(sm* nodes, hv* result)
	{
		InitNodeVectorIterator(result, *(Node***)((byte*)nodes + 4), (_Container_base0*)nodes);
		return result;
	}

	internal static unsafe uint NodeVectorSize(sm* nodes)
	{
		// Byte distance divided by 4, the width of one node pointer; 12 bytes means 3 nodes.
		return (uint)((int)((long)nodes->_Mylast - (long)nodes->_Myfirst) >> 2);
	}

	internal static unsafe Node** NodeVectorAt(sm* nodes, uint _Pos)
	{
		// No bounds check here; callers such as SequenceGetNode compare against NodeVectorSize
		// first.
		return (Node**)((byte*)nodes->_Myfirst + (int)(_Pos * 4u));
	}

	internal static unsafe Node** NodeVectorAtConst(sm* nodes, uint _Pos)
	{
		return (Node**)((byte*)nodes->_Myfirst + (int)(_Pos * 4u));
	}

	/// <summary>
	/// As with RegExVectorClear, the elements are released through zen and the allocation is kept
	/// for reuse.
	/// </summary>
	internal static unsafe void NodeVectorClear(sm* nodes)
	{
		aamq((_Container_base0*)nodes);
		zen(nodes, nodes->_Myfirst, nodes->_Mylast);
		nodes->_Mylast = nodes->_Myfirst;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool NodeVectorInside(sm* nodes, Node** _Ptr)
	{
		int num;
		if (!((ulong)_Ptr >= (ulong)nodes->_Mylast) && !((ulong)nodes->_Myfirst > (ulong)_Ptr))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		uint num2 = (uint)num;
		return (byte)num2 != 0;
	}

	/// <summary>
	/// Grows only when the free slots are too few; zez runs first if the size plus _Count would
	/// exceed the zew limit, and zey then receives the capacity from NodeVectorGrowTo.
	/// </summary>
	internal static unsafe void NodeVectorReserve(sm* nodes, uint _Count)
	{
		if (NodeVectorUnusedCapacity(nodes) < _Count)
		{
			if (zew(nodes) - NodeVectorSize(nodes) < _Count)
			{
				zez(nodes);
			}
			zey(nodes, NodeVectorGrowTo(nodes, NodeVectorSize(nodes) + _Count));
		}
	}

	internal static unsafe void NodeVectorOrphanRange(sm* nodes, Node** first, Node** last)
	{
	}

	internal static unsafe sn* InitNodeAllocatorBase(sn* allocator)
	{
		return allocator;
	}

	internal static unsafe so* InitNodeVectorVal(so* _Dest, sn* _Source)
	{
		InitNodeVectorPointers((ss*)_Dest);
		return _Dest;
	}

	internal static unsafe sp* GetNodeAllocator(so* vectorVal, sp* result)
	{
		InitNodeAllocator(result);
		return result;
	}

	internal static unsafe hv* InitNodeVectorIterator(hv* iterator, Node** _Parg, _Container_base0* _Pvector)
	{
		*(Node***)iterator = _Parg;
		ovv((_Iterator_base0*)iterator, (void*)_Pvector);
		return iterator;
	}

	internal static unsafe uint NodeVectorUnusedCapacity(sm* nodes)
	{
		return (uint)((int)((long)nodes->_Myend - (long)nodes->_Mylast) >> 2);
	}

	/// <summary>
	/// Growth by half with the same rules as StringVectorGrowTo: capacity 8 proposes 12, and _Count
	/// 5 still yields 12.
	/// </summary>
	internal static unsafe uint NodeVectorGrowTo(sm* nodes, uint _Count)
	{
		uint val = NodeVectorCapacity(nodes);
		int num;
		if (zew(nodes) - (val >> 1) < val)
		{
			num = 0;
		}
		else
		{
			num = (int)(val + (val >> 1));
		}
		val = (uint)num;
		if (val < _Count)
		{
			val = _Count;
		}
		return val;
	}

	internal static unsafe sp* InitNodeAllocator(sp* allocator)
	{
		InitNodeAllocatorBase((sn*)allocator);
		return allocator;
	}

	internal static unsafe void DeallocateNodes(sp* allocator, Node** _Ptr, uint _Count)
	{
		DeallocateNodesBase((sn*)allocator, _Ptr, _Count);
	}

	/// <summary>
	/// Zeroes the three pointer words of an empty vector, so size and capacity both read as 0 and
	/// begin equals end.
	/// </summary>
	internal static unsafe ss* InitNodeVectorPointers(ss* result)
	{
		*(int*)result = 0;
		*(int*)((byte*)result + 4) = 0;
		*(int*)((byte*)result + 8) = 0;
		return result;
	}

	internal static unsafe uint NodeVectorCapacity(sm* nodes)
	{
		return (uint)((int)((long)nodes->_Myend - (long)nodes->_Myfirst) >> 2);
	}

	/// <summary>
	/// The count is not needed, because the whole block is released at once.
	/// </summary>
	internal static unsafe void DeallocateNodesBase(sn* allocator, Node** _Ptr, uint count)
	{
		delete(_Ptr);
	}

	internal static unsafe Node** AllocateNodes(sp* allocator, uint _Count)
	{
		Node** result = AllocateNodesBase((sn*)allocator, _Count);
		return result;
	}

	internal static unsafe uint NodeAllocatorMaxSize(sp* allocator)
	{
		return NodeTraitsMaxSize((sn*)allocator);
	}

	internal static unsafe Node** AllocateNodesBase(sn* allocator, uint _Count)
	{
		Node** result = AllocateNodeStorage(_Count, null);
		return result;
	}

	internal static unsafe uint NodeTraitsMaxSize(sn* _Al)
	{
		uint result = NodeBaseMaxSize(_Al);
		return result;
	}

	internal static unsafe uint NodeBaseMaxSize(sn* allocator)
	{
		return 1073741823u;
	}

	internal static unsafe Node** NodeAddress(Node** _Val)
	{
		return _Val;
	}

	internal static unsafe void ConstructNodeCopy(sp* allocator, Node** _Ptr, Node** value)
	{
		ConstructNodeCopyBase((sn*)allocator, _Ptr, utb(value));
	}

	internal static unsafe Node** NodeReference(Node** _Val)
	{
		return _Val;
	}

	internal static unsafe void ConstructNodeForward(sp* allocator, Node** _Ptr, Node** value)
	{
		ConstructNodeForwardBase((sn*)allocator, _Ptr, ForwardNode(value));
	}

	internal static unsafe void ConstructNodeMove(sp* allocator, Node** _Ptr, Node** value)
	{
		ConstructNodeMoveBase((sn*)allocator, _Ptr, MoveNode(value));
	}

	internal static unsafe void DestroyNodeRange(Node** _First, Node** _Last, sp* _Al)
	{
		_Scalar_ptr_iterator_tag category = NodeCategory(_First, _Last);
		DestroyNodeRange(_First, _Last, _Al, category);
	}

	/// <summary>
	/// Same zero, cap and failure rules as AllocateFlowMarkerStorage, with 4 bytes for each node
	/// pointer.
	/// </summary>
	internal static unsafe Node** AllocateNodeStorage(uint _Count, Node** typeTag)
	{
		void* ptr = null;
		if (_Count != 0u)
		{
			if (1073741823u >= _Count)
			{
				ptr = @new(_Count * 4u);
			}
			if (ptr == null)
			{
				aamf();
			}
		}
		return (Node**)ptr;
	}

	internal static unsafe void ConstructNodeCopyBase(sn* _Al, Node** _Ptr, Node** value)
	{
		zgi(_Al, _Ptr, utb(value));
	}

	internal static unsafe Node** ForwardNode(Node** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ConstructNodeForwardBase(sn* _Al, Node** _Ptr, Node** value)
	{
		zgj(_Al, _Ptr, ForwardNode(value));
	}

	internal static unsafe Node** MoveNode(Node** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ConstructNodeMoveBase(sn* _Al, Node** _Ptr, Node** value)
	{
		ConstructNodeInPlace(_Al, _Ptr, MoveNode(value));
	}

	internal static unsafe _Scalar_ptr_iterator_tag NodeCategory(Node** first, Node** second)
	{
		return default(_Scalar_ptr_iterator_tag);
	}

	internal static unsafe void DestroyNodeRange(Node** _First, Node** _Last, sp* _Al, _Scalar_ptr_iterator_tag category)
	{
	}

	/// <summary>
	/// Placement construction stores the 4-byte pointer value only when the placement result is
	/// non-null.
	/// </summary>
	internal static unsafe void ConstructNodeInPlace(sn* allocator, Node** _Ptr, Node** _Val)
	{
		Node** ptr = (Node**)@new(4u, (void*)_Ptr);
		if (ptr != null)
		{
			*(int*)ptr = *(int*)_Val;
		}
	}

	internal static unsafe Node** PassNode(Node** _Src)
	{
		return _Src;
	}

	internal static unsafe Node** UninitializedCopyNodes(Node** _First, Node** _Last, Node** _Dest, sp* _Al)
	{
		_Scalar_ptr_iterator_tag category = NodeCategory(_First, _Dest);
		Node** result = UninitializedCopyNodes(_First, _Last, _Dest, _Al, NodeValueType(_First), category);
		return result;
	}

	internal static unsafe Node*** AssignNodePointer(Node*** _Dest, Node** _Src)
	{
		*_Dest = _Src;
		return _Dest;
	}

	internal static unsafe Node** NodeValueType(Node** first)
	{
		return null;
	}

	/// <summary>
	/// Node pointers are copied as raw bytes, and the return value marks the end of the copied
	/// block in _Dest.
	/// </summary>
	internal static unsafe Node** UninitializedCopyNodes(Node** _First, Node** _Last, Node** _Dest, sp* allocator, Node** valueType, _Scalar_ptr_iterator_tag category)
	{
		uint num = (uint)((int)((byte*)_Last - (byte*)_First) >> 2);
		return (Node**)((byte*)memmove(_Dest, _First, num * 4u) + (int)(num * 4u));
	}

	/// <summary>
	/// Reads the int at offset 4 of the stream; StreamLine reads the one at offset 8.
	/// </summary>
	internal static unsafe int StreamPos(Stream* stream)
	{
		return *(int*)((byte*)stream + 4);
	}

	internal static unsafe int StreamLine(Stream* stream)
	{
		return *(int*)((byte*)stream + 8);
	}

	internal static unsafe int ScannerGetFlowLevel(Scanner* scanner)
	{
		// The flow level is the count of open flow markers, with the stack kept at offset 140 of
		// the scanner; 0 means no flow collection is open.
		int result = (int)FlowMarkerStackSize((nf*)((byte*)scanner + 140));
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ScannerCanInsertPotentialSimpleKey(Scanner* scanner)
	{
		// When the flag byte at offset 86 is clear, no key can be inserted whatever the key stack
		// holds.
		if (*((byte*)scanner + 86) == 0)
		{
			return false;
		}
		int num;
		// Insertion is allowed only when no simple key is active at the current flow level.
		if (!ScannerExistsActiveSimpleKey(scanner))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		uint num2 = (uint)num;
		return (byte)num2 != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ScannerExistsActiveSimpleKey(Scanner* scanner)
	{
		if (SimpleKeyStackEmpty((pn*)((byte*)scanner + 88)))
		{
			return false;
		}
		YAML.Scanner.SimpleKey* ptr = SimpleKeyStackTopConst((pn*)((byte*)scanner + 88));
		int num;
		// A key is active only if the level stored at offset 12 of the top key equals the current
		// flow level; a key left from an outer level does not count.
		if (*(int*)((byte*)ptr + 12) == ScannerGetFlowLevel(scanner))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		uint num2 = (uint)num;
		return (byte)num2 != 0;
	}

	/// <summary>
	/// Does nothing when the top key belongs to another flow level. Otherwise zts runs on that key
	/// before the pop, and the order matters because the pop would leave the pointer invalid.
	/// </summary>
	internal static unsafe void ScannerInvalidateSimpleKey(Scanner* scanner)
	{
		if (SimpleKeyStackEmpty((pn*)((byte*)scanner + 88))) return;
		YAML.Scanner.SimpleKey* ptr = SimpleKeyStackTop((pn*)((byte*)scanner + 88));
		if (*(int*)((byte*)ptr + 12) != ScannerGetFlowLevel(scanner)) return;
		zts(ptr);
		SimpleKeyStackPop((pn*)((byte*)scanner + 88));
	}

	/// <summary>
	/// Removes every key without calling zts on them, unlike ScannerInvalidateSimpleKey.
	/// </summary>
	internal static unsafe void ScannerPopAllSimpleKeys(Scanner* scanner)
	{
		while (!SimpleKeyStackEmpty((pn*)((byte*)scanner + 88)))
		{
			SimpleKeyStackPop((pn*)((byte*)scanner + 88));
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SimpleKeyStackEmpty(pn* stack)
	{
		return xsj((pr*)stack);
	}

	internal static unsafe YAML.Scanner.SimpleKey* SimpleKeyStackTop(pn* stack)
	{
		YAML.Scanner.SimpleKey* result = zue((pr*)stack);
		return result;
	}

	internal static unsafe YAML.Scanner.SimpleKey* SimpleKeyStackTopConst(pn* stack)
	{
		YAML.Scanner.SimpleKey* result = aarq((pr*)stack);
		return result;
	}

	internal static unsafe void SimpleKeyStackPush(pn* stack, YAML.Scanner.SimpleKey* _Val)
	{
		zuf((pr*)stack, _Val);
	}

	internal static unsafe void SimpleKeyStackPop(pn* stack)
	{
		xsk((pr*)stack);
	}

	internal static unsafe uint FlowMarkerStackSize(nf* stack)
	{
		uint result = FlowMarkerDequeSize((np*)stack);
		return result;
	}

	/// <summary>
	/// The marker count is read directly from the deque's _Mysize field.
	/// </summary>
	internal static unsafe uint FlowMarkerDequeSize(np* deque)
	{
		return (uint)deque->_Mysize;
	}

	internal static unsafe void DestroySimpleKeyIterator(su* iterator)
	{
		DestroySimpleKeyConstIterator((sv*)iterator);
	}

	internal static unsafe void DestroySimpleKeyConstIterator(sv* iterator)
	{
		ohl((_Iterator_base12*)iterator);
	}

	internal static unsafe YAML.Scanner.SimpleKey* AllocateSimpleKeys(rg* allocator, uint _Count)
	{
		YAML.Scanner.SimpleKey* result = zuu((rf*)allocator, _Count);
		return result;
	}

	internal static unsafe YAML.Scanner.SimpleKey* DereferenceSimpleKeyIterator(su* iterator)
	{
		YAML.Scanner.SimpleKey* result = zuo((sv*)iterator);
		return result;
	}

	[SpecialName]
	internal static unsafe su* CopySimpleKeyIterator(su* _Dest, su* _Source)
	{
		zur((sv*)_Dest, (sv*)_Source);
		return _Dest;
	}
}
