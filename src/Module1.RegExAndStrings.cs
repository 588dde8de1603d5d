/*
 * Classifies code points and UTF-8 lead bytes, encodes code points as UTF-8, matches a small tree
 * of patterns, and manages string, wide-string and pattern-vector storage through fixed byte
 * offsets. WriteCodePoint encodes one to four bytes and passes each to oyq; WriteString either
 * writes str unchanged or hands it to qba, as qav decides. RegExMatch checks pvf first, then
 * RegExMatchByOp reads the operation code at offset 0 of each 20-byte RegEx and recurses into the
 * child vector at offset 8. The remaining helpers read and write size, pointer and flag fields at
 * set offsets, so each one depends on the layout those offsets describe.
 */
using System;
using System.Runtime.InteropServices;
using std;
using YAML;
using System.Runtime.CompilerServices;

internal partial class Module1
{
	/// <summary>
	/// Rejects tab, LF, CR, space, comma, square brackets, braces and the byte order mark U+FEFF
	/// outright. It accepts NEL (U+0085, 133) explicitly, because the band tests below would
	/// otherwise reject it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsAnchorChar(int ch)
	{
		bool result;
		switch (ch)
		{
		case 9:
		case 10:
		case 13:
		case 32:
		case 44:
		case 91:
		case 93:
		case 123:
		case 125:
		case 65279:
			result = false;
			break;
		case 133:
			result = true;
			break;
		default:
			// Ordered range tests for every other value: below space is rejected, 32 through 125
			// is accepted, and 126 through 159 is rejected. For example, ch = 65 ('A') returns
			// true at the second test.
			if (ch < 32)
			{
				result = false;
			}
			else if (ch < 126)
			{
				result = true;
			}
			else if (ch < 160)
			{
				result = false;
			}
			else if (ch >= 55296 && ch <= 57343)
			{
				result = false;
			}
			else if ((ch & 65534) == 65534)
			{
				result = false;
			}
			else if (ch >= 64976 && ch <= 65007)
			{
				result = false;
			}
			else if (ch > 1114111)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			break;
		}
		return result;
	}

	/// <summary>
	/// Gives the sequence length a UTF-8 lead byte announces, from its top four bits: 0–7 gives 1,
	/// 12–13 gives 2, 14 gives 3 and 15 gives 4. Continuation nibbles 8–11 give -1. Casting to byte
	/// first stops the shift from sign-extending: 0xC3 as sbyte is -61, but as byte it is 195, and
	/// 195 &gt;&gt; 4 = 12, so the result is 2.
	/// </summary>
	internal unsafe static int Utf8BytesIndicated(sbyte ch)
	{
		int highNibble = (int)((byte)ch) >> 4;
		int result;
		if (highNibble <= 7)
		{
			result = 1;
		}
		else if (highNibble == 12 || highNibble == 13)
		{
			result = 2;
		}
		else if (highNibble == 14)
		{
			result = 3;
		}
		else if (highNibble == 15)
		{
			result = 4;
		}
		else
		{
			result = -1;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsTrailingByte(sbyte ch)
	{
		// Continuation bytes look like 10xxxxxx. The mask keeps the top two bits and compares them
		// with 0x80. This still works on the sign-extended sbyte, because the mask drops every
		// higher bit: -128 & 0xC0 = 0x80.
		return (ch & 192) == 128;
	}

	internal unsafe static void WriteCodePoint(ostream* @out, int codePoint)
	{
		// Values that are negative or above U+10FFFF are replaced by U+FFFD, the replacement
		// character, before encoding.
		if (codePoint < 0 || codePoint > 1114111)
		{
			codePoint = 65533;
		}
		// Each branch sends its bytes through chained oyq calls, and each call's result is the
		// stream for the next byte. Every byte after the first carries six bits under a 10 prefix.
		if (codePoint < 127)
		{
			Module1.oyq(@out, (sbyte)codePoint);
			return;
		}
		// Two-byte form. For 233 (0xE9): 233 >> 6 = 3, and 3 | 0xC0 = 0xC3; 233 & 63 = 41, and 41
		// | 0x80 = 0xA9. The output is C3 A9.
		if (codePoint < 2047)
		{
			Module1.oyq(Module1.oyq(@out, (sbyte)(codePoint >> 6 | 192)), (sbyte)(codePoint & 63 | 128));
			return;
		}
		if (codePoint < 65535)
		{
			Module1.oyq(Module1.oyq(Module1.oyq(@out, (sbyte)(codePoint >> 12 | 224)), (sbyte)((codePoint >> 6 & 63) | 128)), (sbyte)(codePoint & 63 | 128));
			return;
		}
		// Four-byte form for values from 65535 upward: bits 18 and above are ORed into 0xF0,
		// followed by three continuation bytes.
		Module1.oyq(Module1.oyq(Module1.oyq(Module1.oyq(@out, (sbyte)(codePoint >> 18 | 240)), (sbyte)((codePoint >> 12 & 63) | 128)), (sbyte)((codePoint >> 6 & 63) | 128)), (sbyte)(codePoint & 63 | 128));
	}

	/// <summary>
	/// Returns true after writing str unchanged when qav accepts it for these flags. Otherwise it
	/// returns whatever qba reports.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WriteString(ostream* @out, cu* str, [MarshalAs(UnmanagedType.U1)] bool inFlow, [MarshalAs(UnmanagedType.U1)] bool escapeNonAscii)
	{
		bool result;
		if (Module1.qav(str, inFlow, escapeNonAscii))
		{
			Module1.oyq(@out, str);
			result = true;
		}
		else
		{
			result = Module1.qba(@out, str, escapeNonAscii);
		}
		return result;
	}

	internal unsafe static bw* StringBegin(cu* str, bw* result)
	{
		Module1.owo(result, Module1.ofq((eo*)str), (_Container_base0*)str);
		return result;
	}

	/// <summary>
	/// Same as StringBegin, but advanced by the int at offset 16 of str, the count that the
	/// StringAppend overloads read and extend.
	/// </summary>
	internal unsafe static bw* StringEnd(cu* str, bw* result)
	{
		Module1.owo(result, Module1.ofq((eo*)str) + *(int*)((byte*)str + 16), (_Container_base0*)str);
		return result;
	}

	internal unsafe static void WideStringDestroy(df* str)
	{
		Module1.qbo(str, true, 0U);
	}

	internal unsafe static void RegExVectorDestroy(kx* vector)
	{
		Module1.qbw(vector);
	}

	internal unsafe static void IteratorDestroy(lp* iterator)
	{
		Module1.ohl((_Iterator_base12*)iterator);
	}

	/// <summary>
	/// The size is the int at offset 16. The field at offset 20 is the one compared with 8 to
	/// choose between inline and separate storage.
	/// </summary>
	internal unsafe static uint WideStringSize(df* str)
	{
		return (uint)(*(int*)((byte*)str + 16));
	}

	internal unsafe static er* WideCharAllocatorBaseInit(er* allocator)
	{
		return allocator;
	}

	internal unsafe static es* WideStringValInit(es* val, er* allocator)
	{
		Module1.WideStringValClear((ew*)val);
		return val;
	}

	internal unsafe static et* WideStringGetAllocator(es* val, et* result)
	{
		Module1.WideCharAllocatorInit(result);
		return result;
	}

	/// <summary>
	/// When the field at offset 20 is 8 or more, the characters live at the address held in the
	/// first four bytes. Below 8 they are stored inline starting at str itself. For example, with 7
	/// at offset 20 the result is str; with 15 it is the stored address.
	/// </summary>
	internal unsafe static char* WideStringConstData(ew* str)
	{
		char* result;
		if (*(uint*)((byte*)str + 20) >= 8U)
		{
			result = Module1.CharPointer((char*)(*(int*)str));
		}
		else
		{
			result = (char*)str;
		}
		return result;
	}

	internal unsafe static kr* RegExVectorBegin(kx* vector, kr* result)
	{
		// The begin iterator wraps the address held in the first four bytes of the vector;
		// RegExVectorEnd uses the one at offset 4.
		Module1.RegExVectorIteratorInit(result, (RegEx*)(*(int*)vector), (_Container_base0*)vector);
		return result;
	}

	internal unsafe static kr* RegExVectorEnd(kx* vector, kr* result)
	{
		Module1.RegExVectorIteratorInit(result, (RegEx*)(*(int*)((byte*)vector + 4)), (_Container_base0*)vector);
		return result;
	}

	internal unsafe static uint RegExVectorSize(kx* vector)
	{
		// The byte distance between the two stored addresses, divided by the 20-byte element size.
		// For example, 1000 and 1060 give 3 elements.
		return (uint)((*(int*)((byte*)vector + 4) - *(int*)vector) / 20);
	}

	internal unsafe static lq* RegExVectorValInit(lq* val, lr* allocator)
	{
		Module1.RegExVectorValClear((lw*)val);
		return val;
	}

	internal unsafe static ls* RegExVectorGetAllocator(lq* val, ls* result)
	{
		Module1.RegExAllocatorInit(result);
		return result;
	}

	/// <summary>
	/// Moves the stored address back by one byte.
	/// </summary>
	internal unsafe static bw* StringIteratorDecrement(bw* iterator)
	{
		*(int*)iterator = *(int*)iterator - 1;
		return iterator;
	}

	internal unsafe static kw* IteratorInit(kw* iterator, bw _Right)
	{
		Module1.qcv((ln*)iterator, _Right);
		return iterator;
	}

	[SpecialName]
	internal unsafe static lo* IteratorCopy(lo* iterator, lo* other)
	{
		Module1.qcd((lp*)iterator, (lp*)other);
		return iterator;
	}

	/// <summary>
	/// Copies up to _Count characters of _Right, starting at _Roff, into str. qcz is called when
	/// _Roff is past the end of _Right. The length is then clipped to what remains: size 10, _Roff
	/// 4 and _Count 100 give 6.
	/// </summary>
	internal unsafe static df* WideStringAssign(df* str, df* _Right, uint _Roff, uint _Count)
	{
		if (Module1.WideStringSize(_Right) < _Roff)
		{
			Module1.qcz(str);
		}
		uint length = Module1.WideStringSize(_Right) - _Roff;
		if (_Count < length)
		{
			length = _Count;
		}
		if (str != _Right)
		{
			// Characters are copied only when WideStringGrow returns true for a nonzero length.
			// puq copies from _Right's data plus _Roff, then qcg receives the copied length.
			if (Module1.WideStringGrow(str, length, false))
			{
				Module1.puq(Module1.WideStringData((ew*)str), Module1.WideStringConstData((ew*)_Right) + _Roff, length);
				Module1.qcg(str, length);
			}
		}
		else
		{
			// Assigning a string to itself copies nothing. The tail after _Roff + length is cut
			// off first, then the first _Roff characters are erased. In that order the first cut's
			// offset still refers to the original positions.
			Module1.WideStringErase(str, _Roff + length);
			Module1.WideStringErase(str, 0U, _Roff);
		}
		return str;
	}

	/// <summary>
	/// Single-offset form: calls qcz when _Off is beyond the size at offset 16, then passes _Off to
	/// qcg.
	/// </summary>
	internal unsafe static df* WideStringErase(df* str, uint _Off)
	{
		if (*(uint*)((byte*)str + 16) < _Off)
		{
			Module1.qcz(str);
		}
		Module1.qcg(str, _Off);
		return str;
	}

	/// <summary>
	/// Returns true only for a nonzero _Newsize, and callers copy only on true. qci is called when
	/// qcx reports less than _Newsize. If the field at offset 20 is smaller than _Newsize, qcy gets
	/// the new size and the current size. Otherwise, with _Trim set and _Newsize below 8, qbo gets
	/// the smaller of the two sizes. A zero _Newsize passes 0 to qcg.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WideStringGrow(df* str, uint _Newsize, [MarshalAs(UnmanagedType.U1)] bool _Trim)
	{
		if (Module1.qcx(str) < _Newsize)
		{
			Module1.qci(str);
		}
		if (*(uint*)((byte*)str + 20) < _Newsize)
		{
			Module1.qcy(str, _Newsize, *(uint*)((byte*)str + 16));
		}
		else if (_Trim && _Newsize < 8U)
		{
			uint length;
			if (_Newsize < *(uint*)((byte*)str + 16))
			{
				length = _Newsize;
			}
			else
			{
				length = *(uint*)((byte*)str + 16);
			}
			Module1.qbo(str, true, length);
		}
		else if (_Newsize == 0U)
		{
			Module1.qcg(str, 0U);
		}
		return 0U < _Newsize;
	}

	internal unsafe static et* WideCharAllocatorInit(et* allocator)
	{
		Module1.WideCharAllocatorBaseInit((er*)allocator);
		return allocator;
	}

	internal unsafe static void WideCharDeallocate(et* allocator, char* _Ptr, uint _Count)
	{
		Module1.WideCharFree((er*)allocator, _Ptr, _Count);
	}

	/// <summary>
	/// With both fields zero, WideStringData sees a value below 8 and uses the inline storage, and
	/// the size reads as 0.
	/// </summary>
	internal unsafe static ew* WideStringValClear(ew* val)
	{
		*(int*)((byte*)val + 16) = 0;
		*(int*)((byte*)val + 20) = 0;
		return val;
	}

	/// <summary>
	/// Writable counterpart of WideStringConstData, with the same test at offset 20.
	/// </summary>
	internal unsafe static char* WideStringData(ew* str)
	{
		char* result;
		if (*(uint*)((byte*)str + 20) >= 8U)
		{
			result = Module1.CharPointer((char*)(*(int*)str));
		}
		else
		{
			result = (char*)str;
		}
		return result;
	}

	internal unsafe static ls* RegExAllocatorInit(ls* allocator)
	{
		Module1.RegExAllocatorBaseInit((lr*)allocator);
		return allocator;
	}

	internal unsafe static ls* RegExAllocatorInit(ls* allocator, lr* _Right)
	{
		Module1.RegExAllocatorBaseInit((lr*)allocator, _Right);
		return allocator;
	}

	internal unsafe static RegEx* RegExAllocate(ls* allocator, uint _Count)
	{
		return Module1.RegExAllocateBase((lr*)allocator, _Count);
	}

	internal unsafe static void RegExDeallocate(ls* allocator, RegEx* _Ptr, uint _Count)
	{
		Module1.RegExFree((lr*)allocator, _Ptr, _Count);
	}

	internal unsafe static lr* RegExAllocatorSelectForCopy(lr* allocator, lr* _Al)
	{
		Module1.RegExAllocatorCopy(_Al, allocator);
		return allocator;
	}

	/// <summary>
	/// With the addresses at offsets 0 and 4 equal, RegExVectorEmpty returns true and
	/// RegExVectorSize returns 0.
	/// </summary>
	internal unsafe static lw* RegExVectorValClear(lw* val)
	{
		*(int*)val = 0;
		*(int*)((byte*)val + 4) = 0;
		*(int*)((byte*)val + 8) = 0;
		return val;
	}

	internal unsafe static kr* RegExVectorIteratorInit(kr* iterator, RegEx* _Parg, _Container_base0* _Pvector)
	{
		*(int*)iterator = (int)_Parg;
		Module1.ovv((_Iterator_base0*)iterator, (void*)_Pvector);
		return iterator;
	}

	/// <summary>
	/// Removes _Count characters starting at _Off. If at most _Count characters follow _Off, only
	/// qcg with _Off is called. Otherwise pur shifts the kept tail. For size 10, _Off 2 and _Count
	/// 3, newSize is 7 and the 5 characters from index 5 are moved to index 2.
	/// </summary>
	internal unsafe static df* WideStringErase(df* str, uint _Off, uint _Count)
	{
		if (*(uint*)((byte*)str + 16) < _Off)
		{
			Module1.qcz(str);
		}
		if ((uint)(*(int*)((byte*)str + 16) - (int)_Off) <= _Count)
		{
			Module1.qcg(str, _Off);
		}
		else if (0U < _Count)
		{
			char* ptr = Module1.WideStringData((ew*)str) + _Off;
			uint newSize = *(uint*)((byte*)str + 16) - _Count;
			Module1.pur(ptr, ptr + _Count, newSize - _Off);
			Module1.qcg(str, newSize);
		}
		return str;
	}

	internal unsafe static void WideCharFree(er* allocator, char* _Ptr, uint count)
	{
		Module1.delete((void*)_Ptr);
	}

	internal unsafe static et* WideCharAllocatorInit(et* allocator, er* _Right)
	{
		Module1.oge((er*)allocator, _Right);
		return allocator;
	}

	internal unsafe static er* WideCharAllocatorSelectForCopy(er* allocator, er* _Al)
	{
		Module1.WideCharAllocatorCopy(_Al, allocator);
		return allocator;
	}

	internal unsafe static lr* RegExAllocatorCopy(lr* allocator, lr* result)
	{
		Module1.RegExAllocatorBaseInit(result, allocator);
		return result;
	}

	internal unsafe static lr* RegExAllocatorBaseInit(lr* allocator)
	{
		return allocator;
	}

	[SpecialName]
	internal unsafe static lr* RegExAllocatorBaseInit(lr* allocator, lr* other)
	{
		return allocator;
	}

	internal unsafe static void RegExFree(lr* allocator, RegEx* _Ptr, uint count)
	{
		Module1.delete((void*)_Ptr);
	}

	internal unsafe static RegEx* RegExAllocateBase(lr* allocator, uint _Count)
	{
		return Module1.AllocateRegExArray(_Count, null);
	}

	internal unsafe static uint RegExMaxSize(ls* allocator)
	{
		return Module1.RegExMaxSizeBase((lr*)allocator);
	}

	internal unsafe static er* WideCharAllocatorCopy(er* allocator, er* result)
	{
		Module1.oge(result, allocator);
		return result;
	}

	internal unsafe static char* WideCharAllocate(et* allocator, uint _Count)
	{
		return Module1.WideCharAllocateBase((er*)allocator, _Count);
	}

	internal unsafe static uint WideCharMaxSize(et* allocator)
	{
		return Module1.WideCharMaxSizeBase((er*)allocator);
	}

	internal unsafe static uint RegExMaxSizeBase(lr* _Al)
	{
		return Module1.RegExAllocatorMaxSize(_Al);
	}

	internal unsafe static char* WideCharAllocateBase(er* allocator, uint _Count)
	{
		return Module1.AllocateWideCharArray(_Count, null);
	}

	internal unsafe static uint WideCharMaxSizeBase(er* _Al)
	{
		return Module1.WideCharAllocatorMaxSize(_Al);
	}

	internal unsafe static uint RegExAllocatorMaxSize(lr* allocator)
	{
		// The same bound that AllocateRegExArray checks before calling new.
		return 214748364U;
	}

	internal unsafe static uint WideCharAllocatorMaxSize(er* allocator)
	{
		// The same bound that AllocateWideCharArray checks before calling new.
		return 2147483647U;
	}

	/// <summary>
	/// Returns -1 when pvf rejects the pair. Otherwise it returns RegExMatchByOp's result, where a
	/// single character or range match yields 1.
	/// </summary>
	internal unsafe static int RegExMatch(RegEx* regex, StringCharSource* source)
	{
		int result;
		if (Module1.pvf(regex, source))
		{
			result = Module1.RegExMatchByOp(regex, source);
		}
		else
		{
			result = -1;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool RegExMatches(RegEx* regex, StringCharSource* source)
	{
		// Any non-negative result, including 0, counts as a match.
		return Module1.RegExMatch(regex, source) >= 0;
	}

	internal unsafe static void WideCharConstruct(et* allocator, char** _Ptr, char** value)
	{
		Module1.WideCharConstructBase((er*)allocator, _Ptr, Module1.ForwardCharPointer(value));
	}

	internal unsafe static void WideCharDestroy(et* allocator, char** _Ptr)
	{
		Module1.WideCharDestroyBase((er*)allocator, _Ptr);
	}

	internal unsafe static char* CharPointer(char* _Val)
	{
		return _Val;
	}

	internal unsafe static void DestroyRegExRange(RegEx* _First, RegEx* _Last, ls* _Al)
	{
		_Nonscalar_ptr_iterator_tag category = Module1.RegExIteratorCategory(_First, _Last);
		Module1.DestroyRegExRange(_First, _Last, _Al, category);
	}

	/// <summary>
	/// A zero count returns null without calling new. Counts above the bound skip new and reach
	/// aamf, as does a null result from new. Otherwise _Count * 20 bytes are requested, for example
	/// 60 bytes for 3 elements.
	/// </summary>
	internal unsafe static RegEx* AllocateRegExArray(uint _Count, RegEx* hint)
	{
		void* result = null;
		if (_Count != 0U)
		{
			if (214748364U >= _Count)
			{
				result = Module1.@new(_Count * 20U);
			}
			if (result == null)
			{
				Module1.aamf();
			}
		}
		return (RegEx*)result;
	}

	/// <summary>
	/// Same pattern as AllocateRegExArray, with 2 bytes per element: 5 characters request 10 bytes.
	/// </summary>
	internal unsafe static char* AllocateWideCharArray(uint _Count, char* hint)
	{
		void* result = null;
		if (_Count != 0U)
		{
			if (2147483647U >= _Count)
			{
				result = Module1.@new(_Count * 2U);
			}
			if (result == null)
			{
				Module1.aamf();
			}
		}
		return (char*)result;
	}

	internal unsafe static int RegExMatchByOp(RegEx* regex, StringCharSource* source)
	{
		// The int at offset 0 of each pattern selects the operation. Codes 0 and 6 go to pvg and
		// qer, and 1 through 5 go to char, range, or, and, and not. Any other code fails with -1.
		switch (*(int*)regex)
		{
		case 0:
			return Module1.pvg(regex, source);
		case 1:
			return Module1.RegExMatchChar(regex, source);
		case 2:
			return Module1.RegExMatchRange(regex, source);
		case 3:
			return Module1.RegExMatchOr(regex, source);
		case 4:
			return Module1.RegExMatchAnd(regex, source);
		case 5:
			return Module1.RegExMatchNot(regex, source);
		case 6:
			return Module1.qer(regex, source);
		default:
			return -1;
		}
	}

	internal unsafe static char** ForwardCharPointer(char** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void WideCharConstructBase(er* _Al, char** _Ptr, char** value)
	{
		Module1.qew(_Al, _Ptr, Module1.ForwardCharPointer(value));
	}

	internal unsafe static void WideCharDestroyBase(er* _Al, char** _Ptr)
	{
		Module1.WideCharDestroyCore(_Al, _Ptr);
	}

	internal unsafe static _Nonscalar_ptr_iterator_tag RegExIteratorCategory(RegEx* first, RegEx* last)
	{
		return default(_Nonscalar_ptr_iterator_tag);
	}

	internal unsafe static void DestroyRegExRange(RegEx* _First, RegEx* _Last, ls* _Al, _Nonscalar_ptr_iterator_tag category)
	{
		// Advances in 20-byte steps, so _Last must be reachable from _First by whole elements.
		while (_First != _Last)
		{
			Module1.RegExDestroy(_Al, _First);
			_First = (RegEx*)((byte*)_First + 20);
		}
	}

	internal unsafe static int RegExMatchChar(RegEx* regex, StringCharSource* source)
	{
		int result;
		// Compares the character at position 0 of source, as returned by puy, with the sbyte at
		// offset 4 of the pattern.
		if (Module1.puy(source, 0U) != *(sbyte*)((byte*)regex + 4))
		{
			result = -1;
		}
		else
		{
			result = 1;
		}
		return result;
	}

	internal unsafe static int RegExMatchRange(RegEx* regex, StringCharSource* source)
	{
		int result;
		// The bounds are the sbytes at offsets 4 (low) and 5 (high), inclusive at both ends,
		// compared as signed bytes. For example, 'a' to 'z' accepts 'a' and 'z' but not '{'.
		if (*(sbyte*)((byte*)regex + 4) > Module1.puy(source, 0U) || *(sbyte*)((byte*)regex + 5) < Module1.puy(source, 0U))
		{
			result = -1;
		}
		else
		{
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Tries each child in the vector at offset 8 in turn and returns the first non-negative
	/// result. An empty vector, or a vector where every child fails, gives -1.
	/// </summary>
	internal unsafe static int RegExMatchOr(RegEx* regex, StringCharSource* source)
	{
		uint index = 0U;
		int matched;
		for (;;)
		{
			if (index >= Module1.RegExVectorSize((kx*)((byte*)regex + 8)))
			{
				return -1;
			}
			matched = Module1.RegExMatchByOp(Module1.RegExVectorAt((kx*)((byte*)regex + 8), index), source);
			if (matched >= 0)
			{
				break;
			}
			index += 1U;
		}
		return matched;
	}

	/// <summary>
	/// Every child must match at the same position, but only the first child's result is returned;
	/// the later children act only as conditions. An empty vector returns -1, because result starts
	/// at -1.
	/// </summary>
	internal unsafe static int RegExMatchAnd(RegEx* regex, StringCharSource* source)
	{
		int result = -1;
		uint index = 0U;
		while (index < Module1.RegExVectorSize((kx*)((byte*)regex + 8)))
		{
			int matched = Module1.RegExMatchByOp(Module1.RegExVectorAt((kx*)((byte*)regex + 8), index), source);
			if (matched == -1)
			{
				return -1;
			}
			if (index == 0U)
			{
				result = matched;
			}
			index += 1U;
		}
		return result;
	}

	/// <summary>
	/// Only the first child is consulted. If it matches the result is -1, otherwise 1. An empty
	/// vector gives -1.
	/// </summary>
	internal unsafe static int RegExMatchNot(RegEx* regex, StringCharSource* source)
	{
		int result;
		if (Module1.RegExVectorEmpty((kx*)((byte*)regex + 8)))
		{
			result = -1;
		}
		else if (Module1.RegExMatchByOp(Module1.RegExVectorAt((kx*)((byte*)regex + 8), 0U), source) >= 0)
		{
			result = -1;
		}
		else
		{
			result = 1;
		}
		return result;
	}

	internal unsafe static RegEx* MoveRegEx(RegEx* _Src)
	{
		return _Src;
	}

	internal unsafe static RegEx* UninitializedMoveRegEx(RegEx* _First, RegEx* _Last, RegEx* _Dest, ls* _Al)
	{
		_Nonscalar_ptr_iterator_tag category = Module1.RegExMoveIteratorCategory(_First, _Dest);
		return Module1.qfc(_First, _Last, _Dest, _Al, category);
	}

	internal unsafe static RegEx** StoreRegExPointer(RegEx** _Dest, RegEx* _Src)
	{
		*(int*)_Dest = (int)_Src;
		return _Dest;
	}

	internal unsafe static void WideCharDestroyCore(er* allocator, char** _Ptr)
	{
	}

	internal unsafe static void RegExDestroy(ls* allocator, RegEx* _Ptr)
	{
		Module1.RegExDestroyBase((lr*)allocator, _Ptr);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool RegExVectorEmpty(kx* vector)
	{
		return *(int*)vector == *(int*)((byte*)vector + 4);
	}

	internal unsafe static RegEx* RegExVectorAt(kx* vector, uint _Pos)
	{
		// No bounds check: callers keep _Pos below RegExVectorSize, as the Or and And loops do.
		return (RegEx*)(*(int*)vector + (int)(_Pos * 20U));
	}

	internal unsafe static RegEx* RegExIteratorPointer(kr* iterator)
	{
		return (RegEx*)(*(int*)iterator);
	}

	internal unsafe static _Nonscalar_ptr_iterator_tag RegExMoveIteratorCategory(RegEx* first, RegEx* dest)
	{
		return default(_Nonscalar_ptr_iterator_tag);
	}

	internal unsafe static void RegExDestroyBase(lr* _Al, RegEx* _Ptr)
	{
		Module1.RegExDestroyCore(_Al, _Ptr);
	}

	internal unsafe static void RegExConstruct(ls* allocator, RegEx* _Ptr, RegEx* value)
	{
		Module1.RegExConstructBase((lr*)allocator, _Ptr, Module1.ForwardRegEx(value));
	}

	internal unsafe static void RegExDestroyCore(lr* allocator, RegEx* _Ptr)
	{
		Module1.RegExDeletingDestructor(_Ptr, 0U);
	}

	/// <summary>
	/// puv always runs. The memory goes back through delete only when bit 0 of flags is set, so
	/// RegExDestroyCore, which passes 0, frees nothing.
	/// </summary>
	internal unsafe static void* RegExDeletingDestructor(RegEx* regex, uint flags)
	{
		Module1.puv(regex);
		if ((flags & 1U) != 0U)
		{
			Module1.delete((void*)regex);
		}
		return (void*)regex;
	}

	internal unsafe static RegEx* ForwardRegEx(RegEx* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void RegExConstructBase(lr* _Al, RegEx* _Ptr, RegEx* value)
	{
		Module1.qfj(_Al, _Ptr, Module1.ForwardRegEx(value));
	}

	internal unsafe static sbyte* FillChars(sbyte* _First, uint _Count, sbyte _Ch)
	{
		return (sbyte*)Module1.memset((void*)_First, _Ch, _Count);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CharEquals(sbyte* _Left, sbyte* _Right)
	{
		return *_Left == *_Right;
	}

	internal unsafe static sbyte IntToChar(int* _Meta)
	{
		return (sbyte)(*_Meta);
	}

	/// <summary>
	/// Casting through byte maps characters above 127 to 128–255 instead of negative values, so
	/// none of them can equal Eof's -1.
	/// </summary>
	internal unsafe static int CharToInt(sbyte* _Ch)
	{
		return (int)((byte)(*_Ch));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IntEquals(int* _Left, int* _Right)
	{
		return *_Left == *_Right;
	}

	/// <summary>
	/// Returns the value unchanged unless it equals Eof. In that case it returns 1 if Eof were 0
	/// and 0 otherwise, so with Eof at -1 the result is 0, which differs from Eof.
	/// </summary>
	internal unsafe static int NotEof(int* _Meta)
	{
		int result;
		if (*_Meta != Module1.Eof())
		{
			result = *_Meta;
		}
		else
		{
			result = ((Module1.Eof() == 0) ? 1 : 0);
		}
		return result;
	}

	internal static int Eof()
	{
		return -1;
	}

	internal unsafe static void StreamVirtualBaseDestroy(dg* stream)
	{
		Module1.qol((dg*)((byte*)stream + 104));
		Module1.aamx((dy*)((byte*)stream + 104));
	}

	internal unsafe static void ParserExceptionDestroy(ParserException* exception)
	{
		Module1.oer((YAML.Exception*)exception);
	}

	internal unsafe static cu* StringAppendOperator(cu* str, sbyte _Ch)
	{
		return Module1.StringAppend(str, 1U, _Ch);
	}

	internal unsafe static cu* StringAppend(cu* str, cu* _Right)
	{
		// Passes offset 0 and aec as the count, and the four-argument overload clips that count to
		// _Right's length.
		return Module1.StringAppend(str, _Right, 0U, Module1.aec);
	}

	/// <summary>
	/// Peeks at the character at aamm without moving past it, or returns Eof. A null aamm gives
	/// Eof; a position below aamp returns that character directly.
	/// </summary>
	internal unsafe static int StringBufUnderflow(ei* buffer)
	{
		int _Ch;
		if (Module1.aamm((dq*)buffer) == null)
		{
			_Ch = Module1.Eof();
		}
		else if (Module1.aamm((dq*)buffer) < Module1.aamp((dq*)buffer))
		{
			_Ch = Module1.CharToInt(Module1.aamm((dq*)buffer));
		}
		else if ((*(int*)((byte*)buffer + 60) & 4) != 0 || Module1.aamo((dq*)buffer) == null || (Module1.aamo((dq*)buffer) <= Module1.aamm((dq*)buffer) && (sbyte*)(*(int*)((byte*)buffer + 56)) <= Module1.aamm((dq*)buffer)))
		{
			_Ch = Module1.Eof();
		}
		else
		{
			// Offset 56 is raised to aamo if it lags behind. aanc then keeps the first two
			// positions and sets the third to offset 56, after which the character at aamm is
			// returned.
			if ((sbyte*)(*(int*)((byte*)buffer + 56)) < Module1.aamo((dq*)buffer))
			{
				*(int*)((byte*)buffer + 56) = (int)Module1.aamo((dq*)buffer);
			}
			Module1.aanc((dq*)buffer, Module1.aaml((dq*)buffer), Module1.aamm((dq*)buffer), (sbyte*)(*(int*)((byte*)buffer + 56)));
			_Ch = Module1.CharToInt(Module1.aamm((dq*)buffer));
		}
		return _Ch;
	}

	internal unsafe static cu* StringAppendOperator(cu* str, cu* _Right)
	{
		return Module1.StringAppend(str, _Right);
	}

	/// <summary>
	/// ofw is called when _Roff is beyond _Right's length. _Count is clipped to the remainder:
	/// length 8, _Roff 3 and _Count aec give 5.
	/// </summary>
	internal unsafe static cu* StringAppend(cu* str, cu* _Right, uint _Roff, uint _Count)
	{
		if (Module1.ofi(_Right) < _Roff)
		{
			Module1.ofw(str);
		}
		uint length = Module1.ofi(_Right) - _Roff;
		if (length < _Count)
		{
			_Count = length;
		}
		// ofv is called when the size at offset 16 plus _Count would reach aec.
		if ((uint)((int)Module1.aec - *(int*)((byte*)str + 16)) <= _Count)
		{
			Module1.ofv(str);
		}
		if (0U < _Count)
		{
			length = *(uint*)((byte*)str + 16) + _Count;
			// When oft succeeds, nys copies the characters to just after the existing size and ofs
			// receives the new total.
			if (Module1.oft(str, length, false))
			{
				Module1.nys(Module1.aaqn((eo*)str) + *(int*)((byte*)str + 16), Module1.ofq((eo*)_Right) + _Roff, _Count);
				Module1.ofs(str, length);
			}
		}
		return str;
	}

	/// <summary>
	/// Fill variant of the append: qpb writes _Count copies of _Ch after the current size, under
	/// the same aec check.
	/// </summary>
	internal unsafe static cu* StringAppend(cu* str, uint _Count, sbyte _Ch)
	{
		if ((uint)((int)Module1.aec - *(int*)((byte*)str + 16)) <= _Count)
		{
			Module1.ofv(str);
		}
		if (0U < _Count)
		{
			uint length = *(uint*)((byte*)str + 16) + _Count;
			if (Module1.oft(str, length, false))
			{
				Module1.qpb(str, *(uint*)((byte*)str + 16), _Count, _Ch);
				Module1.ofs(str, length);
			}
		}
		return str;
	}

	/// <summary>
	/// Replaces the contents from position 0 with _Count copies of _Ch. ofv is called only when
	/// _Count equals aec.
	/// </summary>
	internal unsafe static cu* StringAssignChars(cu* str, uint _Count, sbyte _Ch)
	{
		if (_Count == Module1.aec)
		{
			Module1.ofv(str);
		}
		if (Module1.oft(str, _Count, false))
		{
			Module1.qpb(str, 0U, _Count, _Ch);
			Module1.ofs(str, _Count);
		}
		return str;
	}

	/// <summary>
	/// Bit 0 at offset 60 is set by StringBufInit when it took storage from ofm. In that case ofl
	/// on the object at offset 64 receives the storage start from aaml and its length up to aand,
	/// or up to aamp when aamo is null.
	/// </summary>
	internal unsafe static void StringBufTidy(ei* buffer)
	{
		if ((*(int*)((byte*)buffer + 60) & 1) != 0)
		{
			sbyte* ptr;
			if (Module1.aamo((dq*)buffer) != null)
			{
				ptr = Module1.aand((dq*)buffer);
			}
			else
			{
				ptr = Module1.aamp((dq*)buffer);
			}
			Module1.ofl((ej*)((byte*)buffer + 64), Module1.aaml((dq*)buffer), (uint)(ptr - Module1.aaml((dq*)buffer)));
		}
		// Clearing every position, offset 56 and bit 0 makes a second call skip the ofl step.
		Module1.aanc((dq*)buffer, null, null, null);
		Module1.aanf((dq*)buffer, null, null);
		*(int*)((byte*)buffer + 56) = 0;
		*(int*)((byte*)buffer + 60) &= -2;
	}

	/// <summary>
	/// The offset goes in the first 64-bit field, and the second 64-bit field and the int at 16 are
	/// zeroed.
	/// </summary>
	internal unsafe static ef* StreamPositionInit(ef* position, long _Off)
	{
		*(long*)position = _Off;
		*(long*)((byte*)position + 8) = 0L;
		*(int*)((byte*)position + 16) = 0;
		return position;
	}

	internal unsafe static long StreamPositionOffset(ef* position)
	{
		// The sum of the two 64-bit fields, so a freshly initialized position returns _Off.
		return *(long*)position + *(long*)((byte*)position + 8);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SentryIsOk(de.sentry* sentry)
	{
		return *((byte*)sentry + 4) != 0;
	}

	/// <summary>
	/// Stores _State at offset 60 and clears offset 56. When _Count is nonzero and state bits 2 and
	/// 4 are not both set, _Count bytes come from ofm, _Ptr is copied in, and offset 56 marks their
	/// end.
	/// </summary>
	internal unsafe static void StringBufInit(ei* buffer, sbyte* _Ptr, uint _Count, int _State)
	{
		*(int*)((byte*)buffer + 56) = 0;
		*(int*)((byte*)buffer + 60) = _State;
		if (_Count != 0U && (*(int*)((byte*)buffer + 60) & 6) != 6)
		{
			sbyte* ptr = Module1.ofm((ej*)((byte*)buffer + 64), _Count);
			Module1.nys(ptr, _Ptr, _Count);
			*(int*)((byte*)buffer + 56) = (int)(ptr + _Count);
			// With bit 4 clear, aanc gets start, start and end.
			if ((*(int*)((byte*)buffer + 60) & 4) == 0)
			{
				Module1.aanc((dq*)buffer, ptr, ptr, ptr + _Count);
			}
			// With bit 2 clear, aanf gets start, then end when bit 8 or 16 is set (start
			// otherwise), then end. If aamm is still null, aanc gets start, null and start.
			if ((*(int*)((byte*)buffer + 60) & 2) == 0)
			{
				sbyte* tend;
				if ((*(int*)((byte*)buffer + 60) & 24) != 0)
				{
					tend = ptr + _Count;
				}
				else
				{
					tend = ptr;
				}
				Module1.aanf((dq*)buffer, ptr, tend, ptr + _Count);
				if (Module1.aamm((dq*)buffer) == null)
				{
					Module1.aanc((dq*)buffer, ptr, null, ptr);
				}
			}
			*(int*)((byte*)buffer + 60) |= 1;
		}
	}
}
