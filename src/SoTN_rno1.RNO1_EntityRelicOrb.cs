/*
 * Runs one frame of a per-entity state machine on a MIPS register context over PSMemory, with the
 * entity's address arriving in A0. The halfword at entity offset 0x2C is the step, and it picks a
 * block through a ten-entry table of code addresses read from memory. Those blocks claim a slot
 * and a chain of linked 52-byte records, draw text into a scratch buffer with RNO1_BlitChar,
 * upload it with LoadTPage, then animate record fields over counted frames until
 * DestroyEntity_rno1 removes the entity. The chain's head is found by multiplying the index stored
 * at entity offset 0x64 by 52 and adding 0x80086FEC; each record links to the next through the
 * word at its offset 0. A shared tail, reached from several steps, spawns and fades small records
 * further down the same chain.
 */
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rno1 {
    /// <summary>
    /// Callers pass the entity address in A0 and expect SP, RA and S0–S5 back as they were; every
    /// value the method uses travels through c and m rather than through C# locals, apart from the
    /// 64-bit products held briefly for HI/LO.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO1_EntityRelicOrb(CpuContext c, IMemory m) {
        // m must really be a PSMemory; any other IMemory makes this cast throw
        // InvalidCastException before anything is written.
        var ram = (PSMemory)m;
        // Opens a 0x50-byte frame: S0–S5 and RA go to 0x30–0x48, while 0x20–0x28 hold a rectangle
        // and a text cursor and 0x10–0x18 hold the extra arguments passed to LoadTPage.
        c.SP -= 0x50;
        ram.WriteU32(c.SP + 0x0034, c.S1);
        // S1 holds the entity address for the whole first group of blocks, so the entity fields
        // below are all offsets from S1.
        c.S1 = c.A0;
        ram.WriteU32(c.SP + 0x0048, c.RA);
        ram.WriteU32(c.SP + 0x0044, c.S5);
        ram.WriteU32(c.SP + 0x0040, c.S4);
        ram.WriteU32(c.SP + 0x003C, c.S3);
        ram.WriteU32(c.SP + 0x0038, c.S2);
        ram.WriteU32(c.SP + 0x0030, c.S0);
        // S4 keeps the low 15 bits of the halfword at 0x30; it indexes both the byte table at
        // 0x80097964 and 16-byte records reached through the pointer stored at 0x80040000 -
        // 0x37B0.
        c.V0 = ram.ReadU16(c.S1 + 0x0030);
        c.V1 = ram.ReadU16(c.S1 + 0x002C);
        c.S4 = c.V0 & 0x7FFF;
        // Steps 1 to 4 are cut short to step 5 when the byte at 0x48 is nonzero; step 0 and steps
        // of 5 or more keep their value, and V1 is reloaded so the dispatch below sees the new
        // step.
        if (c.V1 == 0) {
            goto L_801AF0F4;
        }
        c.V0 = c.V1 < 0x5 ? 1u : 0u;
        if (c.V0 == 0) {
            goto L_801AF0F4;
        }
        c.V0 = ram.ReadU8(c.S1 + 0x0048);
        if (c.V0 == 0) {
            goto L_801AF0F4;
        }
        c.V0 = 0x5;
        ram.WriteU16(c.S1 + 0x002C, (ushort)(c.V0 & 0xFFFF));
        c.V1 = ram.ReadU16(c.S1 + 0x002C);
        L_801AF0F4:
        c.V0 = c.V1 < 0xA ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto L_801AF994;
        }
        // Each table entry is four bytes, so step 3 reads the word at 0x801A5D14 + 12.
        c.V0 = c.V1 << 2;
        c.At = 0x801A0000;
        c.At += c.V0;
        c.V0 = ram.ReadU32(c.At + 0x5D14);
        // The word read from the table is matched against the block addresses in this method; an
        // address not listed is handed to Dispatcher.Call and the method returns right after,
        // skipping the register restore.
        switch (c.V0) {
            case 0x801AF154: goto L_801AF154;
            case 0x801AF324: goto L_801AF324;
            case 0x801AF384: goto L_801AF384;
            case 0x801AF544: goto L_801AF544;
            case 0x801AF60C: goto L_801AF60C;
            case 0x801AF6BC: goto L_801AF6BC;
            case 0x801AF834: goto L_801AF834;
            case 0x801AF994: goto L_801AF994;
            case 0x801AFD10: goto L_801AFD10;
            case 0x801AFDF4: goto L_801AFDF4;
            case 0x801AFFD0: goto L_801AFFD0;
            case 0x801B00A8: goto L_801B00A8;
            case 0x801B01AC: goto L_801B01AC;
            default: Dispatcher.Call(c, m, c.V0); return;
        }
        L_801AF154:
        c.V0 = c.S4 & 0xFFFF;
        c.At = 0x80090000;
        c.At += c.V0;
        c.V0 = ram.ReadU8(c.At + 0x7964);
        c.V0 &= 0x1;
        if (c.V0 != 0) {
            goto L_801AF894;
        }
        // RNO1_InitializeEntity receives 0x80180670 in A0; S0 is cleared first because it becomes
        // the slot counter for the search below.
        c.A0 = 0x80180000;
        c.A0 += 0x670;
        c.S0 = 0;
        c.RA = 0x801AF184;
        RNO1_InitializeEntity(c, m);
        // S5 points at an array of 31 halfword slots; the loop stops at the first zero slot or
        // after checking all 31, leaving the slot number in S0.
        c.S5 = 0x801C0000;
        c.S5 -= 0x7F60;
        c.V0 = c.S0 << 16;
        L_801AF190:
        Interrupts.Poll(c, m);
        // Shifting the value left 16 and arithmetically right 15 sign-extends S0 and doubles it in
        // one step, giving the byte offset of the halfword slot; slot 5 reads S5 + 10.
        c.V0 = (uint) ((int) c.V0 >> 15);
        c.V0 += c.S5;
        c.V0 = ram.ReadU16(c.V0);
        if (c.V0 == 0) {
            c.V0 = c.S0 + 1;
            goto L_801AF1C0;
        }
        c.V0 = c.S0 + 1;
        c.S0 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint) ((int) c.V0 >> 16);
        // After the increment S0 is checked against 0x1F again, so a table with no zero slot
        // leaves S0 at 31.
        c.V0 = (int) c.V0 < 0x1F ? 1u : 0u;
        if (c.V0 == 0) {
            goto L_801AF1BC;
        }
        c.V0 = c.S0 << 16;
        goto L_801AF190;
        L_801AF1BC:
        c.V0 = c.S0 << 16;
        L_801AF1C0:
        c.V0 = c.S0 << 16;
        c.S3 = (uint) ((int) c.V0 >> 16);
        // A slot number of 31 means none was free; A0 is already 4 for the allocation call, or for
        // nothing if the branch is taken.
        c.V0 = (int) c.S3 < 0x1F ? 1u : 0u;
        c.A0 = 4;
        if (c.V0 == 0) {
            goto L_801AF1FC;
        }
        // Calls the routine whose address is stored at 0x80040000 - 0x3848 with A0 = 4 and A1 = 7;
        // the low 16 bits of the result, sign-extended, become the record index in S2.
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 0x3848);
        c.A1 = 7;
        c.RA = 0x801AF1E8;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S2 = (uint) ((int) c.V0 >> 16);
        // An index of -1 means allocation failed, and the branch falls through to the reset below.
        c.V0 = 0xFFFFFFFF;
        c.V1 = 0x800000;
        if (c.S2 != c.V0) {
            goto L_801AF204;
        }
        L_801AF1FC:
        ram.WriteU16(c.S1 + 0x002C, (ushort)0);
        goto L_801AFBAC;
        L_801AF204:
        c.V0 = ram.ReadU32(c.S1 + 0x0034);
        ram.WriteU32(c.S1 + 0x0064, c.S2);
        ram.WriteU16(c.S1 + 0x008C, (ushort)(c.S0 & 0xFFFF));
        c.V0 = c.V0 | c.V1;
        ram.WriteU32(c.S1 + 0x0034, c.V0);
        // Writing 0x10 into the chosen slot marks it used, so a later search skips it.
        c.V0 = c.S3 << 1;
        c.V0 += c.S5;
        c.V1 = 0x10;
        ram.WriteU16(c.V0, (ushort)(c.V1 & 0xFFFF));
        // Calls the routine stored at 0x80040000 - 0x37D4 with the halfwords at offsets 8 and 10
        // of this index's 16-byte record and the slot number in A2.
        c.V1 = 0x80040000;
        c.V1 = ram.ReadU32(c.V1 - 0x37B0);
        c.V0 = c.S4 << 4;
        c.V0 += c.V1;
        c.A0 = ram.ReadU16(c.V0 + 0x0008);
        c.A1 = ram.ReadU16(c.V0 + 0x000A);
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 0x37D4);
        c.A2 = c.S3;
        c.RA = 0x801AF254;
        Dispatcher.Call(c, m, c.V0);
        // ((x·3)·4 + x)·4 equals 52·x, so the head record sits at 0x80086FEC + 52·index; index 2
        // gives 0x80086FEC + 104.
        c.V0 = c.S2 << 1;
        c.V0 += c.S2;
        c.V0 = c.V0 << 2;
        c.V0 += c.S2;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 += 0x6FEC;
        c.A2 = c.V0 + c.V1;
        c.A3 = 0;
        if (c.A2 == 0) {
            goto L_801AF2F0;
        }
        // The slot chooses the values written into the head record: bits 0–2 pick a column in
        // steps of 0x10 and bits 3–4 pick a row in steps of 0x10 above 0x80; slot 9 gives bytes
        // 0x11/0x1F and 0x91/0x9F, and 0x1D9 for T1.
        c.T3 = 8;
        c.T2 = 0x1A;
        c.T1 = c.S0 + 0x1D0;
        c.V1 = c.S0;
        c.V0 = c.V1 & 0x7;
        c.V0 = c.V0 << 4;
        c.T0 = c.V0 | 0x1;
        c.A1 = c.V0 | 0xF;
        c.V1 = c.V1 & 0x18;
        c.V1 = c.V1 << 1;
        c.A0 = c.V1 | 0x81;
        c.V1 = c.V1 | 0x8F;
        // A3 counts records; only the head (A3 = 0) gets the slot-derived fields and 6 at 0x32,
        // while each later record only gets 8 at 0x32.
        L_801AF290:
        Interrupts.Poll(c, m);
        c.V0 = 6;
        if (c.A3 == 0) {
            goto L_801AF2A4;
        }
        ram.WriteU16(c.A2 + 0x0032, (ushort)(c.T3 & 0xFFFF));
        goto L_801AF2D4;
        L_801AF2A4:
        ram.WriteU16(c.A2 + 0x001A, (ushort)(c.T2 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x000E, (ushort)(c.T1 & 0xFFFF));
        ram.WriteU8(c.A2 + 0x0024, (byte)(c.T0 & 0xFF));
        ram.WriteU8(c.A2 + 0x000C, (byte)(c.T0 & 0xFF));
        ram.WriteU8(c.A2 + 0x0030, (byte)(c.A1 & 0xFF));
        ram.WriteU8(c.A2 + 0x0018, (byte)(c.A1 & 0xFF));
        ram.WriteU8(c.A2 + 0x0019, (byte)(c.A0 & 0xFF));
        ram.WriteU8(c.A2 + 0x000D, (byte)(c.A0 & 0xFF));
        ram.WriteU8(c.A2 + 0x0031, (byte)(c.V1 & 0xFF));
        ram.WriteU8(c.A2 + 0x0025, (byte)(c.V1 & 0xFF));
        ram.WriteU16(c.A2 + 0x0032, (ushort)(c.V0 & 0xFFFF));
        L_801AF2D4:
        c.V0 = 0x7E;
        ram.WriteU16(c.A2 + 0x0026, (ushort)(c.V0 & 0xFFFF));
        c.A2 = ram.ReadU32(c.A2 + 0x0000);
        if (c.A2 == 0) {
            goto L_801AF2EC;
        }
        c.A3 = c.A3 + 1;
        goto L_801AF290;
        L_801AF2EC:
        c.A3 = c.A3 + 1;
        L_801AF2F0:
        c.V0 = 0xFFFF8000;
        ram.WriteU16(c.S1 + 0x0004, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x4000;
        ram.WriteU32(c.S1 + 0x000C, c.V0);
        c.V0 = 0x40;
        ram.WriteU16(c.S1 + 0x0090, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0xFFFFFE00;
        ram.WriteU32(c.S1 + 0x0094, c.V0);
        goto L_801AF994;
        L_801AF324:
        c.V0 = ram.ReadU32(c.S1 + 0x000C);
        c.V1 = ram.ReadU16(c.S1 + 0x0090);
        c.A0 = ram.ReadU32(c.S1 + 0x0094);
        c.V1 = c.V1 - 0x1;
        c.V0 = c.V0 + c.A0;
        ram.WriteU16(c.S1 + 0x0090, (ushort)(c.V1 & 0xFFFF));
        c.V1 = c.V1 & 0xFFFF;
        ram.WriteU32(c.S1 + 0x000C, c.V0);
        // When the countdown reaches zero it restarts at 0x40 and 0x94 changes sign, so 0x0C
        // swings between 0x4000 and -0x4000: 64 frames of -0x200 move it by 0x8000.
        if (c.V1 != 0) {
            goto L_801AF354;
        }
        c.V0 = ram.ReadU32(c.S1 + 0x0094);
        c.V1 = 0x40;
        ram.WriteU16(c.S1 + 0x0090, (ushort)(c.V1 & 0xFFFF));
        c.V0 = 0 - c.V0;
        ram.WriteU32(c.S1 + 0x0094, c.V0);
        L_801AF354:
        c.RA = 0x801AF364;
        func_801AC7B8(c, m);
        c.V0 = (uint) ((int) (short) ram.ReadU16(c.S1 + 0x008C));
        c.V1 = 0x10;
        c.V0 = c.V0 << 1;
        c.At = 0x801C0000;
        c.At += c.V0;
        ram.WriteU16(c.At - 0x7F60, (ushort)(c.V1 & 0xFFFF));
        goto L_801AF994;
        L_801AF384:
        c.S0 = c.S4 & 0xFFFF;
        c.A0 = c.S0;
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 0x37B8);
        c.A1 = 0x2000;
        c.RA = 0x801AF3A0;
        Dispatcher.Call(c, m, c.V0);
        // Only indexes 20 and 21 reach the write: for them bit 1 of their byte at 0x80097964 +
        // index is flipped.
        c.V0 = c.S0 < 0x16 ? 1u : 0u;
        c.A0 = c.SP + 0x0020;
        if (c.V0 != 0) {
            goto L_801AF3D8;
        }
        c.V0 = c.S0 < 0x14 ? 1u : 0u;
        if (c.V0 == 0) {
            goto L_801AF3D8;
        }
        c.At = 0x80090000;
        c.At += c.S0;
        c.V0 = ram.ReadU8(c.At + 0x7964);
        c.V0 = c.V0 ^ 0x2;
        c.At = 0x80090000;
        c.At += c.S0;
        ram.WriteU8(c.At + 0x7964, (byte)(c.V0 & 0xFF));
        L_801AF3D8:
        c.A1 = 0;
        c.A2 = 0;
        c.A3 = 0;
        // Sets bit 0x10000 in the flag word, then builds a rectangle at SP+0x20 (0, 0x100, 0x40,
        // 0x10) and passes its address to ClearImage.
        c.V0 = ram.ReadU32(c.S1 + 0x0034);
        c.V1 = 0x10000;
        c.V0 = c.V0 | c.V1;
        ram.WriteU32(c.S1 + 0x0034, c.V0);
        c.V0 = 0x100;
        ram.WriteU16(c.SP + 0x0022, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x40;
        ram.WriteU16(c.SP + 0x0024, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x10;
        ram.WriteU16(c.SP + 0x0020, (ushort)0);
        ram.WriteU16(c.SP + 0x0026, (ushort)(c.V0 & 0xFFFF));
        c.RA = 0x801AF414;
        SoTN_main.ClearImage(c, m);
        // From the head, exactly three records are written, with no null check on the links; A0 =
        // 0x80 and A1 = 0xA7 are the values shared by the second and third records.
        c.A3 = 0;
        c.T0 = 0x10;
        c.A0 = 0x80;
        c.V1 = ram.ReadU32(c.S1 + 0x0064);
        c.A1 = 0xA7;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 += 0x6FEC;
        c.A2 = c.V0 + c.V1;
        L_801AF438:
        Interrupts.Poll(c, m);
        c.V0 = 0x3;
        if (c.A3 != 0) {
            goto L_801AF488;
        }
        // The head gets 6 at 0x07, 8 at 0x32 and a fixed set of positions and values.
        c.V0 = 0x6;
        ram.WriteU8(c.A2 + 0x0007, (byte)(c.V0 & 0xFF));
        c.V0 = 0xA0;
        ram.WriteU16(c.A2 + 0x000A, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0xF0;
        ram.WriteU8(c.A2 + 0x0018, (byte)(c.V0 & 0xFF));
        c.V0 = 0x1A1;
        ram.WriteU16(c.A2 + 0x000E, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x1FE;
        ram.WriteU16(c.A2 + 0x0026, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x8;
        ram.WriteU16(c.A2 + 0x001A, (ushort)(c.T0 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x0008, (ushort)(c.T0 & 0xFFFF));
        ram.WriteU8(c.A2 + 0x000C, (byte)0);
        ram.WriteU8(c.A2 + 0x000D, (byte)0);
        ram.WriteU8(c.A2 + 0x0019, (byte)(c.T0 & 0xFF));
        goto L_801AF4FC;
        L_801AF488:
        ram.WriteU8(c.A2 + 0x0007, (byte)(c.V0 & 0xFF));
        c.V0 = 0x1;
        ram.WriteU16(c.A2 + 0x002C, (ushort)(c.A0 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x0020, (ushort)(c.A0 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x0014, (ushort)(c.A0 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x0008, (ushort)(c.A0 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x002E, (ushort)(c.A1 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x0022, (ushort)(c.A1 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x0016, (ushort)(c.A1 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x000A, (ushort)(c.A1 & 0xFFFF));
        ram.WriteU8(c.A2 + 0x0028, (byte)0);
        ram.WriteU8(c.A2 + 0x001C, (byte)0);
        ram.WriteU8(c.A2 + 0x0010, (byte)0);
        ram.WriteU8(c.A2 + 0x0004, (byte)0);
        ram.WriteU8(c.A2 + 0x0029, (byte)0);
        ram.WriteU8(c.A2 + 0x001D, (byte)0);
        ram.WriteU8(c.A2 + 0x0011, (byte)0);
        ram.WriteU8(c.A2 + 0x0005, (byte)0);
        ram.WriteU8(c.A2 + 0x002A, (byte)0);
        ram.WriteU8(c.A2 + 0x001E, (byte)0);
        ram.WriteU8(c.A2 + 0x0012, (byte)0);
        ram.WriteU8(c.A2 + 0x0006, (byte)0);
        // The second record then gets 0x80 in the bytes at 0x06/0x12/0x1E/0x2A; the third gets it
        // in 0x05/0x11/0x1D/0x29 instead.
        if (c.A3 != c.V0) {
            goto L_801AF4E0;
        }
        ram.WriteU8(c.A2 + 0x002A, (byte)(c.A0 & 0xFF));
        ram.WriteU8(c.A2 + 0x001E, (byte)(c.A0 & 0xFF));
        ram.WriteU8(c.A2 + 0x0012, (byte)(c.A0 & 0xFF));
        ram.WriteU8(c.A2 + 0x0006, (byte)(c.A0 & 0xFF));
        goto L_801AF4F0;
        L_801AF4E0:
        ram.WriteU8(c.A2 + 0x0029, (byte)(c.A0 & 0xFF));
        ram.WriteU8(c.A2 + 0x001D, (byte)(c.A0 & 0xFF));
        ram.WriteU8(c.A2 + 0x0011, (byte)(c.A0 & 0xFF));
        ram.WriteU8(c.A2 + 0x0005, (byte)(c.A0 & 0xFF));
        L_801AF4F0:
        c.V0 = 0x1FD;
        ram.WriteU16(c.A2 + 0x0026, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x11;
        L_801AF4FC:
        ram.WriteU16(c.A2 + 0x0032, (ushort)(c.V0 & 0xFFFF));
        c.A2 = ram.ReadU32(c.A2 + 0x0000);
        c.A3 = c.A3 + 1;
        c.V0 = (int) c.A3 < 0x3 ? 1u : 0u;
        if (c.V0 != 0) {
            goto L_801AF438;
        }
        c.V0 = ram.ReadU16(c.S1 + 0x002C);
        c.V0 = c.V0 + 0x1;
        goto L_801AF82C;
        L_801AF544:
        c.S0 = 0;
        c.S3 = 0x80080000;
        c.S3 -= 0x101C;
        c.V0 = c.S3;
        c.A0 = 0x80180000;
        // A0 is the text pointer read from 0x801816E8, and the halfword at SP+0x28 is the cursor
        // shared by every RNO1_BlitChar call.
        c.A0 = ram.ReadU32(c.A0 + 0x16E8);
        c.A3 = 0xBFF;
        ram.WriteU16(c.SP + 0x0028, (ushort)0);
        L_801AF564:
        Interrupts.Poll(c, m);
        ram.WriteU8(c.V0, (byte)0);
        c.A3 = c.A3 - 0x1;
        if ((int) c.A3 < 0) {
            goto L_801AF57C;
        }
        c.V0 = c.V0 + 0x1;
        goto L_801AF564;
        L_801AF57C:
        c.V0 = c.V0 + 0x1;
        ram.WriteU16(c.SP + 0x0028, (ushort)0);
        c.S2 = c.S4 << 4;
        // A zero byte ends a string; the first time, S0 becomes 1 and drawing continues with the
        // string pointed to by the first word of this index's 16-byte record, and the second zero
        // ends drawing.
        L_801AF588:
        Interrupts.Poll(c, m);
        c.V0 = ram.ReadU8(c.A0 + 0x0000);
        c.A1 = c.SP + 0x0028;
        if (c.V0 != 0) {
            goto L_801AF5AC;
        }
        if (c.S0 != 0) {
            c.S0 = 1;
            goto L_801AF5C0;
        }
        c.S0 = 1;
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 0x37B0);
        c.V0 = c.S2 + c.V0;
        c.A0 = ram.ReadU32(c.V0 + 0x0000);
        goto L_801AF588;
        L_801AF5AC:
        c.A2 = c.S3;
        c.A3 = 0xC0;
        c.RA = 0x801AF5BC;
        RNO1_BlitChar(c, m);
        c.A0 = c.V0;
        goto L_801AF588;
        L_801AF5C0:
        c.A0 = c.S3;
        c.A1 = 0;
        c.A2 = 0;
        c.A3 = 0;
        c.V0 = 0x100;
        ram.WriteU32(c.SP + 0x0010, c.V0);
        c.V0 = 0x180;
        ram.WriteU32(c.SP + 0x0014, c.V0);
        c.V0 = 0x10;
        ram.WriteU32(c.SP + 0x0018, c.V0);
        c.RA = 0x801AF5F0;
        SoTN_main.LoadTPage(c, m);
        c.V0 = ram.ReadU16(c.S1 + 0x002C);
        ram.WriteU16(c.S1 + 0x007C, (ushort)0);
        c.V1 = ram.ReadU16(c.SP + 0x0028);
        c.V0 = c.V0 + 0x1;
        ram.WriteU16(c.S1 + 0x007E, (ushort)c.V1);
        ram.WriteU16(c.S1 + 0x002C, (ushort)(c.V0 & 0xFFFF));
        goto L_801AF994;
        L_801AF60C:
        c.V1 = ram.ReadU32(c.S1 + 0x0064);
        c.A3 = 0;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At += c.V0;
        c.A2 = ram.ReadU32(c.At + 0x6FEC);
        L_801AF62C:
        Interrupts.Poll(c, m);
        // The first of the two widens its span by 3 on each side at 0x20/0x2C and moves 0x16 up by
        // 4 and 0x2E down by 2; the second does the same at 0x08/0x14 with 2 and 4.
        if (c.A3 != 0) {
            goto L_801AF664;
        }
        c.A0 = ram.ReadU16(c.A2 + 0x0016);
        c.A1 = ram.ReadU16(c.A2 + 0x002E);
        c.V0 = ram.ReadU16(c.A2 + 0x0020);
        c.V1 = ram.ReadU16(c.A2 + 0x002C);
        c.A0 = c.A0 - 0x4;
        c.A1 = c.A1 + 0x2;
        c.V0 = c.V0 - 0x3;
        c.V1 = c.V1 + 0x3;
        ram.WriteU16(c.A2 + 0x0020, (ushort)(c.V0 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x002C, (ushort)(c.V1 & 0xFFFF));
        goto L_801AF68C;
        L_801AF664:
        c.A0 = ram.ReadU16(c.A2 + 0x0016);
        c.A1 = ram.ReadU16(c.A2 + 0x002E);
        c.V0 = ram.ReadU16(c.A2 + 0x0008);
        c.V1 = ram.ReadU16(c.A2 + 0x0014);
        c.A0 = c.A0 - 0x2;
        c.A1 = c.A1 + 0x4;
        c.V0 = c.V0 - 0x3;
        c.V1 = c.V1 + 0x3;
        ram.WriteU16(c.A2 + 0x0008, (ushort)(c.V0 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x0014, (ushort)(c.V1 & 0xFFFF));
        L_801AF68C:
        ram.WriteU16(c.A2 + 0x0016, (ushort)(c.A0 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x000A, (ushort)(c.A0 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x002E, (ushort)(c.A1 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x0022, (ushort)(c.A1 & 0xFFFF));
        c.A2 = ram.ReadU32(c.A2 + 0x0000);
        c.A3 = c.A3 + 0x1;
        c.V0 = (int) c.A3 < 0x2 ? 1u : 0u;
        if (c.V0 != 0) {
            goto L_801AF62C;
        }
        goto L_801AF800;
        L_801AF6BC:
        c.A3 = 0;
        c.A2 = 0x92490000;
        c.A1 = ram.ReadU16(c.S1 + 0x007C);
        c.A2 |= 0x2493;
        c.V0 = c.A1 + 0x1;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        // A0 becomes k·120, and the multiply-high by 0x92492493 plus A0, shifted right 2 and
        // corrected by the sign bit, gives that value divided by 7 rounded toward zero; k = 1
        // gives 120 and then 17.
        c.A0 = c.A1 << 4;
        c.A0 = c.A0 - c.A1;
        c.A0 = c.A0 << 3;
        long product = (long) (int) c.A0 * (long) (int) c.A2;
        c.LO = (uint) product;
        c.HI = (uint) (product >> 32);
        c.V0 = 0x80;
        c.T1 = c.V0 - c.V1;
        c.T0 = c.V1 + 0x80;
        c.V1 = ram.ReadU32(c.S1 + 0x0064);
        // A1 = k·2 indexes halfword tables at 0x801816EC, 0x801816FC, 0x8018170C and 0x8018171C;
        // as in step 4, the walk starts at the head's link.
        c.A1 = c.A1 << 1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At += c.V0;
        c.A2 = ram.ReadU32(c.At + 0x6FEC);
        c.V0 = c.HI;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint) ((int) c.V0 >> 2);
        c.A0 = (uint) ((int) c.A0 >> 31);
        c.A0 = c.V0 - c.A0;
        L_801AF720:
        Interrupts.Poll(c, m);
        // Three records are changed: the first gets A0 + 0x68 and 0x98 - A0 at 0x20/0x2C with
        // T0/T1 at 0x08/0x14, and the others get the mirror layout; at k = 7 both pairs end at 224
        // and 32.
        c.V0 = c.A0 + 0x68;
        if (c.A3 != 0) {
            goto L_801AF78C;
        }
        ram.WriteU16(c.A2 + 0x0020, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x98;
        c.V0 = c.V0 - c.A0;
        ram.WriteU16(c.A2 + 0x0014, (ushort)(c.T1 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x0008, (ushort)(c.T0 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x002C, (ushort)(c.V0 & 0xFFFF));
        c.At = 0x80180000;
        c.At += c.A1;
        c.V0 = ram.ReadU16(c.At + 0x16FC);
        c.V0 = c.V0 + 0xA7;
        ram.WriteU16(c.A2 + 0x0016, (ushort)(c.V0 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x000A, (ushort)(c.V0 & 0xFFFF));
        c.V0 = ram.ReadU8(c.A2 + 0x002A);
        c.At = 0x80180000;
        c.At += c.A1;
        c.V1 = ram.ReadU16(c.At + 0x16EC);
        // The byte at 0x2A on the first record, or 0x11 on the others, drops by 0x10 each frame
        // and is copied to its twin, so a starting 0x80 reaches zero after the eight frames.
        c.V0 = c.V0 - 0x10;
        c.V1 = c.V1 + 0xA7;
        ram.WriteU8(c.A2 + 0x002A, (byte)(c.V0 & 0xFF));
        ram.WriteU8(c.A2 + 0x001E, (byte)(c.V0 & 0xFF));
        goto L_801AF7E0;
        L_801AF78C:
        ram.WriteU16(c.A2 + 0x0008, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x98;
        c.V0 = c.V0 - c.A0;
        ram.WriteU16(c.A2 + 0x0014, (ushort)(c.V0 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x002C, (ushort)(c.T1 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x0020, (ushort)(c.T0 & 0xFFFF));
        c.At = 0x80180000;
        c.At += c.A1;
        c.V0 = ram.ReadU16(c.At + 0x170C);
        c.V0 = c.V0 + 0xA7;
        ram.WriteU16(c.A2 + 0x0016, (ushort)(c.V0 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x000A, (ushort)(c.V0 & 0xFFFF));
        c.V0 = ram.ReadU8(c.A2 + 0x0011);
        c.At = 0x80180000;
        c.At += c.A1;
        c.V1 = ram.ReadU16(c.At + 0x171C);
        c.V0 = c.V0 - 0x10;
        c.V1 = c.V1 + 0xA7;
        ram.WriteU8(c.A2 + 0x0011, (byte)(c.V0 & 0xFF));
        ram.WriteU8(c.A2 + 0x0005, (byte)(c.V0 & 0xFF));
        L_801AF7E0:
        ram.WriteU16(c.A2 + 0x002E, (ushort)(c.V1 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x0022, (ushort)(c.V1 & 0xFFFF));
        c.A2 = ram.ReadU32(c.A2 + 0x0000);
        c.A3 = c.A3 + 0x1;
        c.V0 = (int) c.A3 < 0x3 ? 1u : 0u;
        if (c.V0 != 0) {
            goto L_801AF720;
        }
        L_801AF800:
        c.V0 = ram.ReadU16(c.S1 + 0x007C);
        c.V1 = 0x8;
        c.V0 = c.V0 + 0x1;
        ram.WriteU16(c.S1 + 0x007C, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.V0 & 0xFFFF;
        if (c.V0 != c.V1) {
            goto L_801AF994;
        }
        c.V0 = ram.ReadU16(c.S1 + 0x002C);
        ram.WriteU16(c.S1 + 0x007C, (ushort)0);
        c.V0 = c.V0 + 0x1;
        L_801AF82C:
        ram.WriteU16(c.S1 + 0x002C, (ushort)(c.V0 & 0xFFFF));
        goto L_801AF994;
        L_801AF834:
        c.V1 = ram.ReadU32(c.S1 + 0x0064);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 += 0x6FEC;
        c.A2 = c.V0 + c.V1;
        c.V1 = ram.ReadU16(c.S1 + 0x007E);
        c.V0 = 0x80;
        ram.WriteU16(c.A2 + 0x0032, (ushort)0);
        c.V0 = c.V0 - c.V1;
        ram.WriteU16(c.A2 + 0x0008, (ushort)(c.V0 & 0xFFFF));
        c.V0 = ram.ReadU16(c.S1 + 0x007C);
        c.V0 = c.V0 + 0x1;
        ram.WriteU16(c.S1 + 0x007C, (ushort)(c.V0 & 0xFFFF));
        c.V0 = ram.ReadU16(c.S1 + 0x007C);
        // Once the counter reaches 97 (0x61), the code falls into the removal below, so this step
        // lasts 97 frames.
        c.V0 = c.V0 < 0x61 ? 1u : 0u;
        if (c.V0 != 0) {
            goto L_801AF994;
        }
        L_801AF894:
        c.A0 = c.S1;
        c.RA = 0x801AF89C;
        DestroyEntity_rno1(c, m);
        goto L_801AFBAC;
        L_801AF8A4:
        Interrupts.Poll(c, m);
        c.V0 = 0x1A;
        ram.WriteU16(c.A2 + 0x001A, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x1B1;
        ram.WriteU16(c.A2 + 0x000E, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x10;
        ram.WriteU8(c.A2 + 0x0030, (byte)(c.V0 & 0xFF));
        ram.WriteU8(c.A2 + 0x0018, (byte)(c.V0 & 0xFF));
        c.V0 = 0x50;
        ram.WriteU8(c.A2 + 0x0019, (byte)(c.V0 & 0xFF));
        ram.WriteU8(c.A2 + 0x000D, (byte)(c.V0 & 0xFF));
        c.V0 = 0x60;
        ram.WriteU8(c.A2 + 0x0024, (byte)0);
        ram.WriteU8(c.A2 + 0x000C, (byte)0);
        ram.WriteU8(c.A2 + 0x0031, (byte)(c.V0 & 0xFF));
        ram.WriteU8(c.A2 + 0x0025, (byte)(c.V0 & 0xFF));
        c.V1 = ram.ReadU16(c.S1 + 0x0082);
        c.S0 = ram.ReadU16(c.S1 + 0x0002);
        c.V1 = c.V1 & 0x7;
        c.V1 = c.V1 << 1;
        c.At = 0x80180000;
        c.At += c.V1;
        c.V0 = ram.ReadU16(c.At + 0x172C);
        c.V0 = c.S0 + c.V0;
        c.A0 = c.V0 - 0x6;
        c.V0 = c.V0 + 0x6;
        ram.WriteU16(c.A2 + 0x0020, (ushort)(c.A0 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x0008, (ushort)(c.A0 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x002C, (ushort)(c.V0 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x0014, (ushort)(c.V0 & 0xFFFF));
        c.S0 = ram.ReadU16(c.S1 + 0x0006);
        c.At = 0x80180000;
        c.At += c.V1;
        c.V1 = ram.ReadU16(c.At + 0x173C);
        c.V0 = 0x80;
        ram.WriteU8(c.A2 + 0x0028, (byte)(c.V0 & 0xFF));
        ram.WriteU8(c.A2 + 0x001C, (byte)(c.V0 & 0xFF));
        ram.WriteU8(c.A2 + 0x0010, (byte)(c.V0 & 0xFF));
        ram.WriteU8(c.A2 + 0x0004, (byte)(c.V0 & 0xFF));
        ram.WriteU8(c.A2 + 0x0029, (byte)(c.V0 & 0xFF));
        ram.WriteU8(c.A2 + 0x001D, (byte)(c.V0 & 0xFF));
        ram.WriteU8(c.A2 + 0x0011, (byte)(c.V0 & 0xFF));
        ram.WriteU8(c.A2 + 0x0005, (byte)(c.V0 & 0xFF));
        ram.WriteU8(c.A2 + 0x002A, (byte)(c.V0 & 0xFF));
        ram.WriteU8(c.A2 + 0x001E, (byte)(c.V0 & 0xFF));
        c.V1 = c.S0 + c.V1;
        c.A0 = c.V1 - 0x6;
        c.V1 = c.V1 + 0x6;
        ram.WriteU16(c.A2 + 0x0016, (ushort)(c.A0 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x000A, (ushort)(c.A0 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x002E, (ushort)(c.V1 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x0022, (ushort)(c.V1 & 0xFFFF));
        ram.WriteU8(c.A2 + 0x0012, (byte)(c.V0 & 0xFF));
        ram.WriteU8(c.A2 + 0x0006, (byte)(c.V0 & 0xFF));
        c.V0 = 0x7F;
        ram.WriteU16(c.A2 + 0x0026, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x37;
        ram.WriteU8(c.A2 + 0x0013, (byte)0);
        ram.WriteU16(c.A2 + 0x0032, (ushort)(c.V0 & 0xFFFF));
        goto L_801AFA28;
        L_801AF994:
        c.V0 = ram.ReadU16(c.S1 + 0x002C);
        c.V0 = c.V0 < 0x2 ? 1u : 0u;
        if (c.V0 == 0) {
            goto L_801AFA58;
        }
        c.A1 = 0x80040000;
        c.A1 = ram.ReadU16(c.A1 - 0x3668);
        c.A0 = c.S1;
        c.RA = 0x801AF9B8;
        Dispatcher.Call(c, m, 0x801AE794);
        // Three link reads from the head leave A2 at the fourth record, where the small records
        // begin.
        c.V0 = ram.ReadU32(c.S1 + 0x0064);
        c.A3 = 0x2;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 += 0x6FEC;
        c.A2 = c.V1 + c.V0;
        L_801AF9D8:
        Interrupts.Poll(c, m);
        c.A2 = ram.ReadU32(c.A2 + 0x0000);
        c.A3 = c.A3 - 0x1;
        if ((int) c.A3 >= 0) {
            goto L_801AF9D8;
        }
        // The halfword at 0x80 is a spawn delay: while it is nonzero it only counts down.
        c.V0 = ram.ReadU16(c.S1 + 0x0080);
        c.A3 = 0;
        if (c.V0 != 0) {
            goto L_801AFA48;
        }
        c.V1 = 0x8;
        // Up to four records are checked for 8 at 0x32; the first one found is filled by
        // L_801AF8A4.
        L_801AFA04:
        Interrupts.Poll(c, m);
        c.V0 = ram.ReadU16(c.A2 + 0x0032);
        c.A3 = c.A3 + 0x1;
        if (c.V0 == c.V1) {
            goto L_801AF8A4;
        }
        c.A2 = ram.ReadU32(c.A2 + 0x0000);
        c.V0 = (int) c.A3 < 0x4 ? 1u : 0u;
        if (c.V0 != 0) {
            goto L_801AFA04;
        }
        L_801AFA28:
        c.V0 = ram.ReadU16(c.S1 + 0x0082);
        c.V1 = 0x4;
        ram.WriteU16(c.S1 + 0x0080, (ushort)(c.V1 & 0xFFFF));
        c.V0 = c.V0 + 0x1;
        ram.WriteU16(c.S1 + 0x0082, (ushort)(c.V0 & 0xFFFF));
        goto L_801AFA58;
        L_801AFA48:
        c.V0 = ram.ReadU16(c.S1 + 0x0080);
        c.V0 = c.V0 - 0x1;
        ram.WriteU16(c.S1 + 0x0080, (ushort)(c.V0 & 0xFFFF));
        L_801AFA58:
        c.V0 = ram.ReadU32(c.S1 + 0x0064);
        c.A3 = 0x2;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 += 0x6FEC;
        c.A2 = c.V1 + c.V0;
        L_801AFA84:
        Interrupts.Poll(c, m);
        c.A2 = ram.ReadU32(c.A2 + 0x0000);
        c.A3 = c.A3 - 0x1;
        if ((int) c.A3 >= 0) {
            goto L_801AFA84;
        }
        c.A3 = 0x8;
        if (c.A2 == 0) {
            goto L_801AFBAC;
        }
        L_801AFAA0:
        Interrupts.Poll(c, m);
        // Records marked 8 are skipped; the others shift each frame.
        c.V0 = ram.ReadU16(c.A2 + 0x0032);
        if (c.V0 == c.A3) {
            goto L_801AFBA0;
        }
        // When the low two bits of the byte at 0x13 are nonzero, 0x16 and 0x2E each drop by 1 and
        // 0x0A and 0x22 keep the old values; on the other frames 0x2E drops by 2, the span at
        // 0x20/0x2C narrows by 1 on each side, and 0x08/0x14 keep the old values.
        c.V0 = ram.ReadU8(c.A2 + 0x0013);
        c.V0 = c.V0 & 0x3;
        if (c.V0 == 0) {
            goto L_801AFAFC;
        }
        c.V1 = ram.ReadU16(c.A2 + 0x0016);
        c.A0 = ram.ReadU16(c.A2 + 0x002E);
        c.V0 = c.V1 - 0x1;
        ram.WriteU16(c.A2 + 0x0016, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.A0 - 0x1;
        ram.WriteU16(c.A2 + 0x000A, (ushort)(c.V1 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x002E, (ushort)(c.V0 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x0022, (ushort)(c.A0 & 0xFFFF));
        goto L_801AFB30;
        L_801AFAFC:
        c.V0 = ram.ReadU16(c.A2 + 0x002E);
        c.V1 = ram.ReadU16(c.A2 + 0x0020);
        c.A0 = ram.ReadU16(c.A2 + 0x002C);
        c.V0 = c.V0 - 0x2;
        ram.WriteU16(c.A2 + 0x002E, (ushort)(c.V0 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x0022, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.V1 + 0x1;
        ram.WriteU16(c.A2 + 0x0020, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.A0 - 0x1;
        ram.WriteU16(c.A2 + 0x0008, (ushort)(c.V1 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x002C, (ushort)(c.V0 & 0xFFFF));
        ram.WriteU16(c.A2 + 0x0014, (ushort)(c.A0 & 0xFFFF));
        L_801AFB30:
        c.V1 = ram.ReadU8(c.A2 + 0x0028);
        c.A0 = ram.ReadU8(c.A2 + 0x0029);
        c.V0 = ram.ReadU8(c.A2 + 0x0013);
        c.V1 = c.V1 - 0x6;
        c.V0 = c.V0 + 0x1;
        ram.WriteU8(c.A2 + 0x0013, (byte)(c.V0 & 0xFF));
        c.V0 = ram.ReadU8(c.A2 + 0x002A);
        c.A1 = ram.ReadU8(c.A2 + 0x0013);
        c.A0 = c.A0 - 0x6;
        ram.WriteU8(c.A2 + 0x0028, (byte)(c.V1 & 0xFF));
        ram.WriteU8(c.A2 + 0x001C, (byte)(c.V1 & 0xFF));
        ram.WriteU8(c.A2 + 0x0010, (byte)(c.V1 & 0xFF));
        ram.WriteU8(c.A2 + 0x0004, (byte)(c.V1 & 0xFF));
        ram.WriteU8(c.A2 + 0x0029, (byte)(c.A0 & 0xFF));
        ram.WriteU8(c.A2 + 0x001D, (byte)(c.A0 & 0xFF));
        ram.WriteU8(c.A2 + 0x0011, (byte)(c.A0 & 0xFF));
        ram.WriteU8(c.A2 + 0x0005, (byte)(c.A0 & 0xFF));
        c.V0 = c.V0 - 0x6;
        c.A1 = c.A1 < 0x11 ? 1u : 0u;
        ram.WriteU8(c.A2 + 0x002A, (byte)(c.V0 & 0xFF));
        ram.WriteU8(c.A2 + 0x001E, (byte)(c.V0 & 0xFF));
        ram.WriteU8(c.A2 + 0x0012, (byte)(c.V0 & 0xFF));
        ram.WriteU8(c.A2 + 0x0006, (byte)(c.V0 & 0xFF));
        if (c.A1 != 0) {
            goto L_801AFBA0;
        }
        ram.WriteU16(c.A2 + 0x0032, (ushort)(c.A3 & 0xFFFF));
        L_801AFBA0:
        c.A2 = ram.ReadU32(c.A2 + 0x0000);
        if (c.A2 != 0) {
            goto L_801AFAA0;
        }
        L_801AFBAC:
        c.RA = ram.ReadU32(c.SP + 0x0048);
        c.S5 = ram.ReadU32(c.SP + 0x0044);
        c.S4 = ram.ReadU32(c.SP + 0x0040);
        c.S3 = ram.ReadU32(c.SP + 0x003C);
        c.S2 = ram.ReadU32(c.SP + 0x0038);
        c.S1 = ram.ReadU32(c.SP + 0x0034);
        c.S0 = ram.ReadU32(c.SP + 0x0030);
        c.SP += 0x50;
        return;
        L_801AFD10:
        c.A0 = 0x80180000;
        c.A0 += 0x670;
        c.RA = 0x801AFD20;
        RNO1_InitializeEntity(c, m);
        c.V1 = 0x10000;
        c.V0 = ram.ReadU32(c.S0 + 0x0034);
        c.A0 = ram.ReadU16(c.S0 + 0x0030);
        c.V0 = c.V0 | c.V1;
        c.V1 = 0x8000000;
        c.V0 = c.V0 ^ c.V1;
        ram.WriteU32(c.S0 + 0x0034, c.V0);
        // A zero halfword at 0x30 is replaced by 0x60, which later sets how many frames the last
        // step lasts.
        if (c.A0 != 0) {
            goto L_801AFD44;
        }
        c.V0 = 0x60;
        ram.WriteU16(c.S0 + 0x0030, (ushort)(c.V0 & 0xFFFF));
        L_801AFD44:
        c.A0 = 4;
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 0x3848);
        c.A1 = 3;
        c.RA = 0x801AFD60;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint) ((int) c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A0 != c.V0) {
            c.V0 = c.A0 << 1;
            goto L_801AFD84;
        }
        c.V0 = c.A0 << 1;
        ram.WriteU16(c.S0 + 0x002C, (ushort)0);
        goto L_801B020C;
        L_801AFD84:
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 += 0x6FEC;
        c.A1 = c.V0 + c.V1;
        c.V0 = ram.ReadU32(c.S0 + 0x0034);
        c.V1 = 0x800000;
        ram.WriteU32(c.S0 + 0x0064, c.A0);
        c.V0 = c.V0 | c.V1;
        ram.WriteU32(c.S0 + 0x0034, c.V0);
        if (c.A1 == 0) {
            goto L_801AFDC8;
        }
        c.V0 = 0x8;
        L_801AFDB4:
        Interrupts.Poll(c, m);
        ram.WriteU16(c.A1 + 0x0032, (ushort)(c.V0 & 0xFFFF));
        c.A1 = ram.ReadU32(c.A1 + 0x0000);
        if (c.A1 != 0) {
            goto L_801AFDB4;
        }
        L_801AFDC8:
        c.A0 = ram.ReadU32(c.S0 + 0x007C);
        c.V0 = ram.ReadU8(c.A0 + 0x0000);
        ram.WriteU16(c.S0 + 0x0080, (ushort)(c.V0 & 0xFFFF));
        c.V0 = ram.ReadU32(c.S0 + 0x007C);
        c.V1 = ram.ReadU8(c.A0 + 0x0001);
        c.V0 = c.V0 + 0x2;
        ram.WriteU32(c.S0 + 0x007C, c.V0);
        ram.WriteU16(c.S0 + 0x0082, (ushort)(c.V1 & 0xFFFF));
        goto L_801B020C;
        L_801AFDF4:
        c.A0 = c.SP + 0x0020;
        c.A1 = 0;
        c.A2 = 0;
        c.V0 = 0x180;
        ram.WriteU16(c.SP + 0x0022, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x40;
        ram.WriteU16(c.SP + 0x0020, (ushort)0);
        ram.WriteU16(c.SP + 0x0024, (ushort)(c.V0 & 0xFFFF));
        c.V0 = ram.ReadU16(c.S0 + 0x0082);
        c.A3 = 0;
        ram.WriteU16(c.SP + 0x0026, (ushort)(c.V0 & 0xFFFF));
        c.RA = 0x801AFE24;
        SoTN_main.ClearImage(c, m);
        // A2 counts records in the chain walk that follows.
        c.V1 = ram.ReadU32(c.S0 + 0x0064);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 += 0x6FEC;
        c.A1 = c.V0 + c.V1;
        c.A2 = 0;
        if (c.A1 == 0) {
            goto L_801AFFB4;
        }
        c.A0 = 0x80;
        L_801AFE58:
        Interrupts.Poll(c, m);
        c.V0 = 0x3;
        if (c.A2 != 0) {
            goto L_801AFEC8;
        }
        // The head is placed with its corner at entity 0x02 minus half of 0x80 and entity 0x06
        // minus half of 0x82, sized by their low bytes, with 8 at 0x32.
        c.V0 = 0x6;
        ram.WriteU8(c.A1 + 0x0007, (byte)(c.V0 & 0xFF));
        c.V0 = 0x10;
        ram.WriteU16(c.A1 + 0x001A, (ushort)(c.V0 & 0xFFFF));
        c.V0 = ram.ReadU16(c.S0 + 0x0080);
        c.V1 = ram.ReadU16(c.S0 + 0x0002);
        c.V0 = c.V0 >> 1;
        c.V1 = c.V1 - c.V0;
        ram.WriteU16(c.A1 + 0x0008, (ushort)(c.V1 & 0xFFFF));
        c.V0 = ram.ReadU16(c.S0 + 0x0082);
        c.V1 = ram.ReadU16(c.S0 + 0x0006);
        ram.WriteU8(c.A1 + 0x000C, (byte)0);
        ram.WriteU8(c.A1 + 0x000D, (byte)(c.A0 & 0xFF));
        c.V0 = c.V0 >> 1;
        c.V1 = c.V1 - c.V0;
        ram.WriteU16(c.A1 + 0x000A, (ushort)(c.V1 & 0xFFFF));
        c.V0 = ram.ReadU8(c.S0 + 0x0080);
        ram.WriteU8(c.A1 + 0x0018, (byte)(c.V0 & 0xFF));
        c.V1 = ram.ReadU8(c.S0 + 0x0082);
        c.V0 = 0x1A1;
        ram.WriteU16(c.A1 + 0x000E, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x1FD;
        ram.WriteU16(c.A1 + 0x0026, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x8;
        ram.WriteU16(c.A1 + 0x0032, (ushort)(c.V0 & 0xFFFF));
        ram.WriteU8(c.A1 + 0x0019, (byte)(c.V1 & 0xFF));
        goto L_801AFF98;
        L_801AFEC8:
        ram.WriteU8(c.A1 + 0x0007, (byte)(c.V0 & 0xFF));
        c.V1 = ram.ReadU16(c.S0 + 0x0080);
        c.V0 = ram.ReadU16(c.S0 + 0x0002);
        c.V1 = c.V1 >> 1;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 - 0x4;
        ram.WriteU16(c.A1 + 0x0020, (ushort)(c.V0 & 0xFFFF));
        ram.WriteU16(c.A1 + 0x0008, (ushort)(c.V0 & 0xFFFF));
        c.V1 = ram.ReadU16(c.S0 + 0x0080);
        c.V0 = ram.ReadU16(c.S0 + 0x0002);
        ram.WriteU8(c.A1 + 0x0028, (byte)0);
        ram.WriteU8(c.A1 + 0x001C, (byte)0);
        ram.WriteU8(c.A1 + 0x0010, (byte)0);
        ram.WriteU8(c.A1 + 0x0004, (byte)0);
        ram.WriteU8(c.A1 + 0x0029, (byte)0);
        ram.WriteU8(c.A1 + 0x001D, (byte)0);
        ram.WriteU8(c.A1 + 0x0011, (byte)0);
        ram.WriteU8(c.A1 + 0x0005, (byte)0);
        ram.WriteU8(c.A1 + 0x002A, (byte)0);
        ram.WriteU8(c.A1 + 0x001E, (byte)0);
        ram.WriteU8(c.A1 + 0x0012, (byte)0);
        ram.WriteU8(c.A1 + 0x0006, (byte)0);
        c.V1 = c.V1 >> 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x4;
        ram.WriteU16(c.A1 + 0x002C, (ushort)(c.V0 & 0xFFFF));
        ram.WriteU16(c.A1 + 0x0014, (ushort)(c.V0 & 0xFFFF));
        // The second record sits 4 above the top edge (y - h/2 - 4) and the rest sit 4 below the
        // bottom (y + h/2 + 4), with the 0x80 bytes placed as in step 2.
        c.V0 = 0x1;
        if (c.A2 != c.V0) {
            goto L_801AFF58;
        }
        c.V1 = ram.ReadU16(c.S0 + 0x0082);
        c.V0 = ram.ReadU16(c.S0 + 0x0006);
        ram.WriteU8(c.A1 + 0x002A, (byte)(c.A0 & 0xFF));
        ram.WriteU8(c.A1 + 0x001E, (byte)(c.A0 & 0xFF));
        ram.WriteU8(c.A1 + 0x0012, (byte)(c.A0 & 0xFF));
        ram.WriteU8(c.A1 + 0x0006, (byte)(c.A0 & 0xFF));
        c.V1 = c.V1 >> 1;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 - 0x4;
        goto L_801AFF7C;
        L_801AFF58:
        c.V1 = ram.ReadU16(c.S0 + 0x0082);
        c.V0 = ram.ReadU16(c.S0 + 0x0006);
        ram.WriteU8(c.A1 + 0x0029, (byte)(c.A0 & 0xFF));
        ram.WriteU8(c.A1 + 0x001D, (byte)(c.A0 & 0xFF));
        ram.WriteU8(c.A1 + 0x0011, (byte)(c.A0 & 0xFF));
        ram.WriteU8(c.A1 + 0x0005, (byte)(c.A0 & 0xFF));
        c.V1 = c.V1 >> 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x4;
        L_801AFF7C:
        ram.WriteU16(c.A1 + 0x002E, (ushort)(c.V0 & 0xFFFF));
        ram.WriteU16(c.A1 + 0x0022, (ushort)(c.V0 & 0xFFFF));
        ram.WriteU16(c.A1 + 0x0016, (ushort)(c.V0 & 0xFFFF));
        ram.WriteU16(c.A1 + 0x000A, (ushort)(c.V0 & 0xFFFF));
        // These records end with 0x1FC at 0x26 and 0x11 at 0x32, and once the walk ends the step
        // advances.
        c.V0 = 0x1FC;
        ram.WriteU16(c.A1 + 0x0026, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x11;
        ram.WriteU16(c.A1 + 0x0032, (ushort)(c.V0 & 0xFFFF));
        L_801AFF98:
        c.A1 = ram.ReadU32(c.A1 + 0x0000);
        if (c.A1 == 0) {
            goto L_801AFFB0;
        }
        c.A2 = c.A2 + 1;
        goto L_801AFE58;
        L_801AFFB0:
        c.A2 = c.A2 + 1;
        L_801AFFB4:
        c.V0 = ram.ReadU16(c.S0 + 0x002C);
        c.V0 = c.V0 + 0x1;
        goto L_801B01A4;
        L_801AFFD0:
        c.V0 = ram.ReadU16(c.S0 + 0x0080);
        c.V1 = ram.ReadU16(c.S0 + 0x0082);
        c.V0 = c.V0 >> 1;
        long area = (long) (int) c.V0 * (long) (int) c.V1;
        c.LO = (uint) area;
        c.HI = (uint) (area >> 32);
        c.S2 = 0x80080000;
        c.S2 -= 0x101C;
        c.S1 = c.S2;
        c.A0 = ram.ReadU32(c.S0 + 0x007C);
        c.A2 = 0;
        c.V0 = c.LO;
        ram.WriteU16(c.SP + 0x0028, (ushort)0);
        if ((int) c.V0 <= 0) {
            goto L_801B0038;
        }
        L_801B0000:
        Interrupts.Poll(c, m);
        ram.WriteU8(c.S1 + 0x0000, (byte)0);
        c.V0 = ram.ReadU16(c.S0 + 0x0080);
        c.V1 = ram.ReadU16(c.S0 + 0x0082);
        c.V0 = c.V0 >> 1;
        long loopArea = (long) (int) c.V0 * (long) (int) c.V1;
        c.LO = (uint) loopArea;
        c.HI = (uint) (loopArea >> 32);
        c.A2 = c.A2 + 0x1;
        c.V0 = c.LO;
        c.V0 = (int) c.A2 < (int) c.V0 ? 1u : 0u;
        if (c.V0 == 0) {
            goto L_801B0030;
        }
        c.S1 = c.S1 + 0x1;
        goto L_801B0000;
        L_801B0030:
        c.S1 = c.S1 + 0x1;
        c.S1 = c.S2;
        L_801B0038:
        c.S3 = 1;
        L_801B003C:
        Interrupts.Poll(c, m);
        c.V0 = ram.ReadU8(c.A0 + 0x0000);
        c.A1 = 0;
        if (c.V0 == 0) {
            goto L_801B0074;
        }
        c.A1 = c.SP + 0x0028;
        if (c.V0 != c.S3) {
            goto L_801B005C;
        }
        // The line start is always the buffer plus w·8, so a second 1 returns to the same place
        // rather than going further.
        c.V0 = ram.ReadU16(c.S0 + 0x0080);
        c.A0 = c.A0 + 0x1;
        ram.WriteU16(c.SP + 0x0028, (ushort)0);
        c.V0 = c.V0 << 3;
        c.S1 = c.S2 + c.V0;
        goto L_801B003C;
        L_801B005C:
        c.A3 = ram.ReadU16(c.S0 + 0x0080);
        c.A2 = c.S1;
        c.A3 = c.A3 >> 1;
        c.RA = 0x801B0070;
        RNO1_BlitChar(c, m);
        c.A0 = c.V0;
        goto L_801B003C;
        L_801B0074:
        c.A0 = c.S2;
        c.V0 = 0x180;
        ram.WriteU32(c.SP + 0x0010, c.V0);
        c.V0 = ram.ReadU16(c.S0 + 0x0080);
        c.A2 = 0;
        ram.WriteU32(c.SP + 0x0014, c.V0);
        c.V0 = ram.ReadU16(c.S0 + 0x0082);
        c.A3 = 0;
        ram.WriteU32(c.SP + 0x0018, c.V0);
        c.RA = 0x801B00A0;
        SoTN_main.LoadTPage(c, m);
        goto L_801B019C;
        L_801B00A8:
        c.V0 = ram.ReadU16(c.S0 + 0x0086);
        c.V1 = ram.ReadU32(c.S0 + 0x0064);
        c.V0 = c.V0 + 0x1;
        ram.WriteU16(c.S0 + 0x0086, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At += c.V0;
        c.A1 = ram.ReadU32(c.At + 0x6FEC);
        c.A2 = 0;
        if (c.A1 == 0) {
            goto L_801B0190;
        }
        L_801B00E4:
        Interrupts.Poll(c, m);
        if (c.A2 != 0) {
            goto L_801B0144;
        }
        // The grow amount is (h + 8)·f / 8 rounded toward zero, since 7 is added to negative
        // products before the shift; h = 0x10 gives 3 at f = 1 and 24 at f = 8.
        c.V0 = ram.ReadU16(c.S0 + 0x0082);
        c.V1 = ram.ReadU16(c.S0 + 0x0086);
        c.V0 = c.V0 + 0x8;
        long growBottom = (long) (int) c.V0 * (long) (int) c.V1;
        c.LO = (uint) growBottom;
        c.HI = (uint) (growBottom >> 32);
        c.V0 = c.LO;
        if ((int) c.V0 >= 0) {
            goto L_801B00FC;
        }
        c.V0 = c.V0 + 0x7;
        L_801B00FC:
        c.V0 = (uint) ((int) c.V0 >> 3);
        // The head's 0x2E/0x22 become its 0x0A plus the grow amount, and its byte at 0x12 drops by
        // 0x10 and is copied to 0x06.
        c.V1 = ram.ReadU16(c.A1 + 0x000A);
        c.A0 = ram.ReadU8(c.A1 + 0x0012);
        c.V1 = c.V1 + c.V0;
        c.A0 = c.A0 - 0x10;
        ram.WriteU16(c.A1 + 0x002E, (ushort)(c.V1 & 0xFFFF));
        ram.WriteU16(c.A1 + 0x0022, (ushort)(c.V1 & 0xFFFF));
        ram.WriteU8(c.A1 + 0x0012, (byte)(c.A0 & 0xFF));
        ram.WriteU8(c.A1 + 0x0006, (byte)(c.A0 & 0xFF));
        goto L_801B0178;
        L_801B0144:
        c.V0 = ram.ReadU16(c.S0 + 0x0082);
        c.V1 = ram.ReadU16(c.S0 + 0x0086);
        c.V0 = c.V0 + 0x8;
        long growTop = (long) (int) c.V0 * (long) (int) c.V1;
        c.LO = (uint) growTop;
        c.HI = (uint) (growTop >> 32);
        c.V0 = c.LO;
        if ((int) c.V0 >= 0) {
            goto L_801B015C;
        }
        c.V0 = c.V0 + 0x7;
        L_801B015C:
        c.V0 = (uint) ((int) c.V0 >> 3);
        // Later records move 0x16/0x0A to their 0x22 minus the grow amount, and the byte at 0x29
        // drops by 0x10 and is copied to 0x1D.
        c.V1 = ram.ReadU16(c.A1 + 0x0022);
        c.A0 = ram.ReadU8(c.A1 + 0x0029);
        c.V1 = c.V1 - c.V0;
        c.A0 = c.A0 - 0x10;
        ram.WriteU16(c.A1 + 0x0016, (ushort)(c.V1 & 0xFFFF));
        ram.WriteU16(c.A1 + 0x000A, (ushort)(c.V1 & 0xFFFF));
        ram.WriteU8(c.A1 + 0x0029, (byte)(c.A0 & 0xFF));
        ram.WriteU8(c.A1 + 0x001D, (byte)(c.A0 & 0xFF));
        L_801B0178:
        c.A1 = ram.ReadU32(c.A1 + 0x0000);
        if (c.A1 == 0) {
            goto L_801B018C;
        }
        c.A2 = c.A2 + 1;
        goto L_801B00E4;
        L_801B018C:
        c.A2 = c.A2 + 1;
        L_801B0190:
        c.V1 = ram.ReadU16(c.S0 + 0x0086);
        c.V0 = 0x8;
        if (c.V1 != c.V0) {
            goto L_801B020C;
        }
        L_801B019C:
        c.V0 = ram.ReadU16(c.S0 + 0x002C);
        ram.WriteU16(c.S0 + 0x0086, (ushort)0);
        c.V0 = c.V0 + 0x1;
        L_801B01A4:
        ram.WriteU16(c.S0 + 0x002C, (ushort)(c.V0 & 0xFFFF));
        goto L_801B020C;
        L_801B01AC:
        c.V1 = ram.ReadU32(c.S0 + 0x0064);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At += c.V0;
        ram.WriteU16(c.At + 0x701E, (ushort)0);
        // 0x86 counts frames, and the entity is removed on the first frame it exceeds the value at
        // 0x30; with the default 0x60 that is the 97th frame.
        c.V0 = ram.ReadU16(c.S0 + 0x0086);
        c.V0 = c.V0 + 0x1;
        ram.WriteU16(c.S0 + 0x0086, (ushort)(c.V0 & 0xFFFF));
        c.V1 = ram.ReadU16(c.S0 + 0x0086);
        c.V0 = ram.ReadU16(c.S0 + 0x0030);
        c.V0 = c.V0 < c.V1 ? 1u : 0u;
        if (c.V0 == 0) {
            goto L_801B020C;
        }
        c.A0 = c.S0;
        c.RA = 0x801B0204;
        DestroyEntity_rno1(c, m);
        L_801B020C:
        c.RA = ram.ReadU32(c.SP + 0x0048);
        c.S3 = ram.ReadU32(c.SP + 0x0044);
        c.S2 = ram.ReadU32(c.SP + 0x0040);
        c.S1 = ram.ReadU32(c.SP + 0x003C);
        c.S0 = ram.ReadU32(c.SP + 0x0038);
        c.SP += 0x50;
    }
}
