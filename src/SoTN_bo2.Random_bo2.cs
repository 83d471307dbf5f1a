namespace Recompiled;

using CpuContext = ZalriVel.Runtime.Context.CpuContext;
using IMemory = ZalriVel.Runtime.Memory.IMemory;
using PSMemory = ZalriVel.Runtime.Memory.PSMemory;

using static ZalriVel.Runtime.Dispatch.Dispatcher;
using static ZalriVel.Runtime.Interrupts;
using static ZalriVel.Runtime.Context.PreHook;

public static partial class SoTN_bo2 {

    /// <summary>
    /// Sets the seed to seed * 0x01010101 + 1 (the shifts by 8 and 16 build the multiply) and
    /// returns its top byte. Seed 0 becomes 1 and returns 0. Seed 1 becomes 0x01010102 and returns
    /// 1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Random_bo2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory) m;
        c.V1 = 2148073472;
        c.V1 = mem.ReadU32((uint) ((int) c.V1 + 30904));
        c.V0 = c.V1 << 8;
        c.V0 = (uint) ((int) c.V0 + c.V1);
        c.V1 = c.V0 << 16;
        c.V0 = (uint) ((int) c.V0 + c.V1);
        c.V0 = (uint) ((int) c.V0 + 1);
        c.At = 2148073472;
        mem.WriteU32((uint) ((int) c.At + 30904), c.V0);

        c.V0 = c.V0 >> 24;
    }

    /// <summary>
    /// When the widescreen hook returns false, the update below is skipped.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Update_bo2(CpuContext c, IMemory m) {
        if (!Run(WidescreenPatch.UpdateWide, c, m)) {
            return;
        }
        Update_bo2_Impl(c, m);
    }

    /// <summary>
    /// Counts down the timers, then walks 192 object slots of 188 bytes, from 0x800762D8 up to
    /// 0x8007EFD8.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Update_bo2_Impl(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory) m;
        // RA, S1 and S0 are saved before S0 and S1 become slot pointers, and they are restored
        // from the same offsets at the end.
        c.SP = (uint) ((int) c.SP - 40);
        c.A0 = 0;
        c.A2 = 2149253120;
        c.A2 = (uint) ((int) c.A2 + 26868);
        c.A1 = 65535;
        mem.WriteU32((uint) ((int) c.SP + 32), c.RA);
        mem.WriteU32((uint) ((int) c.SP + 28), c.S1);
        mem.WriteU32((uint) ((int) c.SP + 24), c.S0);
        c.V0 = c.A0 << 16;
label0:
        Poll(c, m);
        // The index is sign-extended from 16 bits and doubled, giving the byte offset of halfword
        // timer A0.
        c.V0 = (uint) ((int) c.V0 >> 15);
        c.V1 = (uint) ((int) c.V0 + (int) c.A2);
        c.V0 = mem.ReadU16((uint) ((int) c.V1 + 0));
        // Zero timers stay at zero. Adding 65535 is a 16-bit decrement.
        if ((int) c.V0 == 0) { goto label1; }
        c.V0 = (uint) ((int) c.A0 + 1);
        c.V0 = mem.ReadU16((uint) ((int) c.V1 + 0));
        c.V0 = (uint) ((int) c.V0 + (int) c.A1);
        mem.WriteU16((uint) ((int) c.V1 + 0), (ushort) c.V0);
        c.V0 = (uint) ((int) c.A0 + 1);
        goto label2;
label1:
        c.V0 = (uint) ((int) c.A0 + 1);
label2:
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint) ((int) c.V0 >> 16);
        // The signed 16-bit compare limits the loop to indices 0 to 31.
        c.V0 = (uint) ((int) c.V0 < 32 ? 1 : 0);
        if ((int) c.V0 != 0) { c.V0 = c.A0 << 16; goto label0; }
        c.V0 = c.A0 << 16;
        c.V1 = 2148073472;
        c.V1 = (uint) ((int) c.V1 + 29712);
        c.V0 = mem.ReadU32((uint) ((int) c.V1 + 0));
        // Zero means idle. Only the decrement that reaches exactly zero stores 0 and calls the
        // pointer at 0x8003C7B4, once, with the word four bytes after the counter as its argument.
        if ((int) c.V0 == 0) { goto label3; }
        c.V0 = (uint) ((int) c.V0 - 1);
        if ((int) c.V0 != 0) { mem.WriteU32((uint) ((int) c.V1 + 0), c.V0); goto label4; }
        mem.WriteU32((uint) ((int) c.V1 + 0), c.V0);
        c.A0 = 2148073472;
        c.A0 = mem.ReadU32((uint) ((int) c.A0 + 29716));
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32((uint) ((int) c.V0 - 14412));
        c.RA = 2149218116;
        Call(c, m, c.V0);
        goto label5;
label3:
        c.V0 = (uint) ((int) c.V0 - 1);
label5:
label4:
        c.S1 = 2147942400;
        c.S1 = (uint) ((int) c.S1 + 25304);
        c.V0 = 2148007936;
        c.V0 = (uint) ((int) c.V0 - 4136);
        c.V0 = (uint) (c.S1 < c.V0 ? 1 : 0);
        // Fields are addressed from S0 = slot + 72. So S0 - 32 is slot offset 40 and S0 + 16 is
        // offset 88. S1 stays at the slot start and is what callees get in A0.
        if ((int) c.V0 == 0) { c.S0 = (uint) ((int) c.S1 + 72); goto label6; }
        c.S0 = (uint) ((int) c.S1 + 72);
label7:
        Poll(c, m);
        c.V0 = mem.ReadU32((uint) ((int) c.S0 + -32));
        if ((int) c.V0 == 0) { goto label8; }
        c.V0 = mem.ReadU16((uint) ((int) c.S0 + -28));
        // If the halfword at offset 44 is zero, the update runs directly and skips culling,
        // animation, the hold count and the freeze checks.
        if ((int) c.V0 == 0) { goto label32; }
        c.A1 = mem.ReadU32((uint) ((int) c.S0 + -20));
        // Flag bit 31 clear skips the screen-window test. With bit 30 also set, the halfwords at
        // slot offsets 2 and 6 plus 64 must be below 385 and 353, meaning -64..320 and -64..288 as
        // 16-bit values. Without bit 30 the window is -128..384 and -128..352.
        if ((int) c.A1 >= 0) { c.V0 = 33554432; goto label15; }
        c.V0 = 33554432;
        c.V0 = 1 << 30;
        c.V0 = (uint) (c.A1 & c.V0);
        c.A0 = mem.ReadU16((uint) ((int) c.S0 + -70));
        c.V1 = mem.ReadU16((uint) ((int) c.S0 + -66));
        if ((int) c.V0 != 0) { goto label11; }
        c.V0 = (uint) ((int) c.A0 + 64);
        goto label12;
label11:
        c.V0 = (uint) ((int) c.A0 + 64);
        c.V0 = c.V0 & 65535;
        c.V0 = (uint) (c.V0 < 385 ? 1 : 0);
        if ((int) c.V0 == 0) { c.V0 = (uint) ((int) c.V1 + 64); goto label13; }
        c.V0 = (uint) ((int) c.V1 + 64);
        c.V0 = c.V0 & 65535;
        c.V0 = (uint) (c.V0 < 353 ? 1 : 0);
        if ((int) c.V0 != 0) { c.V0 = 33554432; goto label15; }
        c.V0 = 33554432;
        goto label13;
label12:
        c.V0 = (uint) ((int) c.A0 + 128);
        c.V0 = c.V0 & 65535;
        c.V0 = (uint) (c.V0 < 513 ? 1 : 0);
        if ((int) c.V0 == 0) { c.V0 = (uint) ((int) c.V1 + 128); goto label13; }
        c.V0 = (uint) ((int) c.V1 + 128);
        c.V0 = c.V0 & 65535;
        c.V0 = (uint) (c.V0 < 481 ? 1 : 0);
        if ((int) c.V0 == 0) { c.V0 = 33554432; goto label13; }
        c.V0 = 33554432;
label15:
        c.V0 = (uint) (c.A1 & c.V0);
        // With flag bit 25 set, the object is also removed once the offset-6 halfword plus the
        // halfword at 0x80073092 exceeds (halfword at 0x800730A8 << 8) + 128, compared as signed
        // 16-bit values.
        if ((int) c.V0 == 0) { c.V0 = c.A1 & 15; goto label20; }
        c.V0 = c.A1 & 15;
        c.V0 = mem.ReadU16((uint) ((int) c.S0 + -66));
        c.A0 = 2147942400;
        c.A0 = mem.ReadU16((uint) ((int) c.A0 + 12434));
        c.V1 = 2147942400;
        c.V1 = mem.ReadU16((uint) ((int) c.V1 + 12456));
        c.V0 = (uint) ((int) c.V0 + (int) c.A0);
        c.V1 = c.V1 << 8;
        c.V1 = (uint) ((int) c.V1 + 128);
        c.V0 = c.V0 << 16;
        c.V0 = (uint) ((int) c.V0 >> 16);
        c.V1 = c.V1 << 16;
        c.V1 = (uint) ((int) c.V1 >> 16);
        c.V1 = (uint) ((int) c.V1 < (int) c.V0 ? 1 : 0);
        if ((int) c.V1 == 0) { c.V0 = c.A1 & 15; goto label20; }
        c.V0 = c.A1 & 15;
// An object outside the window is passed to the removal routine and gets no update this frame. S1
// is advanced here, so the jump lands past the normal advance at label8.
label13:
        c.A0 = c.S1;
        c.RA = 2149218372;
        Call(c, m, 2149231240);
        c.S1 = (uint) ((int) c.S1 + 188);
        goto label14;
label20:
        if ((int) c.V0 != 0) { goto label21; }
        c.V1 = c.A1 & 1;
        goto label22;
label21:
        c.V1 = c.A1 & 1;
        c.V0 = mem.ReadU8((uint) ((int) c.S0 + 1));
        c.V0 = c.V0 << 1;
        c.V0 = (uint) ((int) c.V0 | (int) c.V1);
        c.V0 = c.V0 << 1;
        c.V1 = mem.ReadU32((uint) ((int) c.S0 + -20));
        c.At = 2149056512;
        c.At = (uint) ((int) c.At + (int) c.V0);
        c.V0 = mem.ReadU16((uint) ((int) c.At + 3268));
        // Decrementing the whole flag word only changes the low nibble, since the nibble is at
        // least 1 here.
        c.V1 = (uint) ((int) c.V1 + -1);
        mem.WriteU32((uint) ((int) c.S0 + -20), c.V1);
        c.V1 = c.V1 & 15;
        // When the nibble reaches zero, the pending halfword at offset 106 replaces the table
        // value at offset 22 and is then cleared, so it is applied once.
        if ((int) c.V1 != 0) { goto label23; }
        mem.WriteU16((uint) ((int) c.S0 + -50), (ushort) c.V0);
        c.V0 = mem.ReadU16((uint) ((int) c.S0 + 34));
        mem.WriteU16((uint) ((int) c.S0 + 34), (ushort) 0);
        mem.WriteU16((uint) ((int) c.S0 + -50), (ushort) c.V0);
        goto label24;
label23:
        mem.WriteU16((uint) ((int) c.S0 + -50), (ushort) c.V0);
label24:
label22:
        c.V0 = 1 << 29;
        c.V0 = (uint) (c.A1 & c.V0);
        if ((int) c.V0 == 0) { c.V0 = 268435456; goto label26; }
        c.V0 = 268435456;
        c.V0 = (uint) (c.A1 & c.V0);
        if ((int) c.V0 != 0) { goto label26; }
        c.V0 = mem.ReadU16((uint) ((int) c.S0 + -70));
        c.V0 = (uint) ((int) c.V0 + 64);
        c.V0 = c.V0 & 65535;
        c.V0 = (uint) (c.V0 < 385 ? 1 : 0);
        if ((int) c.V0 == 0) { goto label8; }
        c.V0 = mem.ReadU16((uint) ((int) c.S0 + -66));
        c.V0 = (uint) ((int) c.V0 + 64);
        c.V0 = c.V0 & 65535;
        c.V0 = (uint) (c.V0 < 353 ? 1 : 0);
        if ((int) c.V0 == 0) { goto label8; }
label26:
        c.V0 = (uint) (short) mem.ReadU16((uint) ((int) c.S0 + 16));
        if ((int) c.V0 == 0) { c.V1 = c.V0; goto label29; }
        c.V1 = c.V0;
        c.V0 = (uint) ((int) c.V1 + -1);
        mem.WriteU16((uint) ((int) c.S0 + 16), (ushort) c.V0);
        c.V0 = 1048576;
        c.V0 = (uint) (c.A1 & c.V0);
        if ((int) c.V0 == 0) { goto label8; }
// While the word at 0x800973FC is nonzero, only objects with flag bit 8 or 13 always update.
// Objects with bit 9 update only when the low two bits of the word at 0x8003C8C4 are zero.
label29:
        c.V0 = 2148073472;
        c.V0 = mem.ReadU32((uint) ((int) c.V0 + 29692));
        if ((int) c.V0 == 0) { c.V0 = c.A1 & 8448; goto label32; }
        c.V0 = c.A1 & 8448;
        if ((int) c.V0 != 0) { c.V0 = c.A1 & 512; goto label32; }
        c.V0 = c.A1 & 512;
        if ((int) c.V0 == 0) { goto label8; }
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32((uint) ((int) c.V0 - 14140));
        c.V0 = c.V0 & 3;
        if ((int) c.V0 != 0) { goto label8; }
label32:
        c.V0 = mem.ReadU32((uint) ((int) c.S0 + -32));
        c.At = 2147942400;
        // The slot address is written to 0x8006C3B8 before the call, as well as passed in A0.
        mem.WriteU32((uint) ((int) c.At + -15432), c.S1);
        c.A0 = c.S1;
        c.RA = 2149218660;
        Call(c, m, c.V0);
        mem.WriteU16((uint) ((int) c.S0 + -4), (ushort) 0);
        mem.WriteU8((uint) ((int) c.S0 + 0), (byte) 0);
label8:
        c.S1 = (uint) ((int) c.S1 + 188);
label14:
        c.V0 = 2148007936;
        c.V0 = (uint) ((int) c.V0 - 4136);
        c.V0 = (uint) (c.S1 < c.V0 ? 1 : 0);
        if ((int) c.V0 == 0) { c.S0 = (uint) ((int) c.S0 + 188); goto label6; }
        c.S0 = (uint) ((int) c.S0 + 188);
        goto label7;
label6:
        c.RA = (uint) mem.ReadU32((uint) ((int) c.SP + 32));
        c.S1 = (uint) mem.ReadU32((uint) ((int) c.SP + 28));
        c.S0 = (uint) mem.ReadU32((uint) ((int) c.SP + 24));
        c.SP = (uint) ((int) c.SP + 40);
    }

    /// <summary>
    /// Walks the same slots without timers, culling or freeze checks. A slot with a pointer updates
    /// when offset 44 is zero or flag bit 16 is set.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO2_UpdateStageEntities(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory) m;
        c.SP = (uint) ((int) c.SP - 32);
        mem.WriteU32((uint) ((int) c.SP + 20), c.S1);
        c.S1 = 2147942400;
        c.S1 = (uint) ((int) c.S1 + 25304);
        c.V0 = 2148007936;
        c.V0 = (uint) ((int) c.V0 - 4136);
        c.V0 = (uint) (c.S1 < c.V0 ? 1 : 0);
        mem.WriteU32((uint) ((int) c.SP + 28), c.RA);
        mem.WriteU32((uint) ((int) c.SP + 24), c.S2);
        if ((int) c.V0 == 0) { mem.WriteU32((uint) ((int) c.SP + 16), c.S0); goto label35; }
        mem.WriteU32((uint) ((int) c.SP + 16), c.S0);
        c.S2 = 2149056512;
        c.S2 = (uint) ((int) c.S2 + 3268);
        c.S0 = (uint) ((int) c.S1 + 72);
label36:
        Poll(c, m);
        c.V0 = mem.ReadU32((uint) ((int) c.S0 + -32));
        if ((int) c.V0 == 0) { goto label37; }
        c.V0 = mem.ReadU16((uint) ((int) c.S0 + -28));
        if ((int) c.V0 == 0) { c.V0 = 65536; goto label40; }
        c.V0 = 65536;
        c.V1 = mem.ReadU32((uint) ((int) c.S0 + -20));
        c.V0 = (uint) (c.V1 & c.V0);
        if ((int) c.V0 == 0) { c.V0 = c.V1 & 15; goto label37; }
        c.V0 = c.V1 & 15;
        if ((int) c.V0 == 0) { goto label41; }
        c.V0 = mem.ReadU8((uint) ((int) c.S0 + 1));
        c.V1 = mem.ReadU16((uint) ((int) c.S0 + -20));
        c.V0 = c.V0 << 1;
        c.V1 = c.V1 & 1;
        c.V0 = (uint) ((int) c.V0 | (int) c.V1);
        c.V0 = c.V0 << 1;
        c.V0 = (uint) ((int) c.V0 + (int) c.S2);
        c.V1 = mem.ReadU32((uint) ((int) c.S0 + -20));
        c.V0 = mem.ReadU16((uint) ((int) c.V0 + 0));
        c.V1 = (uint) ((int) c.V1 + -1);
        mem.WriteU32((uint) ((int) c.S0 + -20), c.V1);
        c.V1 = c.V1 & 15;
        if ((int) c.V1 != 0) { goto label42; }
        mem.WriteU16((uint) ((int) c.S0 + -50), (ushort) c.V0);
        c.V0 = mem.ReadU16((uint) ((int) c.S0 + 34));
        mem.WriteU16((uint) ((int) c.S0 + 34), (ushort) 0);
        mem.WriteU16((uint) ((int) c.S0 + -50), (ushort) c.V0);
        goto label43;
label42:
        mem.WriteU16((uint) ((int) c.S0 + -50), (ushort) c.V0);
label43:
label41:
label40:
        c.V0 = mem.ReadU32((uint) ((int) c.S0 + -32));
        c.At = 2147942400;
        mem.WriteU32((uint) ((int) c.At + -15432), c.S1);
        c.A0 = c.S1;
        c.RA = 2149218920;
        Call(c, m, c.V0);
        mem.WriteU16((uint) ((int) c.S0 + -4), (ushort) 0);
        mem.WriteU8((uint) ((int) c.S0 + 0), (byte) 0);
label37:
        c.S1 = (uint) ((int) c.S1 + 188);
        c.V0 = 2148007936;
        c.V0 = (uint) ((int) c.V0 - 4136);
        c.V0 = (uint) (c.S1 < c.V0 ? 1 : 0);
        if ((int) c.V0 == 0) { c.S0 = (uint) ((int) c.S0 + 188); goto label35; }
        c.S0 = (uint) ((int) c.S0 + 188);
        goto label36;
label35:
        c.RA = (uint) mem.ReadU32((uint) ((int) c.SP + 28));
        c.S2 = (uint) mem.ReadU32((uint) ((int) c.SP + 24));
        c.S1 = (uint) mem.ReadU32((uint) ((int) c.SP + 20));
        c.S0 = (uint) mem.ReadU32((uint) ((int) c.SP + 16));
        c.SP = (uint) ((int) c.SP + 32);
    }

#if false // Left out of the build (see README): needs BO2_HitDetection_Impl, which nothing defines
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO2_HitDetection(CpuContext c, IMemory m) {
        if (!Run(WidescreenPatch.HitDetectionWide, c, m)) {
            return;
        }
        BO2_HitDetection_Impl(c, m);
    }
#endif
}
