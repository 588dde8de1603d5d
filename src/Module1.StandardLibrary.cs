/*
 * Low-level helpers that work on raw memory at fixed byte offsets: a length-tracked buffer with
 * insert, replace and reserve routines, state for a stream buffer bound to a C FILE handle, node
 * links and iterators, single-pointer owners for YAML nodes, and integer-power and square-root
 * math. Most methods take a self pointer, read or write fields at fixed offsets, and return that
 * pointer for chaining or pass the work to another helper. The insert and replace routines check
 * offsets, clamp counts and guard against size overflow before moving bytes, and they record the
 * new length last. The program entry point, main, is also here and opens the main window with an
 * optional first argument.
 */
using GPlot;
using System;
using System.Windows.Forms;

internal partial class Module1
{
	/// <summary>
	/// Builds a flag word from _Mode, where clear bits add flags and set bits add others. Bit 1
	/// clear adds 4 and bit 2 clear adds 2. Bit 8 set adds 8 and bit 4 set adds 16. So mode 0 gives
	/// 6, mode 3 gives 0, and mode 12 gives 4|2|8|16 = 30.
	/// </summary>
	internal static unsafe int qpd(std.ei* self, int _Mode)
	{
		int flags = 0;
		if ((_Mode & 1) == 0)
		{
			flags = flags | 4;
		}
		if ((_Mode & 2) == 0)
		{
			flags = flags | 2;
		}
		if ((_Mode & 8) != 0)
		{
			flags = flags | 8;
		}
		if ((_Mode & 4) != 0)
		{
			flags = flags | 16;
		}
		int result = flags;
		return result;
	}

	internal static unsafe int qph(std.bw* self, std.bw* _Right)
	{
		// owp runs first on both operands, then the result is the signed difference of their
		// leading int fields.
		owp(self, _Right);
		int diff = *(int*)self - *(int*)_Right;
		return diff;
	}

	internal static unsafe std.cu* qps(std.cu* self, uint _Off, std.cu* _Right)
	{
		// Forwards to the five-argument overload with source offset 0 and count uint.MaxValue,
		// which that overload clamps to the whole of _Right.
		std.cu* result = Module1.qps(self, _Off, _Right, 0U, uint.MaxValue);
		return result;
	}

	internal static unsafe uint qpu(std.cu* self)
	{
		uint capacity = (uint)(*(int*)((byte*)self + 20));
		return capacity;
	}

	internal static unsafe void qpv(std.cu* self, uint _Newcap)
	{
		// Acts only when the new value is at least the length at offset 16 and differs from the
		// value at offset 20. A smaller request would cut off live data, and an equal one needs no
		// work.
		if ((uint)(*(int*)((byte*)self + 16)) <= _Newcap && *(int*)((byte*)self + 20) != (int)_Newcap)
		{
			uint size = (uint)(*(int*)((byte*)self + 16));
			// The length is saved before oft runs, and ofs then writes it back, so the reserve
			// keeps the existing length.
			if (oft(self, _Newcap, true))
			{
				ofs(self, size);
			}
		}
	}

	/// <summary>
	/// Inserts _Count units of _Right, starting at _Roff, into self at _Off, and returns self.
	/// </summary>
	internal static unsafe std.cu* qps(std.cu* self, uint _Off, std.cu* _Right, uint _Roff, uint _Count)
	{
		// The insert point may equal the length, which appends. An offset past the end of either
		// operand goes to ofw.
		if ((uint)(*(int*)((byte*)self + 16)) < _Off || ofi(_Right) < _Roff)
		{
			ofw(self);
		}
		// The count is clamped to what _Right holds after _Roff. For example, _Right has 10 units,
		// _Roff is 7 and _Count is uint.MaxValue, so the count becomes 3.
		uint length = ofi(_Right) - _Roff;
		if (length < _Count)
		{
			_Count = length;
		}
		// This fails through ofv when length plus _Count would reach uint.MaxValue, so the sum at
		// the next step cannot wrap.
		if (4294967295U - (uint)(*(int*)((byte*)self + 16)) <= _Count)
		{
			ofv(self);
		}
		if (0U < _Count)
		{
			length = (uint)(*(int*)((byte*)self + 16)) + _Count;
			if (oft(self, length, false))
			{
				// The tail from _Off to the old end moves right by _Count with an overlap-aware
				// move, which opens the gap. For example, length 5, _Off 2 and _Count 3 move 3
				// units from index 2 to index 5, and the new length is 8.
				nyt(aaqn((std.eo*)self) + _Off + _Count, aaqn((std.eo*)self) + _Off, (uint)(*(int*)((byte*)self + 16)) - _Off);

				uint source;
				if (self == _Right)
				{
					// When self inserts from itself and the source lies after the insert point,
					// the tail move has already shifted the source by _Count. Reading must then
					// start at _Roff + _Count.
					if (_Off < _Roff)
					{
						source = _Roff + _Count;
					}
					else
					{
						source = _Roff;
					}
					nyt(aaqn((std.eo*)self) + _Off, aaqn((std.eo*)self) + source, _Count);
				}
				else
				{
					// A distinct source cannot overlap the destination, so the plain copy nys is
					// used.
					nys(aaqn((std.eo*)self) + _Off, ofq((std.eo*)_Right) + _Roff, _Count);
				}
				// The new length is recorded only after the bytes are in place. If oft fails,
				// nothing moves and the length stays the same.
				ofs(self, length);
			}
		}
		std.cu* result = self;
		return result;
	}

	/// <summary>
	/// Replaces _N0 units at _Off in self with _Count units of _Right taken from _Roff, and returns
	/// self.
	/// </summary>
	internal static unsafe std.cu* qpt(std.cu* self, uint _Off, uint _N0, std.cu* _Right, uint _Roff, uint _Count)
	{
		if ((uint)(*(int*)((byte*)self + 16)) < _Off || ofi(_Right) < _Roff)
		{
			ofw(self);
		}
		// _N0 is clamped to the units left after _Off, and _Count to the units left in _Right
		// after _Roff.
		if ((uint)(*(int*)((byte*)self + 16)) - _Off < _N0)
		{
			_N0 = (uint)(*(int*)((byte*)self + 16)) - _Off;
		}
		uint available = ofi(_Right) - _Roff;
		if (available < _Count)
		{
			_Count = available;
		}
		// Guards against the new length, old length − _N0 + _Count, wrapping past uint.MaxValue.
		if (4294967295U - _Count <= (uint)(*(int*)((byte*)self + 16)) - _N0)
		{
			ofv(self);
		}
		// tail is the part after the replaced span that must move, and newSize is the final
		// length. Storage grows only when the result is longer.
		uint tail = (uint)(*(int*)((byte*)self + 16)) - _N0 - _Off;
		uint newSize = (uint)(*(int*)((byte*)self + 16)) + _Count - _N0;
		if ((uint)(*(int*)((byte*)self + 16)) < newSize)
		{
			oft(self, newSize, false);
		}
		// With a separate source, the tail moves to _Off + _Count and then the source is copied
		// in. The cases below handle a source inside self, where the order of the moves decides
		// which bytes are read.
		if (self != _Right)
		{
			nyt(aaqn((std.eo*)self) + _Off + _Count, aaqn((std.eo*)self) + _Off + _N0, tail);
			nys(aaqn((std.eo*)self) + _Off, ofq((std.eo*)_Right) + _Roff, _Count);
		}
		else if (_Count <= _N0)
		{
			// When the result does not grow, the source is copied before the tail shifts left, so
			// source bytes that lie in the tail are read from where they still are.
			nyt(aaqn((std.eo*)self) + _Off, aaqn((std.eo*)self) + _Roff, _Count);
			nyt(aaqn((std.eo*)self) + _Off + _Count, aaqn((std.eo*)self) + _Off + _N0, tail);
		}
		else if (_Roff <= _Off)
		{
			// Here the source starts at or before _Off. The tail is moved first, then the source
			// is copied from _Roff.
			nyt(aaqn((std.eo*)self) + _Off + _Count, aaqn((std.eo*)self) + _Off + _N0, tail);
			nyt(aaqn((std.eo*)self) + _Off, aaqn((std.eo*)self) + _Roff, _Count);
		}
		else if (_Off + _N0 <= _Roff)
		{
			nyt(aaqn((std.eo*)self) + _Off + _Count, aaqn((std.eo*)self) + _Off + _N0, tail);
			// The source lies wholly after the replaced span, so the tail move has shifted it
			// right by _Count − _N0. For example, _Off 0, _N0 1, _Roff 3 and _Count 2 read from 3
			// + 2 − 1 = 4.
			nyt(aaqn((std.eo*)self) + _Off, aaqn((std.eo*)self) + (_Roff + _Count - _N0), _Count);
		}
		else
		{
			// The source straddles the end of the replaced span. Its first _N0 units are copied
			// before the tail moves, and the rest is read after the move from _Roff + _Count,
			// where the shift by _Count − _N0 has put it.
			nyt(aaqn((std.eo*)self) + _Off, aaqn((std.eo*)self) + _Roff, _N0);
			nyt(aaqn((std.eo*)self) + _Off + _Count, aaqn((std.eo*)self) + _Off + _N0, tail);
			nyt(aaqn((std.eo*)self) + _Off + _N0, aaqn((std.eo*)self) + _Roff + _Count, _Count - _N0);
		}
		ofs(self, newSize);
		std.cu* result = self;
		return result;
	}

	internal static unsafe std.cu* qpz(std.cu* _Arg)
	{
		std.cu* result = _Arg;
		return result;
	}

	internal static unsafe sbyte* strrchr(sbyte* _Str, int _Ch)
	{
		sbyte* result = aaqx(_Str, _Ch);
		return result;
	}

	/// <summary>
	/// Windows Forms needs a single-threaded apartment on the UI thread, so the entry point carries
	/// STAThread.
	/// </summary>
	[STAThread]
	internal static int main(string[] args)
	{
		string name;
		int nRetVal = 0;
		name = null;
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
		name = null;
		// Only the first argument is used, and it is passed to GPlotMainForm. With no arguments
		// the form gets null.
		if (args.Length > 0)
		{
			name = args[0];
		}
		// Application.Run blocks until the main form closes. The exit code is then always 0.
		Application.Run(new GPlotMainForm(name));
		nRetVal = 0;
		int num = nRetVal;
		return num;
	}

	internal static double pow(double _X, int _Y)
	{
		double num = IntegerPower(_X, _Y);
		return num;
	}

	/// <summary>
	/// Computes _X to the power _Y by square-and-multiply over the bits of |_Y|. For example, 2^5
	/// has exponent 101b: value becomes 2, _X becomes 4, then 16, and value becomes 32. A negative
	/// exponent returns the reciprocal, so 2^-2 is 0.25, and an exponent of 0 returns 1.
	/// </summary>
	internal static double IntegerPower(double _X, int _Y)
	{
		uint exponent;
		if (_Y >= 0)
		{
			exponent = (uint)_Y;
		}
		else
		{
			exponent = (uint)-_Y;
		}
		double value = 1.0;
		for (;;)
		{
			if ((exponent & 1U) != 0U)
			{
				value *= _X;
			}
			// The loop stops as soon as the shifted exponent is zero, so _X is not squared again
			// after the last bit has been used.
			if ((exponent >>= 1) == 0U)
			{
				break;
			}
			_X *= _X;
		}
		double result;
		if (_Y < 0)
		{
			result = 1 / value;
		}
		else
		{
			result = value;
		}
		return result;
	}

	/// <summary>
	/// Fills a mark with -1 for position, line and column, which tjg stores at offsets 0, 4 and 8.
	/// </summary>
	internal static unsafe YAML.Mark* tjf(YAML.Mark* self)
	{
		Module1.tjg(self, -1, -1, -1);
		YAML.Mark* result = self;
		return result;
	}

	internal static unsafe YAML.Mark* tjg(YAML.Mark* self, int pos_, int line_, int column_)
	{
		*(int*)self = pos_;
		*(int*)((byte*)self + 4) = line_;
		*(int*)((byte*)self + 8) = column_;
		YAML.Mark* result = self;
		return result;
	}

	/// <summary>
	/// Zeroes the leading int, then sets up the two cursor fields at offsets 4 and 8 in place.
	/// </summary>
	internal static unsafe YAML.IterPriv* tnh(YAML.IterPriv* self)
	{
		*(int*)self = 0;
		tns((std.hv*)((byte*)self + 4));
		tnw((std.hw*)((byte*)self + 8));
		YAML.IterPriv* result = self;
		return result;
	}

	internal static unsafe YAML.Iterator* tni(YAML.Iterator* self, YAML.IterPriv* pData)
	{
		*(YAML.IterPriv**)self = pData;
		YAML.Iterator* result = self;
		return result;
	}

	/// <summary>
	/// Deletes the block whose pointer is stored in the iterator, the one tni attached. Each
	/// attached block should be released this way only once.
	/// </summary>
	internal static unsafe void tnk(YAML.Iterator* self)
	{
		delete(*(void**)self);
	}

	internal static unsafe bool tnr(YAML.Iterator* it, YAML.Iterator* jt)
	{
		// Inequality is the negation of tnq.
		bool result = tnq(it, jt) ? false : true;
		return result;
	}

	internal static unsafe std.hv* tns(std.hv* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal static unsafe YAML.Node** tnt(std.hv* self)
	{
		YAML.Node** result = *(YAML.Node***)self;
		return result;
	}

	/// <summary>
	/// Moves the stored address forward by 4 bytes, one YAML.Node* slot as tnt reads it.
	/// </summary>
	internal static unsafe std.hv* tnu(std.hv* self)
	{
		*(int*)self = *(int*)self + 4;
		std.hv* result = self;
		return result;
	}

	/// <summary>
	/// Equality compares the stored addresses. toa, called first, has an empty body.
	/// </summary>
	internal static unsafe bool tnv(std.hv* self, std.hv* _Right)
	{
		toa(self, _Right);
		bool result = ((*(int*)self) == (*(int*)_Right)) ? true : false;
		return result;
	}

	internal static unsafe std.hw* tnw(std.hw* self)
	{
		toc((std.mn*)self);
		std.hw* result = self;
		return result;
	}

	/// <summary>
	/// Returns the address of the value stored at offset 16 of the current node, through tob and
	/// toi. toe and too pass the pointer through unchanged.
	/// </summary>
	internal static unsafe std.mm* tnx(std.hw* self)
	{
		std.mm* result = toe(tob(self));
		return result;
	}

	internal static unsafe std.hw* tny(std.hw* self)
	{
		tod((std.mn*)self);
		std.hw* result = self;
		return result;
	}

	internal static unsafe bool tnz(std.hw* self, std.hw* _Right)
	{
		bool result = ((*(int*)self) == (*(int*)_Right)) ? true : false;
		return result;
	}

	internal static unsafe void toa(std.hv* self, std.hv* other)
	{
	}

	internal static unsafe std.mm* tob(std.hw* self)
	{
		std.mm* result = toi(*(std.mq**)self);
		return result;
	}

	internal static unsafe std.mn* toc(std.mn* self)
	{
		*(int*)self = 0;
		return self;
	}

	/// <summary>
	/// Moves the cursor to the next node in order. A node whose byte at offset 13 is nonzero ends
	/// both walks. If the node at offset 8 is a real node, the cursor goes to the leftmost node
	/// below it. Otherwise the cursor climbs the offset-4 links while it is the offset-8 child of
	/// its parent. The cursor stays put when its own node has that byte set.
	/// </summary>
	internal static unsafe std.mn* tod(std.mn* self)
	{
		if (*tof(*(std.mq**)self) == 0)
		{
			if (*tof(*toh(*(std.mq**)self)) == 0)
			{
				*(std.mq**)self = toj(*toh(*(std.mq**)self));
			}
			else
			{
				std.mq* pNode;
				for (;;)
				{
					pNode = *tog(*(std.mq**)self);
					if (*tof(pNode) != 0 || *(std.mq**)self != *toh(pNode))
					{
						break;
					}
					*(std.mq**)self = pNode;
				}
				*(std.mq**)self = pNode;
			}
		}
		return self;
	}

	internal static unsafe std.mm* toe(std.mm* _Val)
	{
		std.mm* result = too(_Val);
		return result;
	}

	internal static unsafe sbyte* tof(std.mq* _Pnode)
	{
		sbyte* result = (sbyte*)((byte*)_Pnode + 13);
		return result;
	}

	internal static unsafe std.mq** tog(std.mq* _Pnode)
	{
		std.mq** result = (std.mq**)((byte*)_Pnode + 4);
		return result;
	}

	internal static unsafe std.mq** toh(std.mq* _Pnode)
	{
		std.mq** result = (std.mq**)((byte*)_Pnode + 8);
		return result;
	}

	internal static unsafe std.mm* toi(std.mq* _Pnode)
	{
		std.mm* result = (std.mm*)((byte*)_Pnode + 16);
		return result;
	}

	/// <summary>
	/// Follows the offset-0 link until the next node has its offset-13 byte set, and returns the
	/// last node before it.
	/// </summary>
	internal static unsafe std.mq* toj(std.mq* _Pnode)
	{
		while (*tof(*tok(_Pnode)) == 0)
		{
			_Pnode = *tok(_Pnode);
		}
		std.mq* result = _Pnode;
		return result;
	}

	internal static unsafe std.mq** tok(std.mq* _Pnode)
	{
		std.mq** result = (std.mq**)_Pnode;
		return result;
	}

	internal static unsafe std.mm* too(std.mm* _Val)
	{
		std.mm* result = _Val;
		return result;
	}

	internal static unsafe bool owc(std.cu* input, std.cu* output)
	{
		// Passes both arguments to pdy, output first, and always reports success.
		pdy(output, input);
		bool result = true;
		return result;
	}

	internal static unsafe bool ttc(sbyte* _Byte, _iobuf* _File)
	{
		int ch = fgetc(_File);
		bool result;
		// fgetc returns -1 (EOF) at end of file or on error. The byte is written only when a
		// character was read.
		if (ch == -1)
		{
			result = false;
		}
		else
		{
			*_Byte = (sbyte)ch;
			result = true;
		}
		return result;
	}

	internal static unsafe bool ttd(sbyte _Byte, _iobuf* _File)
	{
		bool result = (fputc(_Byte, _File) != -1) ? true : false;
		return result;
	}

	internal static unsafe bool tte(sbyte* _Byte, _iobuf* _File)
	{
		// Pushes the byte back onto the FILE with ungetc. Failure shows as -1.
		bool result = (ungetc((byte)(*_Byte), _File) != -1) ? true : false;
		return result;
	}

	internal static unsafe void ttf(std.mr* self)
	{
		tth((std.mr*)((byte*)self + 112));
		aamx((std.dy*)((byte*)self + 112));
	}

	internal static unsafe std.cu* qoj(std.cu* self, sbyte* _Ptr)
	{
		std.cu* result = Module1.qoj(self, _Ptr, nyr(_Ptr));
		return result;
	}

	internal static unsafe bool tti(std.mr* self)
	{
		bool result = ttz((std.ms*)((byte*)self + 16));
		return result;
	}

	/// <summary>
	/// Locks the FILE at offset 80 only when one is attached. ttm unlocks it under the same check,
	/// so the two calls should be paired.
	/// </summary>
	internal static unsafe void ttl(std.ms* self)
	{
		if (*(int*)((byte*)self + 80) != 0)
		{
			_lock_file(*(_iobuf**)((byte*)self + 80));
		}
	}

	internal static unsafe void ttm(std.ms* self)
	{
		if (*(int*)((byte*)self + 80) != 0)
		{
			_unlock_file(*(_iobuf**)((byte*)self + 80));
		}
	}

	internal static unsafe std.dq* ttt(std.ms* self, sbyte* _Buffer, long _Count)
	{
		std.dq* result;
		// setvbuf gets mode 0 when a buffer or a nonzero count is given, and 4 otherwise. On
		// success, the buffer pointers are set again from the FILE by tuc.
		if ((*(int*)((byte*)self + 80) != 0) && (setvbuf(*(_iobuf**)((byte*)self + 80), _Buffer, (_Buffer != null) || (_Count != 0L) ? 0 : 4, (uint)_Count) == 0))
		{
			tuc(self, *(_iobuf**)((byte*)self + 80), std.ms._Initfl._Openfl);
			result = (std.dq*)self;
		}
		else
		{
			result = null;
		}
		return result;
	}

	internal static unsafe void ttv(std.ms* self, std.locale* _Loc)
	{
		tue(self, tur(_Loc));
	}

	internal static unsafe bool ttz(std.ms* self)
	{
		bool result = (*(int*)((byte*)self + 80) != 0) ? true : false;
		return result;
	}

	/// <summary>
	/// Closes the attached FILE. The result is null when none is attached, when tud fails or when
	/// fclose fails.
	/// </summary>
	internal static unsafe std.ms* tub(std.ms* self)
	{
		std.ms* result = self;
		if (*(int*)((byte*)self + 80) == 0)
		{
			result = null;
		}
		else
		{
			if (!tud(self))
			{
				result = null;
			}
			if (fclose(*(_iobuf**)((byte*)self + 80)) != 0)
			{
				result = null;
			}
		}
		// tuc runs on every path, so the stream is detached and reset even after a failed close.
		tuc(self, null, std.ms._Initfl._Closefl);
		return result;
	}

	/// <summary>
	/// Resets the stream buffer for a FILE, or for null when closing. The byte at offset 76 records
	/// whether this was an open. When a FILE is given, its fields at offsets 8, 0 and 4 are handed
	/// to aaod as both sets of pointers. Offset 72 takes gsu, and the pointer at offset 64 is
	/// cleared.
	/// </summary>
	internal static unsafe void tuc(std.ms* self, _iobuf* _File, std.ms._Initfl _Which)
	{
		sbyte** _Last;
		sbyte** _First;
		int* count;
		*(sbyte*)((byte*)self + 76) = (sbyte)((_Which == std.ms._Initfl._Openfl) ? 1 : 0);
		*(sbyte*)((byte*)self + 69) = 0;
		aaod((std.dq*)self);
		if (_File != null)
		{
			_Last = (sbyte**)((byte*)_File + 8);
			_First = (sbyte**)_File;
			count = (int*)((byte*)_File + 4);
			aaod((std.dq*)self, _Last, _First, count, _Last, _First, count);
		}
		*(_iobuf**)((byte*)self + 80) = _File;
		*(int*)((byte*)self + 72) = gsu;
		*(int*)((byte*)self + 64) = 0;
	}

	internal static unsafe void tue(std.ms* self, std.dp* _Newpcvt)
	{
		// When aans reports true for the converter, the converter pointer is cleared. Otherwise it
		// is stored and the buffer pointers are reset with aaod.
		if (aans((std.codecvt_base*)_Newpcvt))
		{
			*(int*)((byte*)self + 64) = 0;
		}
		else
		{
			*(std.dp**)((byte*)self + 64) = _Newpcvt;
			aaod((std.dq*)self);
		}
	}

	/// <summary>
	/// Undoes tug. If the get area is still the one-byte area at offset 68, the pointers saved at
	/// offsets 56 and 60 are restored.
	/// </summary>
	internal static unsafe void tuf(std.ms* self)
	{
		if (aaml((std.dq*)self) == (sbyte*)((byte*)self + 68))
		{
			aanc((std.dq*)self, *(sbyte**)((byte*)self + 56), *(sbyte**)((byte*)self + 56), *(sbyte**)((byte*)self + 60));
		}
	}

	/// <summary>
	/// Switches the get area to the single byte at offset 68. The current pointers are saved first,
	/// unless that byte area is already in use, so a second call does not overwrite the saved
	/// pointers.
	/// </summary>
	internal static unsafe void tug(std.ms* self)
	{
		if (aaml((std.dq*)self) != (sbyte*)((byte*)self + 68))
		{
			*(sbyte**)((byte*)self + 56) = aaml((std.dq*)self);
			*(sbyte**)((byte*)self + 60) = aamp((std.dq*)self);
		}
		aanc((std.dq*)self, (sbyte*)((byte*)self + 68), (sbyte*)((byte*)self + 68), (sbyte*)((byte*)self + 69));
	}

	/// <summary>
	/// Zeroes the first 8 bytes, then stores the file position at offset 8 and the state at offset
	/// 16. tui and tuh read these back.
	/// </summary>
	internal static unsafe std.ef* qow(std.ef* self, int _State, long _Fileposition)
	{
		*(long*)self = 0L;
		*(long*)((byte*)self + 8) = _Fileposition;
		*(int*)((byte*)self + 16) = _State;
		std.ef* result = self;
		return result;
	}

	internal static unsafe int tuh(std.ef* self)
	{
		int result = *(int*)((byte*)self + 16);
		return result;
	}

	internal static unsafe long tui(std.ef* self)
	{
		long result = *(long*)((byte*)self + 8);
		return result;
	}

	internal static unsafe YAML.Node* tum(YAML.Node* self, std.cu* key)
	{
		YAML.Node* result;
		// Dispatches by content type to the sequence or map lookup. Any other type yields null.
		switch (vof(self))
		{
		case YAML.CONTENT_TYPE.CT_SEQUENCE:
			result = tuy(self, key);
			return result;
		case YAML.CONTENT_TYPE.CT_MAP:
			result = tux(self, key);
			return result;
		}
		result = null;
		return result;
	}

	internal static unsafe YAML.Node* tuo(YAML.Node* self, uint* key)
	{
		YAML.Node* result = tva(self, key);
		return result;
	}

	internal static unsafe YAML.Node* tuq(YAML.Node* self, std.cu* key)
	{
		YAML.Node* result = tun(self, key);
		return result;
	}

	internal static unsafe std.cu* qoi(std.cu* self, sbyte* _Ptr)
	{
		std.cu* result = Module1.qoj(self, _Ptr);
		return result;
	}

	/// <summary>
	/// Ignores node and key and stores 0 in the leading int.
	/// </summary>
	internal static unsafe YAML.fd* tve(YAML.fd* self, YAML.Node* node, std.cu* key)
	{
		*(int*)self = 0;
		return self;
	}

	internal static unsafe bool tvg(YAML.Node* self, std.cu* value)
	{
		bool result = tvk(self, value);
		return result;
	}

	internal static unsafe YAML.Node* tvh(YAML.Node* self, uint* key)
	{
		YAML.Node* result;
		switch (vof(self))
		{
		case YAML.CONTENT_TYPE.CT_SEQUENCE:
			result = tvm(self, key);
			return result;
		case YAML.CONTENT_TYPE.CT_MAP:
			result = tvl(self, key);
			return result;
		}
		result = null;
		return result;
	}

	internal static unsafe bool tvk(YAML.Node* node, std.cu* value)
	{
		bool result = tvb(node, value);
		return result;
	}

	internal static unsafe YAML.mu* tvo(YAML.mu* self, YAML.Node* node, uint* key)
	{
		*(int*)self = voj(node, (uint)(*(int*)key));
		return self;
	}

	internal static unsafe bool tvp(YAML.Node* self, uint* value)
	{
		bool result = tvr(self, value);
		return result;
	}

	internal static unsafe bool tvr(YAML.Node* node, uint* value)
	{
		bool result = tvs(node, value);
		return result;
	}

	internal static float sqrtf(float _X)
	{
		float result = (float)sqrt((double)_X);
		return result;
	}

	internal static float pow(float _X, int _Y)
	{
		float result = Module1.tvv(_X, _Y);
		return result;
	}

	internal static float sqrt(float _X)
	{
		float result = sqrtf(_X);
		return result;
	}

	/// <summary>
	/// Works like IntegerPower but for float. Each product is formed in double and rounded back to
	/// float at every step.
	/// </summary>
	internal static float tvv(float _X, int _Y)
	{
		uint exponent;
		if (_Y >= 0)
		{
			exponent = (uint)_Y;
		}
		else
		{
			exponent = (uint)(-_Y);
		}
		float value = 1f;
		for (;;)
		{
			if ((exponent & 1U) != 0U)
			{
				value = (float)((double)value * (double)_X);
			}
			if ((exponent >>= 1) == 0U)
			{
				break;
			}
			_X = (float)((double)_X * (double)_X);
		}
		float result;
		if (_Y < 0)
		{
			result = (float)(1.0 / (double)value);
		}
		else
		{
			result = (float)((double)value);
		}
		return result;
	}

	internal static unsafe std.dh* ofd(std.dh* self)
	{
		return self;
	}

	/// <summary>
	/// The collection type is not used. Only uoc on the field at offset 20 runs.
	/// </summary>
	internal static unsafe void ujf(YAML.ParserState* self, YAML.ParserState.COLLECTION_TYPE type)
	{
		uoc((std.hx*)((byte*)self + 20));
	}

	internal static unsafe bool une(YAML.Map* self)
	{
		return true;
	}

	internal static unsafe int unf(YAML.Map* self, YAML.Scalar* node)
	{
		return 1;
	}

	internal static unsafe int unf(YAML.Map* self, YAML.Sequence* node)
	{
		return 1;
	}

	internal static unsafe YAML.Emitter* oyq(YAML.Emitter* emitter, YAML.EMITTER_MANIP value)
	{
		YAML.Emitter* result = pdf(emitter, value);
		return result;
	}

	internal static unsafe void unk(std.na* self)
	{
		uof((std.nc*)self);
	}

	/// <summary>
	/// Runs vnw on the node, and deletes it when bit 1 of flags is set. The pointer is returned
	/// either way.
	/// </summary>
	internal static unsafe void* unn(YAML.Node* self, uint flags)
	{
		vnw(self);
		if ((flags & 1U) != 0U)
		{
			delete((void*)self);
		}
		void* result = self;
		return result;
	}

	internal static unsafe uint unr(YAML.Map* self)
	{
		uint result = uoi((std.nc*)((byte*)self + 4));
		return result;
	}

	internal static unsafe void uns(YAML.Map* self, YAML.Scanner* pScanner, YAML.ParserState* state)
	{
		// unm runs first. The handler is then chosen by the int at offset 4 of the scanner's xnf
		// result, minus 4, so values 4, 9, 14 and 15 select unt, unw, unx and uny. Other values do
		// nothing.
		Module1.unm(self);
		switch (*(int*)((byte*)xnf(pScanner) + 4) - 4)
		{
		case 0:
			Module1.unt(self, pScanner, state);
			break;
		case 5:
			Module1.unw(self, pScanner, state);
			break;
		case 10:
			Module1.unx(self, pScanner, state);
			break;
		case 11:
			Module1.uny(self, pScanner, state);
			break;
		}
	}

	internal static unsafe void uob(std.hx* self, YAML.ParserState.COLLECTION_TYPE* _Val)
	{
		uow((std.hy*)self, _Val);
	}

	internal static unsafe void uoc(std.hx* self)
	{
		uox((std.hy*)self);
	}

	internal static unsafe std.nd* uog(std.nc* self, std.nd* iter)
	{
		// Creates an iterator at the node linked from the head's offset 0. The uoh overloads below
		// create one at the head node itself.
		ups(iter, *upb(self), (std.mp*)self);
		std.nd* result = iter;
		return result;
	}

	internal static unsafe std.hw* uog(std.nc* self, std.hw* iter)
	{
		tnw(iter, *upb(self), (std.mp*)self);
		std.hw* result = iter;
		return result;
	}

	internal static unsafe std.nd* uoh(std.nc* self, std.nd* iter)
	{
		ups(iter, *(std.mq**)self, (std.mp*)self);
		std.nd* result = iter;
		return result;
	}

	internal static unsafe std.hw* uoh(std.nc* self, std.hw* iter)
	{
		tnw(iter, *(std.mq**)self, (std.mp*)self);
		std.hw* result = iter;
		return result;
	}

	internal static unsafe uint uoi(std.nc* self)
	{
		uint result = (uint)(*(int*)((byte*)self + 4));
		return result;
	}

	/// <summary>
	/// Passes the node linked from the head's offset 4 to upa. The head's three links are then
	/// pointed back at the head, and the count at offset 4 is set to 0.
	/// </summary>
	internal static unsafe void uoj(std.nc* self)
	{
		upa(self, *upd(self));
		*upd(self) = *(std.mq**)self;
		*upb(self) = *(std.mq**)self;
		*upc(self) = *(std.mq**)self;
		*(int*)((byte*)self + 4) = 0;
	}

	internal static unsafe void uom(std.ne* self)
	{
		upm(self);
	}

	internal static unsafe uint uon(std.ne* self)
	{
		// The element count is the byte distance between the pointers at offsets 4 and 0, divided
		// by 24. For example, 72 bytes give 3.
		uint result = (uint)((*(int*)((byte*)self + 4) - *(int*)self) / 24);
		return result;
	}

	internal static unsafe bool uoo(std.hw* self, std.hw* _Right)
	{
		bool result = tnz(self, _Right) ? false : true;
		return result;
	}

	internal static unsafe std.nb* uop(std.nb* self, YAML.Node* _Ptr)
	{
		*(YAML.Node**)self = _Ptr;
		std.nb* result = self;
		return result;
	}

	/// <summary>
	/// Takes the pointer out of _Right through uot, which leaves _Right null, so only one holder
	/// refers to the node.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe std.nb* uop(std.nb* self, std.nb* _Right)
	{
		*(YAML.Node**)self = uot(_Right);
		std.nb* result = self;
		return result;
	}

	internal static unsafe void uoq(std.nb* self)
	{
		// Only a non-null node is released, through unn with flag 1, which deletes it.
		if (*(int*)self != 0)
		{
			YAML.Node* pnode = *(YAML.Node**)self;
			unn(pnode, 1U);
		}
	}

	internal static unsafe YAML.Node* uor(std.nb* self)
	{
		YAML.Node* result = uos(self);
		return result;
	}

	internal static unsafe YAML.Node* uos(std.nb* self)
	{
		YAML.Node* result = *(YAML.Node**)self;
		return result;
	}

	/// <summary>
	/// Hands the node pointer to the caller and clears the field, so the destroy in uoq no longer
	/// reaches that node.
	/// </summary>
	internal static unsafe YAML.Node* uot(std.nb* self)
	{
		YAML.Node* result = *(YAML.Node**)self;
		*(int*)self = 0;
		return result;
	}

	internal static unsafe void uou(std.ng* self)
	{
		uov((std.nh*)self);
	}

	internal static unsafe void uov(std.nh* self)
	{
		upi((std.nj*)self);
	}

	internal static unsafe std.nc* uoy(std.nc* self, YAML.ltnode* _Parg, std.ni* _Al)
	{
		uqb((std.ng*)self, _Parg, _Al);
		return self;
	}

	internal static unsafe std.nd* uoz(std.nc* self, std.nd* iter, YAML.Node** _Keyval)
	{
		ups(iter, upz(self, _Keyval), (std.mp*)self);
		std.nd* result = iter;
		return result;
	}

	internal static unsafe std.mq** upb(std.nc* self)
	{
		std.mq** result = tok(*(std.mq**)self);
		return result;
	}

	internal static unsafe std.mq** upc(std.nc* self)
	{
		std.mq** result = toh(*(std.mq**)self);
		return result;
	}

	internal static unsafe std.mq** upd(std.nc* self)
	{
		std.mq** result = tog(*(std.mq**)self);
		return result;
	}

	internal static unsafe YAML.Node** upf(std.nc* self, std.mq* _Pnode)
	{
		YAML.Node** result = uqa(self, toi(_Pnode));
		return result;
	}

	internal static unsafe std.ni* uph(std.ni* self)
	{
		return self;
	}

	internal static unsafe void upi(std.nj* self)
	{
		uqc(self, *(int*)self);
	}

	internal static unsafe std.mx* upj(std.ne* self, std.mx* iter)
	{
		uqo(iter, *(int*)self, (std._Container_base0*)((void*)self));
		std.mx* result = iter;
		return result;
	}

	internal static unsafe std.mx* upk(std.ne* self, std.mx* iter)
	{
		uqo(iter, *(int*)((byte*)self + 4), (std._Container_base0*)((void*)self));
		std.mx* result = iter;
		return result;
	}

	internal static unsafe std.nk* upn(std.nk* self)
	{
		return self;
	}

	internal static unsafe std.nl* upo(std.nl* self, std.nk* alloc)
	{
		uqm((std.ns*)((void*)self));
		return self;
	}

	internal static unsafe std.nm* upp(std.nl* self, std.nm* alloc)
	{
		uqi(alloc);
		std.nm* result = alloc;
		return result;
	}

	internal static unsafe std.hw* tnw(std.hw* self, std.mq* _Pnode, std.mp* _Plist)
	{
		toc((std.mn*)self, _Pnode, _Plist);
		return self;
	}

	internal static unsafe std.mq* upr(std.mn* self)
	{
		std.mq* result = *(std.mq**)self;
		return result;
	}

	internal static unsafe std.nd* ups(std.nd* self, std.mq* _Pnode, std.mp* _Plist)
	{
		tnw((std.hw*)self, _Pnode, _Plist);
		return self;
	}

	internal static unsafe std.mm* upt(std.nd* self)
	{
		std.mm* result = uqp(uqn(self));
		return result;
	}

	internal static unsafe std.ib* upv(std.ia* self, std.ib* alloc)
	{
		uqt(alloc);
		std.ib* result = alloc;
		return result;
	}

	internal static unsafe YAML.ParserState.COLLECTION_TYPE* upw(std.ib* self, uint _Count)
	{
		YAML.ParserState.COLLECTION_TYPE* result = uqs((std.ih*)((void*)self), _Count);
		return result;
	}

	internal static unsafe uint upx(std.ig* self, uint _Off)
	{
		// Divides the offset by 4, then masks it with one less than the value at offset 8. The
		// mask acts as a modulo only when that value is a power of two. For example, with 8 and an
		// offset of 36, the result is 9 & 7 = 1.
		uint result = _Off / 4U & (uint)((*(int*)((byte*)self + 8)) - 1);
		return result;
	}

	internal static unsafe YAML.Node** uqa(std.nc* self, std.mm* _Val)
	{
		YAML.Node** result = usl(_Val);
		return result;
	}

	internal static unsafe std.ng* uqb(std.ng* self, YAML.ltnode* unused, std.ni* _Al)
	{
		uqw((std.nh*)self, _Al);
		return self;
	}

	internal static unsafe std.nq* uqd(std.nj* self, std.nq* alloc)
	{
		uqx(alloc);
		std.nq* result = alloc;
		return result;
	}

	/// <summary>
	/// Forwards the pointer and count unchanged to uqy.
	/// </summary>
	internal static unsafe void uqe(std.nq* self, std.mq* _Ptr, uint _Count)
	{
		uqy((std.nu*)((void*)self), _Ptr, _Count);
	}

	internal static unsafe std.nm* uqi(std.nm* self)
	{
		upn((std.nk*)self);
		return self;
	}

	internal static unsafe std.nm* uqi(std.nm* self, std.nk* _Right)
	{
		upn((std.nk*)self, _Right);
		return self;
	}

	/// <summary>
	/// Gets _Count elements through urb. uqk passes a pointer and count back through ura.
	/// </summary>
	internal static unsafe std.cu* uqj(std.nm* self, uint _Count)
	{
		std.cu* result = urb((std.nk*)self, _Count);
		return result;
	}

	internal static unsafe void uqk(std.nm* self, std.cu* _Ptr, uint _Count)
	{
		ura((std.nk*)self, _Ptr, _Count);
	}
}
