internal partial class Module1 {

    /// <summary>
    /// Allocates room for _Count SimpleKey records through zvm; self is not used.
    /// </summary>
    internal static unsafe YAML.Scanner.SimpleKey* zuu(std.rf* self, uint _Count) {
        YAML.Scanner.SimpleKey* result = zvm(_Count, null);
        return result;
    }

    /// <summary>
    /// Allocates _Count SimpleKey pointer slots by forwarding to zuz, which hands the request to
    /// zvn.
    /// </summary>
    internal static unsafe YAML.Scanner.SimpleKey** zuv(std.rk* self, uint _Count) {
        YAML.Scanner.SimpleKey** result = zuz((std.rx*)self, _Count);
        return result;
    }

    /// <summary>
    /// Runs zur on the same object viewed as std.sv, then returns self so the call can be chained.
    /// </summary>
    internal static unsafe std.su* zuq(std.su* self, uint _Off, std._Container_base12* _Pdeque) {
        zur((std.sv*)self, _Off, _Pdeque);
        return self;
    }

    /// <summary>
    /// Moves the iterator back by _Off by adding the negated offset through zva. For example, _Off
    /// = 3 lowers the int at offset 8 by 3.
    /// </summary>
    internal static unsafe std.su* zuw(std.su* self, int _Off) {
        std.su* result = zva(self, -_Off);
        return result;
    }

    /// <summary>
    /// Same backward step as zuw, but for std.sv iterators, using zvb.
    /// </summary>
    internal static unsafe std.sv* zux(std.sv* self, int _Off) {
        std.sv* result = zvb(self, -_Off);
        return result;
    }

    /// <summary>
    /// Reports the largest element count the allocator accepts, through zvd and zve.
    /// </summary>
    internal static unsafe uint zuy(std.rg* self) {
        uint result = zvd((std.rf*)self);
        return result;
    }

    /// <summary>
    /// Pointer-slot allocation; the work is done by zvn.
    /// </summary>
    internal static unsafe YAML.Scanner.SimpleKey** zuz(std.rx* self, uint _Count) {
        YAML.Scanner.SimpleKey** result = zvn(_Count, null);
        return result;
    }

    /// <summary>
    /// Adds _Off to the int at offset 8 and returns self. The offset may be negative, which is how
    /// zuw steps backward.
    /// </summary>
    internal static unsafe std.su* zva(std.su* self, int _Off) {
        *((int*)((byte*)self + 8)) = (*((int*)((byte*)self + 8)) + _Off);
        std.su* result = self;
        return result;
    }

    internal static unsafe std.sv* zvb(std.sv* self, int _Off) {
        *((int*)((byte*)self + 8)) = (*((int*)((byte*)self + 8)) + _Off);
        std.sv* result = self;
        return result;
    }

    /// <summary>
    /// Attaches this iterator to the container _Pdeque through nyy, using the shared iterator and
    /// container base types.
    /// </summary>
    internal static unsafe void zvc(std.sv* self, std.qu* _Pdeque) {
        nyy((std._Iterator_base12*)self, (std._Container_base12*)_Pdeque);
    }

    internal static unsafe uint zvd(std.rf* _Al) {
        uint result = zve(_Al);
        return result;
    }

    internal static unsafe uint zve(std.rf* self) {
        // This limit matches the overflow guard in zvm: 153391689 * 28 still fits in a uint, so
        // any count accepted there cannot make the byte size wrap.
        uint maxSize = 153391689u;
        return maxSize;
    }

    /// <summary>
    /// Forwards to zvu, passing value through zvt unchanged.
    /// </summary>
    internal static unsafe void zvi(std.rg* self, YAML.Scanner.SimpleKey* _Ptr, YAML.Scanner.SimpleKey* value) {
        zvu((std.rf*)self, _Ptr, zvt(value));
    }

    internal static unsafe void zvk(YAML.Scanner.SimpleKey** _First, uint _Count, std.rk* _Al) {
        // The tag from zvz is an empty default value; the call and zvy's null pointer are passed
        // to zwa.
        std._Scalar_ptr_iterator_tag tag = zvz(_First, _First);
        zwa(_First, _Count, _Al, zvy(_First), tag);
    }

    /// <summary>
    /// Computes the pointer-iterator tag and calls the four-argument overload, whose body is empty.
    /// </summary>
    internal static unsafe void zvl(YAML.Scanner.SimpleKey** _First, YAML.Scanner.SimpleKey** _Last, std.rk* _Al) {
        std._Scalar_ptr_iterator_tag tag = zvz(_First, _Last);
        zvl(_First, _Last, _Al, tag);
    }

    internal static unsafe YAML.Scanner.SimpleKey* zvm(uint _Count, YAML.Scanner.SimpleKey* hint) {
        void* memory = null;
        if (_Count != 0u) {
            if (153391689u >= _Count) {
                memory = @new(_Count * 28u);
            }

            if (memory == null) {
                aamf();
            }
        }

        YAML.Scanner.SimpleKey* result = (YAML.Scanner.SimpleKey*)memory;
        return result;
    }

    /// <summary>
    /// Same pattern as zvm for 4-byte pointer slots. 1073741823 is the largest count whose product
    /// with 4 still fits in a uint.
    /// </summary>
    internal static unsafe YAML.Scanner.SimpleKey** zvn(uint _Count, YAML.Scanner.SimpleKey** hint) {
        void* memory = null;
        if (_Count != 0u) {
            if (1073741823u >= _Count) {
                memory = @new(_Count * 4u);
            }

            if (memory == null) {
                aamf();
            }
        }

        YAML.Scanner.SimpleKey** result = (YAML.Scanner.SimpleKey**)memory;
        return result;
    }

    internal static unsafe YAML.Scanner.SimpleKey* zvt(YAML.Scanner.SimpleKey* _Arg) {
        YAML.Scanner.SimpleKey* result = _Arg;
        return result;
    }

    internal static unsafe void zvu(std.rf* _Al, YAML.Scanner.SimpleKey* _Ptr, YAML.Scanner.SimpleKey* value) {
        zwb(_Al, _Ptr, zvt(value));
    }

    /// <summary>
    /// Identity helper that returns _Src unchanged.
    /// </summary>
    internal static unsafe YAML.Scanner.SimpleKey** zvv(YAML.Scanner.SimpleKey** _Src) {
        YAML.Scanner.SimpleKey** result = _Src;
        return result;
    }

    /// <summary>
    /// Copies the range [_First, _Last) to _Dest through zwc and returns the end of the copied
    /// block.
    /// </summary>
    internal static unsafe YAML.Scanner.SimpleKey** zvw(YAML.Scanner.SimpleKey** _First, YAML.Scanner.SimpleKey** _Last, YAML.Scanner.SimpleKey** _Dest, std.rk* _Al) {
        YAML.Scanner.SimpleKey** result;
        std._Scalar_ptr_iterator_tag tag = zvz(_First, _Dest);
        result = zwc(_First, _Last, _Dest, _Al, tag);
        return result;
    }

    /// <summary>
    /// Stores _Src as a 32-bit value in the slot at _Dest. This relies on pointers being 4 bytes,
    /// as the rest of this code assumes.
    /// </summary>
    internal static unsafe YAML.Scanner.SimpleKey*** zvx(YAML.Scanner.SimpleKey*** _Dest, YAML.Scanner.SimpleKey** _Src) {
        *(int*)_Dest = (int)_Src;
        YAML.Scanner.SimpleKey*** result = _Dest;
        return result;
    }

    /// <summary>
    /// Always returns null, whatever first is.
    /// </summary>
    internal static unsafe YAML.Scanner.SimpleKey** zvy(YAML.Scanner.SimpleKey** first) {
        YAML.Scanner.SimpleKey** result = null;
        return result;
    }

    /// <summary>
    /// Returns a default tag; neither argument is read.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag zvz(YAML.Scanner.SimpleKey** first, YAML.Scanner.SimpleKey** last) {
        std._Scalar_ptr_iterator_tag tag = default(std._Scalar_ptr_iterator_tag);
        return tag;
    }

    internal static unsafe void zvl(YAML.Scanner.SimpleKey** _First, YAML.Scanner.SimpleKey** _Last, std.rk* _Al, std._Scalar_ptr_iterator_tag tag) {
    }

    /// <summary>
    /// The element count is the byte distance divided by 4. memmove returns _Dest, so the result is
    /// one past the last slot written. For example, 3 pointers copy 12 bytes and the result is
    /// _Dest + 3. memmove also allows the two ranges to overlap.
    /// </summary>
    internal static unsafe YAML.Scanner.SimpleKey** zwc(YAML.Scanner.SimpleKey** _First, YAML.Scanner.SimpleKey** _Last, YAML.Scanner.SimpleKey** _Dest, std.rk* allocator, std._Scalar_ptr_iterator_tag tag) {
        uint count = ((uint)(((int)_Last - (int)_First) >> 2));
        YAML.Scanner.SimpleKey** result = (YAML.Scanner.SimpleKey**)(((byte*)memmove(_Dest, _First, (count * 4u))) + ((int)(count * 4u)));
        return result;
    }

    /// <summary>
    /// Writes the pointer in *_Val into _Count consecutive slots and returns the slot after the
    /// last one. A zero count writes nothing and returns _Dest.
    /// </summary>
    internal static unsafe YAML.Scanner.SimpleKey** zwd(YAML.Scanner.SimpleKey** _Dest, uint _Count, YAML.Scanner.SimpleKey** _Val) {
        while (0u < _Count) {
            *(int*)_Dest = *(int*)_Val;
            _Count = (_Count - 1u);
            _Dest = (YAML.Scanner.SimpleKey**)(((byte*)_Dest) + 4);
        }

        YAML.Scanner.SimpleKey** result = _Dest;
        return result;
    }

    /// <summary>
    /// Sorts one input value into a class used to detect an encoding mark at the start of a stream.
    /// 0xEF, 0xBB and 0xBF make up the UTF-8 byte order mark, and 0xFE and 0xFF the UTF-16 marks. A
    /// value equal to qjz() is checked first and always maps to Other. Other values from 1 to 254
    /// map to Ascii, and values below 0 or above 255 map to Other.
    /// </summary>
    internal static YAML.UtfIntroCharType zwq(int ch) {
        YAML.UtfIntroCharType type;
        if ((qjz() == ch)) {
            type = YAML.UtfIntroCharType.Other;
        }
        else {
            switch (ch) {
                case 0:
                    type = YAML.UtfIntroCharType.Zero;
                    break;

                case 187:
                    type = YAML.UtfIntroCharType.BB;
                    break;

                case 191:
                    type = YAML.UtfIntroCharType.BF;
                    break;

                case 239:
                    type = YAML.UtfIntroCharType.EF;
                    break;

                case 254:
                    type = YAML.UtfIntroCharType.FE;
                    break;

                case 255:
                    type = YAML.UtfIntroCharType.FF;
                    break;

                default:
                    if (((0 < ch)
                                && (ch < 255))) {
                        type = YAML.UtfIntroCharType.Ascii;
                    }
                    else {
                        type = YAML.UtfIntroCharType.Other;
                    }
                    break;
            }
        }

        return type;
    }

    /// <summary>
    /// Builds one UTF-8 byte. header sets the top lead_bits bits, mask keeps the bits below the
    /// zero bit that follows them, and (ch &gt;&gt; rshift) supplies the payload. For example, with
    /// ch = 0xE9, lead_bits = 2 and rshift = 6: header 0xC0, mask 0x1F, payload 3, result 0xC3.
    /// With lead_bits = 1, header 0x80 and mask 0x3F produce a continuation byte.
    /// </summary>
    internal static sbyte zwr(uint ch, byte lead_bits, byte rshift) {
        sbyte result;
        byte mask;
        byte header = ((byte)((((1u << lead_bits) - 1u) << (8 - lead_bits))));
        mask = ((byte)((255 >> (lead_bits + 1))));
        result = ((sbyte)((header | (mask & (int)(ch >> rshift)))));
        return result;
    }

    /// <summary>
    /// Peeks at the next character without consuming it. If the queue at offset 32 is empty, the
    /// value comes from xhu(); otherwise it is the queue's first element.
    /// </summary>
    internal static unsafe sbyte zwv(YAML.Stream* self) {
        sbyte ch;
        if (zxj((std.ky*)(((byte*)self) + 32))) {
            ch = xhu();
        }
        else {
            ch = *xnz((std.ky*)(((byte*)self) + 32), 0u);
        }

        return ch;
    }

    /// <summary>
    /// Consumes one character. The column at offset 12 advances first; on a newline (10) it resets
    /// to 0 and the line at offset 8 increases. Reading before zwz is required, because zwz removes
    /// the front of the queue.
    /// </summary>
    internal static unsafe sbyte zwx(YAML.Stream* self) {
        sbyte ch = zwv(self);
        zwz(self);
        *((int*)((byte*)self + 12)) = (*((int*)((byte*)self + 12)) + 1);
        if ((ch == 10)) {
            *((int*)((byte*)self + 12)) = 0;
            *((int*)((byte*)self + 8)) = (*((int*)((byte*)self + 8)) + 1);
        }

        sbyte result = ch;
        return result;
    }

    /// <summary>
    /// Consumes n characters one at a time so line and column stay correct. A value of n at or
    /// below 0 does nothing.
    /// </summary>
    internal static unsafe void zwy(YAML.Stream* self, int n) {
        for (int index = 0; (index < n); index = (index + 1)) {
            zwx(self);
        }
    }

    /// <summary>
    /// The position counter at offset 4 is bumped only when a character was really removed.
    /// xhy(self, 0) is called in every case.
    /// </summary>
    internal static unsafe void zwz(YAML.Stream* self) {
        if ((zxj((std.ky*)(((byte*)self) + 32)) == false)) {
            zxk((std.ky*)(((byte*)self) + 32));
            *((int*)((byte*)self + 4)) = (*((int*)((byte*)self + 4)) + 1);
        }

        xhy(self, 0u);
    }

    internal static unsafe sbyte* zxd(byte* pBuffer) {
        sbyte* result = (sbyte*)pBuffer;
        return result;
    }

    /// <summary>
    /// The container counts as empty exactly when its size field at offset 16 is zero.
    /// </summary>
    internal static unsafe bool zxj(std.ky* self) {
        int empty;
        if ((*((int*)((byte*)self + 16)) == 0)) {
            empty = 1;
        }
        else {
            empty = 0;
        }

        bool result = (empty != 0);
        return result;
    }

    /// <summary>
    /// Calls ofx on other and returns other; self is not read.
    /// </summary>
    internal static unsafe std.el* zxp(std.sx* self, std.el* other) {
        ofx(other);
        std.el* result = other;
        return result;
    }

    internal static unsafe void zxq(std.lx* self) {
        aams((std._Container_base12*)self);
    }

    /// <summary>
    /// Allocates pointer slots through zya and then zym.
    /// </summary>
    internal static unsafe sbyte** zxw(std.sy* self, uint _Count) {
        sbyte** result = zya((std.sz*)self, _Count);
        return result;
    }

    internal static unsafe void zxx(std.sy* self, sbyte** _Ptr, uint _Count) {
        zxz((std.sz*)self, _Ptr, _Count);
    }

    /// <summary>
    /// Frees the block with delete; the count is not needed.
    /// </summary>
    internal static unsafe void zxz(std.sz* self, sbyte** _Ptr, uint count) {
        delete(_Ptr);
    }

    internal static unsafe sbyte** zya(std.sz* self, uint _Count) {
        sbyte** result = zym(_Count, null);
        return result;
    }

    /// <summary>
    /// Identity helper that passes _Arg through unchanged.
    /// </summary>
    internal static unsafe sbyte* zye(sbyte* _Arg) {
        sbyte* result = _Arg;
        return result;
    }

    /// <summary>
    /// These allocator hooks only forward: construct to zze, destroy to zzf, and the
    /// value-construct path to zzd through zyu.
    /// </summary>
    internal static unsafe void zyf(std.el* self, sbyte* _Ptr, sbyte* value) {
        zys((std.ej*)self, _Ptr, zye(value));
    }

    internal static unsafe void zyg(std.el* self, sbyte* _Ptr) {
        zyt((std.ej*)self, _Ptr);
    }

    internal static unsafe void zyh(std.el* self, sbyte* _Ptr, sbyte* value) {
        zyv((std.ej*)self, _Ptr, zyu(value));
    }

    /// <summary>
    /// Converts from another allocator type. zyw copies nothing, so self is returned unchanged.
    /// </summary>
    internal static unsafe std.sy* zyi(std.sy* self, std.el* _Right) {
        zyw((std.sz*)self, (std.ej*)_Right);
        return self;
    }

    /// <summary>
    /// Mirrors zvk for sbyte* slots: the default tag and zza's null pointer are passed to zzc.
    /// </summary>
    internal static unsafe void zyk(sbyte** _First, uint _Count, std.sy* _Al) {
        std._Scalar_ptr_iterator_tag tag = zzb(_First, _First);
        zzc(_First, _Count, _Al, zza(_First), tag);
    }

    internal static unsafe void zyl(sbyte** _First, sbyte** _Last, std.sy* _Al) {
        std._Scalar_ptr_iterator_tag tag = zzb(_First, _Last);
        zyl(_First, _Last, _Al, tag);
    }

    /// <summary>
    /// Same as zvn: 4 bytes per pointer, 1073741823 as the overflow bound, null with no aamf call
    /// for zero, and aamf called when the allocation is skipped or fails.
    /// </summary>
    internal static unsafe sbyte** zym(uint _Count, sbyte** hint) {
        void* memory = null;
        if (_Count != 0u) {
            if (1073741823u >= _Count) {
                memory = @new(_Count * 4u);
            }

            if (memory == null) {
                aamf();
            }
        }

        sbyte** result = (sbyte**)memory;
        return result;
    }

    internal static unsafe void zys(std.ej* _Al, sbyte* _Ptr, sbyte* value) {
        zze(_Al, _Ptr, zye(value));
    }

    internal static unsafe void zyt(std.ej* _Al, sbyte* _Ptr) {
        zzf(_Al, _Ptr);
    }

    internal static unsafe sbyte* zyu(sbyte* _Arg) {
        sbyte* result = _Arg;
        return result;
    }

    internal static unsafe void zyv(std.ej* _Al, sbyte* _Ptr, sbyte* value) {
        zzd(_Al, _Ptr, zyu(value));
    }

    internal static unsafe std.sz* zyw(std.sz* self, std.ej* other) {
        return self;
    }

    internal static unsafe sbyte** zyx(sbyte** _Src) {
        sbyte** result = _Src;
        return result;
    }

    /// <summary>
    /// Copies a range of sbyte* slots through zzg and returns the end of the destination.
    /// </summary>
    internal static unsafe sbyte** zyy(sbyte** _First, sbyte** _Last, sbyte** _Dest, std.sy* _Al) {
        sbyte** result;
        std._Scalar_ptr_iterator_tag tag = zzb(_First, _Dest);
        result = zzg(_First, _Last, _Dest, _Al, tag);
        return result;
    }

    /// <summary>
    /// Stores _Src as a 32-bit value at _Dest, like zvx.
    /// </summary>
    internal static unsafe sbyte*** zyz(sbyte*** _Dest, sbyte** _Src) {
        *(int*)_Dest = (int)_Src;
        sbyte*** result = _Dest;
        return result;
    }

    internal static unsafe sbyte** zza(sbyte** first) {
        sbyte** result = null;
        return result;
    }

    internal static unsafe std._Scalar_ptr_iterator_tag zzb(sbyte** first, sbyte** last) {
        std._Scalar_ptr_iterator_tag tag = default(std._Scalar_ptr_iterator_tag);
        return tag;
    }

    internal static unsafe void zyl(sbyte** _First, sbyte** _Last, std.sy* _Al, std._Scalar_ptr_iterator_tag tag) {
    }

    internal static unsafe void zzd(std.ej* self, sbyte* _Ptr, sbyte* _Val) {
        sbyte* target = (sbyte*)@new(1u, _Ptr);

        if ((target != null)) {
            *(sbyte*)target = *(sbyte*)_Val;
        }
    }

    /// <summary>
    /// Destroying a single byte needs no work, so the body is empty.
    /// </summary>
    internal static unsafe void zzf(std.ej* self, sbyte* _Ptr) {
    }

    /// <summary>
    /// Same byte-count memmove as zwc: count * 4 bytes are moved and the result is one past the end
    /// of the destination.
    /// </summary>
    internal static unsafe sbyte** zzg(sbyte** _First, sbyte** _Last, sbyte** _Dest, std.sy* allocator, std._Scalar_ptr_iterator_tag tag) {
        uint count = ((uint)(((int)_Last - (int)_First) >> 2));
        sbyte** result = (sbyte**)(((byte*)memmove(_Dest, _First, (count * 4u))) + ((int)(count * 4u)));
        return result;
    }

    /// <summary>
    /// Same fill loop as zwd for sbyte* slots.
    /// </summary>
    internal static unsafe sbyte** zzh(sbyte** _Dest, uint _Count, sbyte** _Val) {
        while (0u < _Count) {
            *(int*)_Dest = *(int*)_Val;
            _Count = (_Count - 1u);
            _Dest = (sbyte**)(((byte*)_Dest) + 4);
        }

        sbyte** result = _Dest;
        return result;
    }

    /// <summary>
    /// Returns the status int at offset 24, which csv_init sets to 0. p must not be null.
    /// </summary>
    internal static unsafe int csv_error(csv_parser* p) {
        int status = *((int*)((byte*)p + 24));
        return status;
    }

    /// <summary>
    /// Returns the options byte at offset 28, or -1 when p is null.
    /// </summary>
    internal static unsafe int csv_get_opts(csv_parser* p) {
        int result;
        if ((p == null)) {
            result = -1;
        }
        else {
            result = *(byte*)((byte*)p + 28);
        }

        return result;
    }

    /// <summary>
    /// Replaces the options byte. Returns 0 on success and -1 when p is null.
    /// </summary>
    internal static unsafe int csv_set_opts(csv_parser* p, byte @options) {
        int result;
        if ((p == null)) {
            result = -1;
        }
        else {
            *(byte*)((byte*)p + 28) = @options;
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// Resets every parser field before use. The quote byte at offset 29 becomes '"' (34) and the
    /// delimiter at offset 30 becomes ',' (44); csv_set_quote and csv_set_delim can change them
    /// later. The block size at offset 40, the field csv_set_blk_size writes, starts at 128.
    /// Returns -1 only when p is null.
    /// </summary>
    internal static unsafe int csv_init(csv_parser* p, byte @options) {
        int result;
        if ((p == null)) {
            result = -1;
        }
        else {
            *((int*)((byte*)p + 12)) = 0;
            *((int*)p) = 0;
            *((int*)((byte*)p + 4)) = 0;
            *((int*)((byte*)p + 8)) = 0;
            *((int*)((byte*)p + 16)) = 0;
            *((int*)((byte*)p + 20)) = 0;
            *((int*)((byte*)p + 24)) = 0;
            *(byte*)((byte*)p + 28) = @options;
            *(sbyte*)((byte*)p + 29) = 34;
            *(sbyte*)((byte*)p + 30) = 44;
            *((int*)((byte*)p + 32)) = 0;
            *((int*)((byte*)p + 36)) = 0;
            *((int*)((byte*)p + 40)) = 128;
            *((int*)((byte*)p + 44)) = 0;
            *((int*)((byte*)p + 48)) = nwv;
            *((int*)((byte*)p + 52)) = nww;
            result = 0;
        }

        return result;
    }

    internal static unsafe void csv_set_delim(csv_parser* p, byte c) {
        if ((p != null)) {
            *(sbyte*)((byte*)p + 30) = ((sbyte)(c));
        }
    }

    internal static unsafe void csv_set_quote(csv_parser* p, byte c) {
        if ((p != null)) {
            *(sbyte*)((byte*)p + 29) = ((sbyte)(c));
        }
    }

    /// <summary>
    /// Unlike the setters, this getter and csv_get_quote read p without a null check, so the caller
    /// must pass a live parser.
    /// </summary>
    internal static unsafe byte csv_get_delim(csv_parser* p) {
        byte delim = *(byte*)((byte*)p + 30);
        return delim;
    }

    internal static unsafe byte csv_get_quote(csv_parser* p) {
        byte quote = *(byte*)((byte*)p + 29);
        return quote;
    }

    internal static unsafe void csv_set_blk_size(csv_parser* p, uint size) {
        if ((p != null)) {
            *((int*)((byte*)p + 40)) = ((int)(size));
        }
    }

    /// <summary>
    /// Reads the int at offset 20, which csv_init sets to 0. A null parser yields 0.
    /// </summary>
    internal static unsafe uint csv_get_buffer_size(csv_parser* p) {
        uint size;
        if ((p != null)) {
            size = ((uint)(*((int*)((byte*)p + 20))));
        }
        else {
            size = 0u;
        }

        return size;
    }

    /// <summary>
    /// Writes src as a field wrapped in double quotes, with every embedded quote doubled. It
    /// returns the number of bytes the full result needs, even when dest is too small or null, so a
    /// caller can size a buffer first. Bytes are stored only while written &lt; dest_size, and
    /// written stops growing at uint.MaxValue instead of wrapping. For example, a"b (3 bytes) needs
    /// 6 bytes: "a""b". A null src returns 0.
    /// </summary>
    internal static unsafe uint csv_write(void* dest, uint dest_size, void* src, uint src_size) {
        uint written;
        byte* target = (byte*)dest;
        byte* source = (byte*)src;
        written = 0u;
        uint result;
        if ((src == null)) {
            result = 0u;
        }
        else {
            if ((target == null)) {
                dest_size = 0u;
            }

            // The opening quote is stored only if there is room, but it is always counted.
            if ((0u < dest_size)) {
                *(sbyte*)target = 34;
                target = (byte*)(((byte*)target) + 1);
            }

            written = (written + 1u);

            while ((0u != src_size)) {
                // Emits the extra quote first so that, together with the copy below, the source
                // quote appears doubled.
                if ((*(sbyte*)source == 34)) {
                    if ((written < dest_size)) {
                        *(sbyte*)target = 34;
                        target = (byte*)(((byte*)target) + 1);
                    }

                    if ((written < 4294967295u)) {
                        written = (written + 1u);
                    }
                }

                if ((written < dest_size)) {
                    *(byte*)target = *(byte*)source;
                    target = (byte*)(((byte*)target) + 1);
                }

                if ((written < 4294967295u)) {
                    written = (written + 1u);
                }

                src_size = (src_size - 1u);
                source = (byte*)(((byte*)source) + 1);
            }

            // The closing quote is not followed by a terminator, so the output is not
            // null-terminated.
            if ((written < dest_size)) {
                *(sbyte*)target = 34;
            }

            if ((written < 4294967295u)) {
                written = (written + 1u);
            }

            result = written;
        }

        return result;
    }

    /// <summary>
    /// Streams the same quoted form as csv_write straight to fp. A null fp or src returns 0, the
    /// same value as success. Any fputc result of -1 stops the write at once and returns -1, so a
    /// partial field may remain in the stream.
    /// </summary>
    internal static unsafe int csv_fwrite(_iobuf* fp, void* src, uint src_size) {
        byte* source = (byte*)src;
        if (((fp == null) || (src == null))) {
            return 0;
        }

        if ((fputc(34, fp) == -1)) {
            return -1;
        }

        while ((0u != src_size)) {
            if (((*source == 34) && (fputc(34, fp) == -1))) {
                return -1;
            }

            if ((fputc(*source, fp) == -1)) {
                return -1;
            }

            src_size = (src_size - 1u);
            source = (byte*)(((byte*)source) + 1);
        }

        if ((fputc(34, fp) == -1)) {
            return -1;
        }

        return 0;
    }

    /// <summary>
    /// Works like csv_write but uses the given quote byte instead of '"'. It doubles every
    /// occurrence of that byte and returns the same byte count.
    /// </summary>
    internal static unsafe uint csv_write2(void* dest, uint dest_size, void* src, uint src_size, byte quote) {
        uint written;
        byte* target = (byte*)dest;
        byte* source = (byte*)src;
        written = 0u;
        uint result;
        if ((src == null)) {
            result = 0u;
        }
        else {
            if ((dest == null)) {
                dest_size = 0u;
            }

            if ((0u < dest_size)) {
                *(byte*)target = quote;
                target = (byte*)(((byte*)target) + 1);
            }

            written = (written + 1u);

            while ((0u != src_size)) {
                if ((*(byte*)source == quote)) {
                    if ((written < dest_size)) {
                        *(byte*)target = quote;
                        target = (byte*)(((byte*)target) + 1);
                    }

                    if ((written < 4294967295u)) {
                        written = (written + 1u);
                    }
                }

                if ((written < dest_size)) {
                    *(byte*)target = *(byte*)source;
                    target = (byte*)(((byte*)target) + 1);
                }

                if ((written < 4294967295u)) {
                    written = (written + 1u);
                }

                src_size = (src_size - 1u);
                source = (byte*)(((byte*)source) + 1);
            }

            if ((written < dest_size)) {
                *(byte*)target = quote;
            }

            if ((written < 4294967295u)) {
                written = (written + 1u);
            }

            result = written;
        }

        return result;
    }

    /// <summary>
    /// Works like csv_fwrite with a caller-chosen quote byte.
    /// </summary>
    internal static unsafe int csv_fwrite2(_iobuf* fp, void* src, uint src_size, byte quote) {
        byte* source = (byte*)src;
        if (((fp == null) || (src == null))) {
            return 0;
        }

        if ((fputc(quote, fp) == -1)) {
            return -1;
        }

        while ((0u != src_size)) {
            if (((*source == quote) && (fputc(quote, fp) == -1))) {
                return -1;
            }

            if ((fputc(*source, fp) == -1)) {
                return -1;
            }

            src_size = (src_size - 1u);
            source = (byte*)(((byte*)source) + 1);
        }

        if ((fputc(quote, fp) == -1)) {
            return -1;
        }

        return 0;
    }

    /// <summary>
    /// These four tests read __native_dllmain_reason. 4294967295 acts as the unset value: aajl is
    /// false for it, while aajo is true for it and for any value other than 0 or 1.
    /// </summary>
    internal static bool aajl() {
        return (__native_dllmain_reason != 4294967295u);
    }

    internal static bool aajm() {
        return (__native_dllmain_reason == 1u);
    }

    internal static bool aajn() {
        return (__native_dllmain_reason == 0u);
    }

    internal static bool aajo() {
        if ((__native_dllmain_reason == 4294967295u)) {
            return true;
        }

        return ((__native_dllmain_reason != 1u) && (__native_dllmain_reason != 0u));
    }

    /// <summary>
    /// Wraps the first failure and the failure raised during its cleanup in a single exception.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException) {
        throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException(CrtImplementationDetails.ModuleLoadException.Nested, innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage) {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(string errorMessage, System.Exception innerException) {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Adds handler to the module uninitializer; aakn uses this to register aaks.
    /// </summary>
    internal static void RegisterModuleUninitializer(System.EventHandler handler) {
        CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Guid aajs(_GUID* guid) {
        // Rebuilds a System.Guid from the native layout: a 32-bit value, two 16-bit values, then
        // eight separate bytes at offsets 8 to 15.
        System.Guid result = new System.Guid(((uint)(*(int*)guid)), *(ushort*)((byte*)guid + 4), *(ushort*)((byte*)guid + 6), *(byte*)((byte*)guid + 8), *(byte*)((byte*)guid + 9), *(byte*)((byte*)guid + 10), *(byte*)((byte*)guid + 11), *(byte*)((byte*)guid + 12), *(byte*)((byte*)guid + 13), *(byte*)((byte*)guid + 14), *(byte*)((byte*)guid + 15));
        return result;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe int aajv(void* cookie) {
        // Keeps a boxed int alive and returns 0; cookie is not read.
        System.GC.KeepAlive(((object)(int.MaxValue)));
        return 0;
    }

    [System.Security.SecuritySafeCritical]
    internal static bool aajy() {
        // True when aajw() holds and nxq is clear, or when aajx() holds, nxs is clear and the
        // native startup state is still its default.
        if ((aajw() && !nxq)) {
            return true;
        }

        if ((aajx() && !nxs && (__native_startup_state == default(__enative_startup_state)))) {
            return true;
        }

        return false;
    }

    internal static bool aajz() {
        return nxr;
    }

    /// <summary>
    /// These reset helpers each set one static flag or progress state back to zero or its default.
    /// </summary>
    internal static void aakb() {
        nxi = 0;
    }

    internal static void aakc() {
        nwy = 0;
    }

    internal static void aakd() {
        nxd = false;
    }

    internal static void aake() {
        nxl = default(CrtImplementationDetails.Progress.State);
    }

    internal static void aakf() {
        nxg = default(CrtImplementationDetails.Progress.State);
    }

    internal static void aakg() {
        nxo = default(CrtImplementationDetails.Progress.State);
    }

    internal static void aakh() {
        nxb = default(CrtImplementationDetails.Progress.State);
    }

    [System.Security.SecurityCritical]
    internal static unsafe void aakj(CrtImplementationDetails.LanguageSupport* self) {
        // Records the failure message before the step, so if aaka throws, aala can report which
        // stage failed.
        aakz(((to*)self), "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        aaka();
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void aakn(CrtImplementationDetails.LanguageSupport* self) {
        // Sets the message first, so a failure while registering aaks reports this stage.
        aakz(((to*)self), "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(new System.EventHandler(aaks));
    }

    [System.Security.SecurityCritical]
    internal static void aakp() {
        _app_exit_callback();
    }

    [System.Security.SecurityCritical]
    internal static unsafe int aakq(void* cookie) {
        // _exit_callback runs before the flags are cleared. _cexit and the startup-state reset
        // happen only when nyb is set, and nyb is cleared afterwards so a second call skips them.
        _exit_callback();
        nxq = false;
        if (nyb) {
            _cexit();
            __native_startup_state = default(__enative_startup_state);
            nyb = false;
        }

        nxs = false;
        return 0;
    }

    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static void aaks(object source, System.EventArgs arguments) {
        // Does nothing until nxi is nonzero. Interlocked.Exchange on nwy lets only the first
        // caller across all threads run the shutdown. That caller decrements nxt and runs the exit
        // callbacks, and calls aakr only when the count reached zero.
        if ((nxi != 0)) {
            if ((System.Threading.Interlocked.Exchange(ref nwy, 1) == 0)) {
                bool lastReference = (System.Threading.Interlocked.Decrement(ref nxt) == 0);
                aakp();
                if (lastReference) {
                    aakr();
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void aakt(CrtImplementationDetails.LanguageSupport* self, System.Exception innerException) {
        // Undoes one nxt count after a failed load. If the cleanup itself throws, ThrowNestedModuleLoadException throws an
        // exception that carries both the original and the nested exception.
        try {
            // The decrement result is captured before aakp runs, so aakr depends on whether this
            // call dropped the count to zero.
            bool lastReference = (System.Threading.Interlocked.Decrement(ref nxt) == 0);
            aakp();
            if (lastReference) {
                aakr();
            }
        }
        catch (System.Exception nestedException) {
            ThrowNestedModuleLoadException(innerException, nestedException);
        }
        catch {
            ThrowNestedModuleLoadException(innerException, null);
        }
    }

    [System.Security.SecurityCritical]
    internal static unsafe CrtImplementationDetails.LanguageSupport* aaku(CrtImplementationDetails.LanguageSupport* self) {
        aakx(((to*)self));
        return self;
    }

    [System.Security.SecurityCritical]
    internal static unsafe void aakv(CrtImplementationDetails.LanguageSupport* self) {
        aaky(((to*)self));
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void aakw(CrtImplementationDetails.LanguageSupport* self) {
        // counted tells the handlers whether nxt was really incremented, so aakt undoes the count
        // only when there is one to undo.
        bool counted = false;
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try {
            aakz(((to*)self), "The C++ module failed to load.\n");
            // Incrementing in a finally block of an empty try keeps the increment and setting
            // counted from being split by an asynchronous interruption.
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try {
            }
            finally {
                System.Threading.Interlocked.Increment(ref nxt);
                counted = true;
            }
            // aako runs the rest of the load while nxt already counts this module.
            aako(self);
        }
        catch (System.Exception exception) {
            if (counted) {
                aakt(self, exception);
            }
            // ThrowModuleLoadException always throws, so a failed load never returns normally from this method.
            ThrowModuleLoadException(aala(((to*)self)), exception);
        }
        catch {
            if (counted) {
                aakt(self, null);
            }
            ThrowModuleLoadException(aala(((to*)self)), (System.Exception)null);
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe to* aakx(to* self) {
        // Allocates a GCHandle with no target and stores it as a 32-bit value in the first field.
        // aakz and aala read that field, so this must run before them, and aaky must run last.
        System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(((object)(null)));
        *(int*)self = (int)handle.ToPointer();
        return self;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void aaky(to* self) {
        // Frees the handle and zeroes the field so the stale handle is not kept.
        System.IntPtr pointer = new System.IntPtr(*(int*)self);
        System.Runtime.InteropServices.GCHandle handle = ((System.Runtime.InteropServices.GCHandle)(pointer));
        handle.Free();
        *(int*)self = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe to* aakz(to* self, string t) {
        // Makes the handle point at t; this is the message aala returns later.
        System.IntPtr pointer = new System.IntPtr(*(int*)self);
        System.Runtime.InteropServices.GCHandle handle = ((System.Runtime.InteropServices.GCHandle)(pointer));
        handle.Target = ((object)(t));
        return self;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe string aala(to* self) {
        // Returns the string most recently set by aakz, or null if none has been set since aakx.
        System.IntPtr pointer = new System.IntPtr(*(int*)self);
        System.Runtime.InteropServices.GCHandle handle = ((System.Runtime.InteropServices.GCHandle)(pointer));
        return ((string)(handle.Target));
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe System.ValueType aalc() {
        // Returns the GCHandle stored in nyi, boxed, or null when nyi is null.
        if ((nyi != null)) {
            System.IntPtr pointer = new System.IntPtr(nyi);
            return ((System.ValueType)(System.Runtime.InteropServices.GCHandle.FromIntPtr(pointer)));
        }

        return null;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void aald(object value) {
        // Clears nyi before handing value to aale.
        nyi = null;
        aale(value);
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static bool aalh() {
        // True only when aalf() returns a non-null value.
        if ((aalf() == null)) {
            return false;
        }

        return true;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void aali() {
        // On first use, stores a new object through aald and sets nyj to 0; the increment below
        // then brings it to 1. Each later call only adds one.
        if ((aalh() == false)) {
            aald(((object)(new object())));
            nyj = 0;
        }

        nyj = (nyj + 1);
    }
}
