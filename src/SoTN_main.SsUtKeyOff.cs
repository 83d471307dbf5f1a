/*
 * Voice-level note control over a table of 52-byte voice records and a pair of 16-bit voice masks,
 * driven through CPU register state and emulated memory. SsUtKeyOnV fills a record and a set of
 * staging bytes at 0x800978xx from its arguments and two lookup tables, then starts the voice by
 * pitch or noise. SsUtKeyOff and SsUtKeyOffV clear a record and mark its voice bit in the masks.
 * SsUtChangePitch and SsUtPitchBend re-stage the voice and hand a new pitch to helper routines.
 * The key-on and key-off methods share a busy word at 0x80070000 - 0x3C80 that they set to 1 on
 * entry and clear before returning.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

public static unsafe partial class SoTN_main {

    /// <summary>
    /// Keys off voice A0 only if its record still matches A1, A2, A3 and the fifth argument.
    /// Returns 0 in V0 on success and 0xFFFFFFFF on a busy word, a voice of 24 or more, or any
    /// mismatch.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SsUtKeyOff(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.T1 = 1;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C80);
        // The fifth argument is read from the caller's outgoing-argument slot at SP+0x10; this
        // method keeps no frame of its own.
        c.T2 = mem.ReadU32(c.SP + 0x10);
        c.T0 = c.A0;
        // When the busy word is already 1, the method returns -1 without writing it, so the
        // current holder's claim is left in place.
        if(c.V0 == c.T1) goto L_Fail;
        c.At = 0x80070000;
        mem.WriteU32(c.At - 0x3C80, c.T1);
        c.V0 = c.T0 & 0xFFFF;
        // Only the low 16 bits of the voice are range-checked, so 0..23 pass.
        c.V0 = (uint)(c.V0 < 0x18 ? 1 : 0);
        c.V1 = c.A0 << 16;
        if(c.V0 == 0) goto L_Unlock;
        c.V1 = (uint)((int)c.V1 >> 16);
        // Shifts and adds build voice*52: 2x, 3x, 12x, 13x, then 52x. For example, voice 2 gives
        // record offset 104 from 0x80040000.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.A0 = c.V0 << 2;
        c.At = 0x80040000;
        c.At = c.At + c.A0;
        // Each stored field is read as a signed 16-bit value and compared with a sign-extended
        // argument. These are the fields SsUtKeyOnV writes at -0x47C2 (A1), -0x47C6 (A2) and
        // -0x47C4 (A3 byte).
        c.V1 = (uint)(short)mem.ReadU16(c.At - 0x47C2);
        c.V0 = c.A1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if(c.V1 != c.V0) goto L_Unlock;
        c.V0 = c.A2 << 16;
        c.At = 0x80040000;
        c.At = c.At + c.A0;
        c.V1 = (uint)(short)mem.ReadU16(c.At - 0x47C6);
        c.V0 = (uint)((int)c.V0 >> 16);
        if(c.V1 != c.V0) goto L_Unlock;
        c.V0 = c.A3 << 16;
        c.At = 0x80040000;
        c.At = c.At + c.A0;
        c.V1 = (uint)(short)mem.ReadU16(c.At - 0x47C4);
        c.V0 = (uint)((int)c.V0 >> 16);
        if(c.V1 != c.V0) goto L_Unlock;
        c.V0 = c.T2 << 16;
        c.At = 0x80040000;
        c.At = c.At + c.A0;
        c.V1 = (uint)(short)mem.ReadU16(c.At - 0x47CC);
        c.V0 = (uint)((int)c.V0 >> 16);
        if(c.V1 != c.V0) goto L_Unlock;
        c.V0 = 0xFF;
        c.At = 0x80040000;
        c.At = c.At + c.A0;
        // A value of 0xFF here is what SsUtKeyOnV stores for a voice it started with vmNoiseOn.
        // That case takes the short path below instead of the mask update.
        c.V1 = (uint)(short)mem.ReadU16(c.At - 0x47D8);
        if(c.V1 != c.V0) goto L_ReleaseMask;
        // The noise path indexes by the low 8 bits of the voice, not 16, while still using the
        // 52-byte stride.
        c.V0 = c.T0 & 0xFF;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.At = 0x80040000;
        c.At = c.At + c.V1;
        mem.WriteU8(c.At - 0x47BD, 0);
        c.V0 = 0x80030000;
        // A pointer is loaded from 0x80032F10, and two halfwords at +0x194 and +0x196 of the block
        // it names are zeroed.
        c.V0 = mem.ReadU32(c.V0 + 0x2F10);
        c.At = 0x80040000;
        c.At = c.At + c.V1;
        mem.WriteU16(c.At - 0x47D4, 0);
        mem.WriteU16(c.V0 + 0x194, 0);
        mem.WriteU16(c.V0 + 0x196, 0);
        goto L_Done;
        L_ReleaseMask:
        c.At = 0x80090000;
        // The voice is stored as a halfword at 0x800978E2 and read back, so all later steps use
        // its 16-bit value.
        mem.WriteU16(c.At + 0x78E2, (ushort)c.T0);
        c.V1 = 0x80090000;
        c.V1 = mem.ReadU16(c.V1 + 0x78E2);
        c.A0 = c.V1 & 0xFFFF;
        c.V0 = (uint)(c.A0 < 0x10 ? 1 : 0);
        // Voices 0..15 set bit n of A2 with A1 = 0. Voices 16..23 set bit n-16 of A1 with A2 = 0.
        // For example, voice 18 gives A1 = 4.
        c.A2 = c.T1 << (int)(c.A0 & 31);
        if(c.V0 == 0) goto L_HighBank;
        c.A1 = 0;
        goto L_ClearVoice;
        L_HighBank:
        c.A2 = 0;
        c.V0 = c.A0 - 0x10;
        c.A1 = c.T1 << (int)(c.V0 & 31);
        L_ClearVoice:
        c.V1 = c.V1 & 0xFFFF;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80040000;
        c.At = c.At + c.V0;
        // Clears the same record byte that SsUtKeyOnV sets to 1, along with the halfwords at
        // -0x47D4 and -0x47D8.
        mem.WriteU8(c.At - 0x47BD, 0);
        c.V1 = 0x800A0000;
        c.V1 = mem.ReadU16(c.V1 - 0x7768);
        c.A0 = 0x800A0000;
        c.A0 = mem.ReadU16(c.A0 - 0x7764);
        c.At = 0x80040000;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At - 0x47D4, 0);
        c.At = 0x80040000;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At - 0x47D8, 0);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU16(c.V0 - 0x4228);
        // The voice bit is OR-ed into the mask word at 0x800A0000-0x7768. The inverse of that
        // whole word then clears matching bits in 0x80040000-0x4228, and the high bank repeats
        // this with -0x7764 and -0x4224.
        c.V1 = c.A2 | c.V1;
        c.At = 0x800A0000;
        mem.WriteU16(c.At - 0x7768, (ushort)c.V1);
        c.V1 = ~(0u | c.V1);
        c.V0 = c.V0 & c.V1;
        c.At = 0x80040000;
        mem.WriteU16(c.At - 0x4228, (ushort)c.V0);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU16(c.V0 - 0x4224);
        c.A0 = c.A1 | c.A0;
        c.At = 0x800A0000;
        mem.WriteU16(c.At - 0x7764, (ushort)c.A0);
        c.A0 = ~(0u | c.A0);
        c.V0 = c.V0 & c.A0;
        c.At = 0x80040000;
        mem.WriteU16(c.At - 0x4224, (ushort)c.V0);
        L_Done:
        c.At = 0x80070000;
        mem.WriteU32(c.At - 0x3C80, 0);
        c.V0 = 0;
        return;
        L_Unlock:
        c.At = 0x80070000;
        mem.WriteU32(c.At - 0x3C80, 0);
        L_Fail:
        c.V0 = 0xFFFFFFFF;
    }

    /// <summary>
    /// Starts voice A0 and returns it sign-extended on success, or -1 on failure. A1 and A2 pick
    /// the setup and program, and A3 is a byte. The four stack arguments are two halfwords (S5, FP)
    /// and two values (S0, S1) that set the bytes at 0x800978CC and 0x800978CD.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SsUtKeyOnV(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // A 0x40-byte frame saves S0-S7, FP and RA, so the caller's stack arguments now sit at
        // SP+0x50 onward.
        c.SP = c.SP - 0x40;
        mem.WriteU32(c.SP + 0x18, c.S0);
        c.S0 = mem.ReadU32(c.SP + 0x58);
        mem.WriteU32(c.SP + 0x1C, c.S1);
        c.S1 = mem.ReadU32(c.SP + 0x5C);
        mem.WriteU32(c.SP + 0x2C, c.S5);
        c.S5 = mem.ReadU16(c.SP + 0x50);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C80);
        mem.WriteU32(c.SP + 0x20, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 0x34, c.S7);
        c.S7 = c.A2;
        mem.WriteU32(c.SP + 0x28, c.S4);
        c.S4 = c.A3;
        mem.WriteU32(c.SP + 0x38, c.FP);
        c.FP = mem.ReadU16(c.SP + 0x54);
        c.V1 = 1;
        mem.WriteU32(c.SP + 0x3C, c.RA);
        mem.WriteU32(c.SP + 0x30, c.S6);
        mem.WriteU32(c.SP + 0x24, c.S3);
        // A1 is parked at SP+0x10 because the argument registers are reused by the calls below. It
        // is reloaded when the record is filled.
        mem.WriteU16(c.SP + 0x10, (ushort)c.A1);
        c.S3 = c.S0;
        c.S6 = c.S1;
        if(c.V0 != c.V1) goto L_Lock;
        c.V0 = 0xFFFFFFFF;
        goto L_Return;
        L_Lock:
        c.At = 0x80070000;
        mem.WriteU32(c.At - 0x3C80, c.V1);
        c.V0 = c.S2 & 0xFFFF;
        c.V0 = (uint)(c.V0 < 0x18 ? 1 : 0);
        c.A0 = c.A1 << 16;
        if(c.V0 == 0) goto L_Unlock;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = c.A2 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x80026534;
        // SpuVmVSetUp receives the sign-extended A1 and A2. A nonzero result abandons the key-on
        // and releases the busy word.
        SpuVmVSetUp(c, m);
        if(c.V0 != 0) goto L_Unlock;
        c.V0 = 0x21;
        c.At = 0x80090000;
        mem.WriteU16(c.At + 0x78DE, (ushort)c.V0);
        c.V0 = c.S0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = c.S1 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.At = 0x80090000;
        mem.WriteU8(c.At + 0x78CA, (byte)c.S5);
        c.At = 0x80090000;
        mem.WriteU8(c.At + 0x78CB, (byte)c.FP);
        c.At = 0x80090000;
        mem.WriteU8(c.At + 0x78D4, (byte)c.S4);
        // Compares S0 and S1 to set 0x800978CC and 0x800978CD. Equal values give 64 and S0. When
        // S1 is smaller, the byte is S1*64/S0. Otherwise it is 127 - S0*64/S1, and 0x800978CC gets
        // S1.
        c.V0 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
        if(c.A0 != c.V1) goto L_Unequal;
        c.V0 = 64;
        c.At = 0x80090000;
        mem.WriteU8(c.At + 0x78CD, (byte)c.V0);
        c.At = 0x80090000;
        mem.WriteU8(c.At + 0x78CC, (byte)c.S3);
        c.V0 = c.S7 << 16;
        goto L_Channel;
        L_Unequal:
        if(c.V0 == 0) goto L_Lower;
        c.V0 = c.V1 << 6;
        if(c.A0 != 0) {
            if(c.V0 == 0x80000000u && c.A0 == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; }
            else { c.LO = (uint)((int)c.V0 / (int)c.A0); c.HI = (uint)((int)c.V0 % (int)c.A0); }
        }
        // A zero divisor leaves LO and HI unchanged and calls Bios.Break. The same applies to
        // dividing 0x80000000 by -1.
        if(c.A0 == 0) { Bios.Break(c, m); }
        c.At = 0xFFFFFFFF;
        if(c.A0 == c.At) { c.At = 0x80000000; if(c.V0 == c.At) { Bios.Break(c, m); } }
        else { c.At = 0x80000000; }
        c.V0 = c.LO;
        c.At = 0x80090000;
        mem.WriteU8(c.At + 0x78CC, (byte)c.S3);
        c.At = 0x80090000;
        mem.WriteU8(c.At + 0x78CD, (byte)c.V0);
        c.V0 = c.S7 << 16;
        goto L_Channel;
        L_Lower:
        c.V0 = c.A0 << 6;
        if(c.V1 != 0) {
            if(c.V0 == 0x80000000u && c.V1 == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; }
            else { c.LO = (uint)((int)c.V0 / (int)c.V1); c.HI = (uint)((int)c.V0 % (int)c.V1); }
        }
        if(c.V1 == 0) { Bios.Break(c, m); }
        c.At = 0xFFFFFFFF;
        if(c.V1 == c.At) { c.At = 0x80000000; if(c.V0 == c.At) { Bios.Break(c, m); } }
        else { c.At = 0x80000000; }
        c.V0 = c.LO;
        c.V1 = 127;
        c.At = 0x80090000;
        mem.WriteU8(c.At + 0x78CC, (byte)c.S6);
        c.V1 = c.V1 - c.V0;
        c.At = 0x80090000;
        mem.WriteU8(c.At + 0x78CD, (byte)c.V1);
        c.V0 = c.S7 << 16;
        L_Channel:
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 0x3C4C);
        // (A2<<16)>>12 is the sign-extended A2 times 16, an index into 16-byte records. The base
        // pointer is read from 0x80070000-0x3C4C.
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V0 = c.V0 + c.V1;
        c.V1 = mem.ReadU8(c.V0 + 1);
        c.At = 0x80090000;
        mem.WriteU8(c.At + 0x78D2, (byte)c.V1);
        c.V1 = mem.ReadU8(c.V0 + 4);
        c.At = 0x80090000;
        mem.WriteU8(c.At + 0x78D3, (byte)c.V1);
        c.V0 = mem.ReadU8(c.V0);
        c.V1 = 0x80090000;
        c.V1 = mem.ReadU8(c.V1 + 0x78CF);
        c.At = 0x80090000;
        mem.WriteU8(c.At + 0x78C8, (byte)c.V0);
        c.V0 = 0x80090000;
        c.V0 = mem.ReadU8(c.V0 + 0x78D4);
        // Index = byte 0x800978CF*16 + A3 byte, in 32-byte records from the pointer at
        // 0x80070000-0x3438. For example, 2 and 3 give 35, so offset 1120.
        c.V1 = c.V1 << 4;
        c.V0 = c.V0 + c.V1;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 0x3438);
        c.V0 = c.V0 << 5;
        c.V0 = c.V0 + c.V1;
        c.V1 = mem.ReadU8(c.V0);
        c.At = 0x80090000;
        mem.WriteU8(c.At + 0x78D7, (byte)c.V1);
        // The halfword at +0x16 of that record goes to 0x800978E0. Zero ends the key-on with -1,
        // and 255 later chooses vmNoiseOn.
        c.A0 = mem.ReadU16(c.V0 + 0x16);
        c.At = 0x80090000;
        mem.WriteU16(c.At + 0x78E0, (ushort)c.A0);
        c.V1 = mem.ReadU8(c.V0 + 2);
        c.At = 0x80090000;
        mem.WriteU8(c.At + 0x78D5, (byte)c.V1);
        c.V1 = mem.ReadU8(c.V0 + 3);
        c.At = 0x80090000;
        mem.WriteU8(c.At + 0x78D6, (byte)c.V1);
        c.V1 = mem.ReadU8(c.V0 + 4);
        c.At = 0x80090000;
        mem.WriteU8(c.At + 0x78D8, (byte)c.V1);
        c.V1 = mem.ReadU8(c.V0 + 5);
        c.At = 0x80090000;
        mem.WriteU8(c.At + 0x78D9, (byte)c.V1);
        c.V1 = mem.ReadU8(c.V0 + 1);
        c.At = 0x80090000;
        mem.WriteU8(c.At + 0x78DC, (byte)c.V1);
        c.V1 = mem.ReadU8(c.V0 + 6);
        c.At = 0x80090000;
        mem.WriteU8(c.At + 0x78DA, (byte)c.V1);
        c.V0 = mem.ReadU8(c.V0 + 7);
        c.At = 0x80090000;
        mem.WriteU8(c.At + 0x78DB, (byte)c.V0);
        c.V1 = c.S2 << 16;
        if(c.A0 != 0) goto L_Allocate;
        L_Unlock:
        c.At = 0x80070000;
        mem.WriteU32(c.At - 0x3C80, 0);
        c.V0 = 0xFFFFFFFF;
        goto L_Return;
        L_Allocate:
        c.V1 = (uint)((int)c.V1 >> 16);
        // Voice*52 again, used to fill the record that SsUtKeyOff and SsUtChangePitch check.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 33;
        c.At = 0x80090000;
        mem.WriteU16(c.At + 0x78E2, (ushort)c.S2);
        c.At = 0x80040000;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At - 0x47CA, (ushort)c.V1);
        c.T0 = mem.ReadU16(c.SP + 0x10);
        c.At = 0x80040000;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At - 0x47C2, (ushort)c.T0);
        c.V1 = 0x80090000;
        c.V1 = mem.ReadU8(c.V1 + 0x78CF);
        c.At = 0x80040000;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At - 0x47C6, (ushort)c.S7);
        c.At = 0x80040000;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At - 0x47C8, (ushort)c.V1);
        c.V1 = 0x80090000;
        c.V1 = mem.ReadU16(c.V1 + 0x78E0);
        c.At = 0x80040000;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At - 0x47D8, (ushort)c.V1);
        c.A0 = 0x80090000;
        c.A0 = mem.ReadU8(c.A0 + 0x78D4);
        c.V1 = 1;
        c.At = 0x80040000;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At - 0x47CC, (ushort)c.S5);
        c.At = 0x80040000;
        c.At = c.At + c.V0;
        // The byte at -0x47BD is set to 1 here and cleared by both key-off methods.
        mem.WriteU8(c.At - 0x47BD, (byte)c.V1);
        c.At = 0x80040000;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At - 0x47D6, 0);
        c.At = 0x80040000;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At - 0x47C4, (ushort)c.A0);
        c.RA = 0x800267C0;
        // SpuVmDoAllocate runs after the record and 0x800978E2 are filled, so it sees this voice's
        // values.
        SpuVmDoAllocate(c, m);
        c.V1 = 0x80090000;
        // 0x800978E0 is reread as a signed halfword after the call and compared with 255.
        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x78E0);
        c.V0 = 255;
        // A0 already holds the stored S5 halfword for note2pitch2 on the pitch path. The noise
        // path overwrites it with the low byte of the voice.
        c.A0 = c.S5;
        if(c.V1 != c.V0) goto L_KeyOn;
        c.A0 = c.S2 & 0xFF;
        c.RA = 0x800267DC;
        vmNoiseOn(c, m);
        goto L_Finish;
        L_KeyOn:
        c.A1 = c.FP;
        c.RA = 0x800267EC;
        note2pitch2(c, m);
        // The 16-bit pitch returned by note2pitch2 is passed with A0 = 1 to SpuVmKeyOnNow.
        c.A0 = 1;
        c.A1 = c.V0 & 0xFFFF;
        c.RA = 0x800267F8;
        SpuVmKeyOnNow(c, m);
        L_Finish:
        c.At = 0x80070000;
        mem.WriteU32(c.At - 0x3C80, 0);
        // The result is the low 16 bits of the voice, sign-extended.
        c.V0 = c.S2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        L_Return:
        c.RA = mem.ReadU32(c.SP + 0x3C);
        c.FP = mem.ReadU32(c.SP + 0x38);
        c.S7 = mem.ReadU32(c.SP + 0x34);
        c.S6 = mem.ReadU32(c.SP + 0x30);
        c.S5 = mem.ReadU32(c.SP + 0x2C);
        c.S4 = mem.ReadU32(c.SP + 0x28);
        c.S3 = mem.ReadU32(c.SP + 0x24);
        c.S2 = mem.ReadU32(c.SP + 0x20);
        c.S1 = mem.ReadU32(c.SP + 0x1C);
        c.S0 = mem.ReadU32(c.SP + 0x18);
        c.SP = c.SP + 0x40;
    }

    /// <summary>
    /// Keys off voice A0 without comparing the record, using the same busy word and masks as
    /// SsUtKeyOff. Returns 0, or -1 on a busy word or a voice of 24 or more.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SsUtKeyOffV(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C80);
        c.A1 = 1;
        if(c.V0 == c.A1) goto L_Fail;
        c.V0 = c.A0 & 0xFFFF;
        c.At = 0x80070000;
        mem.WriteU32(c.At - 0x3C80, c.A1);
        c.V0 = (uint)(c.V0 < 0x18 ? 1 : 0);
        if(c.V0 == 0) goto L_Unlock;
        c.At = 0x80090000;
        mem.WriteU16(c.At + 0x78E2, (ushort)c.A0);
        c.A0 = 0x80090000;
        c.A0 = mem.ReadU16(c.A0 + 0x78E2);
        c.V1 = c.A0 & 0xFFFF;
        c.V0 = (uint)(c.V1 < 0x10 ? 1 : 0);
        // Bit selection matches SsUtKeyOff, with A3 as the low-bank bit and A2 as the high-bank
        // bit.
        c.A3 = c.A1 << (int)(c.V1 & 31);
        if(c.V0 == 0) goto L_HighBank;
        c.A2 = 0;
        goto L_ClearVoice;
        L_HighBank:
        c.A3 = 0;
        c.V0 = c.V1 - 0x10;
        c.A2 = c.A1 << (int)(c.V0 & 31);
        L_ClearVoice:
        c.A0 = c.A0 & 0xFFFF;
        c.V1 = c.A0 << 1;
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 << 2;
        c.At = 0x80040000;
        c.At = c.At + c.V1;
        mem.WriteU8(c.At - 0x47BD, 0);
        c.A0 = 0x800A0000;
        c.A0 = mem.ReadU16(c.A0 - 0x7768);
        c.A1 = 0x800A0000;
        c.A1 = mem.ReadU16(c.A1 - 0x7764);
        c.At = 0x80040000;
        c.At = c.At + c.V1;
        mem.WriteU16(c.At - 0x47D4, 0);
        c.At = 0x80040000;
        c.At = c.At + c.V1;
        mem.WriteU16(c.At - 0x47D8, 0);
        c.V1 = 0x80040000;
        c.V1 = mem.ReadU16(c.V1 - 0x4228);
        c.At = 0x80070000;
        // The busy word is released here, before the four mask words are updated.
        mem.WriteU32(c.At - 0x3C80, 0);
        c.A0 = c.A3 | c.A0;
        c.At = 0x800A0000;
        mem.WriteU16(c.At - 0x7768, (ushort)c.A0);
        c.A0 = ~(0u | c.A0);
        c.V1 = c.V1 & c.A0;
        c.At = 0x80040000;
        mem.WriteU16(c.At - 0x4228, (ushort)c.V1);
        c.V1 = 0x80040000;
        c.V1 = mem.ReadU16(c.V1 - 0x4224);
        c.A1 = c.A2 | c.A1;
        c.At = 0x800A0000;
        mem.WriteU16(c.At - 0x7764, (ushort)c.A1);
        c.A1 = ~(0u | c.A1);
        c.V1 = c.V1 & c.A1;
        c.At = 0x80040000;
        mem.WriteU16(c.At - 0x4224, (ushort)c.V1);
        // Success returns 0. Only the out-of-range voice path reaches the busy-word release below.
        c.V0 = 0;
        return;
        L_Unlock:
        c.At = 0x80070000;
        mem.WriteU32(c.At - 0x3C80, 0);
        L_Fail:
        c.V0 = 0xFFFFFFFF;
    }

    /// <summary>
    /// Applies a pitch bend to voice A0 through SpuVmPBVoice, with no busy word and no range check.
    /// Returns 0 if the low 16 bits of that call's result are nonzero, and -1 if they are zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SsUtPitchBend(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 0x30;
        mem.WriteU32(c.SP + 0x1C, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 0x20, c.S2);
        c.S2 = c.A1 << 16;
        c.S2 = (uint)((int)c.S2 >> 16);
        c.A0 = c.S2;
        mem.WriteU32(c.SP + 0x18, c.S0);
        c.S0 = c.A2 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        mem.WriteU32(c.SP + 0x24, c.S3);
        // The fifth argument is read at SP+0x40, which is the caller's SP+0x10 after the 0x30
        // frame, and is passed on at the new SP+0x10.
        c.S3 = mem.ReadU16(c.SP + 0x40);
        mem.WriteU32(c.SP + 0x28, c.RA);
        c.A1 = c.S0;
        c.RA = 0x80026990;
        // SpuVmVSetUp gets the sign-extended A1 and A2, and its result is not checked.
        SpuVmVSetUp(c, m);
        c.S1 = c.S1 << 16;
        c.A0 = (uint)((int)c.S1 >> 16);
        // SpuVmPBVoice receives the voice, 0x21, and the same A1 and A2. The value 0x21 is also
        // stored at 0x800978DE.
        c.A1 = 0x21;
        c.V0 = 0x21;
        c.A2 = c.S2;
        c.A3 = c.S0;
        c.At = 0x80090000;
        mem.WriteU16(c.At + 0x78DE, (ushort)c.V0);
        mem.WriteU32(c.SP + 0x10, c.S3);
        c.RA = 0x800269B8;
        SpuVmPBVoice(c, m);
        c.V0 = c.V0 << 16;
        // (V0<<16) < 1 only when the low 16 bits are zero. Negating 1 gives 0xFFFFFFFF, and
        // negating 0 gives 0.
        c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
        c.V0 = 0u - c.V0;
        c.RA = mem.ReadU32(c.SP + 0x28);
        c.S3 = mem.ReadU32(c.SP + 0x24);
        c.S2 = mem.ReadU32(c.SP + 0x20);
        c.S1 = mem.ReadU32(c.SP + 0x1C);
        c.S0 = mem.ReadU32(c.SP + 0x18);
        c.SP = c.SP + 0x30;
    }

    /// <summary>
    /// Recomputes the pitch of voice A0 when its record matches A1, A2 and A3. Returns 0, or -1 on
    /// a voice of 24 or more or a mismatch.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SsUtChangePitch(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 0x28;
        mem.WriteU32(c.SP + 0x18, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 0x1C, c.S3);
        // The halfwords at the caller's SP+0x14 and SP+0x18 become S3 and S4, which are the
        // note2pitch2 arguments.
        c.S3 = mem.ReadU16(c.SP + 0x3C);
        c.V0 = c.S2 & 0xFFFF;
        mem.WriteU32(c.SP + 0x20, c.S4);
        c.S4 = mem.ReadU16(c.SP + 0x40);
        c.V0 = (uint)(c.V0 < 0x18 ? 1 : 0);
        mem.WriteU32(c.SP + 0x24, c.RA);
        mem.WriteU32(c.SP + 0x14, c.S1);
        mem.WriteU32(c.SP + 0x10, c.S0);
        if(c.V0 == 0) goto L_Fail;
        c.V0 = c.A0 << 16;
        c.S1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.S1 << 1;
        c.V0 = c.V0 + c.S1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S1;
        c.S0 = c.V0 << 2;
        c.At = 0x80040000;
        c.At = c.At + c.S0;
        // The fields at -0x47C2 and -0x47C6 are left in A0 and A1 after the checks, so SpuVmVSetUp
        // receives the stored values.
        c.A0 = (uint)(short)mem.ReadU16(c.At - 0x47C2);
        c.V0 = c.A1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if(c.A0 != c.V0) goto L_Fail;
        c.V0 = 0xFFFFFFFF;
        c.At = 0x80040000;
        c.At = c.At + c.S0;
        c.A1 = (uint)(short)mem.ReadU16(c.At - 0x47C6);
        c.V0 = c.A2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if(c.A1 != c.V0) goto L_Fail;
        c.V0 = 0xFFFFFFFF;
        c.At = 0x80040000;
        c.At = c.At + c.S0;
        // The field at -0x47CC is compared with A3. SsUtKeyOnV stores its first stack halfword
        // there.
        c.V1 = (uint)(short)mem.ReadU16(c.At - 0x47CC);
        c.V0 = c.A3 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if(c.V1 != c.V0) goto L_Fail;
        c.RA = 0x80026A90;
        SpuVmVSetUp(c, m);
        c.A0 = c.S3;
        c.V0 = 0x21;
        c.At = 0x80090000;
        mem.WriteU16(c.At + 0x78DE, (ushort)c.V0);
        c.At = 0x80090000;
        mem.WriteU16(c.At + 0x78E2, (ushort)c.S2);
        c.At = 0x80040000;
        c.At = c.At + c.S0;
        // The A3 byte saved in the record is staged at 0x800978D4 before note2pitch2 runs.
        c.V0 = mem.ReadU8(c.At - 0x47C4);
        c.At = 0x80090000;
        mem.WriteU8(c.At + 0x78D4, (byte)c.V0);
        c.A1 = c.S4;
        c.RA = 0x80026AC4;
        note2pitch2(c, m);
        // The new pitch halfword is stored in a table with a 16-byte stride at 0x80040000-0x496C.
        // For example, voice 3 gives offset 48.
        c.V1 = c.S1 << 4;
        c.At = 0x80040000;
        c.At = c.At + c.V1;
        mem.WriteU16(c.At - 0x496C, (ushort)c.V0);
        c.At = 0x80040000;
        c.At = c.At + c.S1;
        // Bit 4 is OR-ed into a one-byte-per-voice table at 0x80040000-0x47F0, and the other bits
        // are kept.
        c.V1 = mem.ReadU8(c.At - 0x47F0);
        c.V1 = c.V1 | 4;
        c.At = 0x80040000;
        c.At = c.At + c.S1;
        mem.WriteU8(c.At - 0x47F0, (byte)c.V1);
        c.V0 = 0;
        goto L_Return;
        L_Fail:
        c.V0 = 0xFFFFFFFF;
        L_Return:
        c.RA = mem.ReadU32(c.SP + 0x24);
        c.S4 = mem.ReadU32(c.SP + 0x20);
        c.S3 = mem.ReadU32(c.SP + 0x1C);
        c.S2 = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x28;
    }

}
