/*
 * Runs one step of a per-frame routine for the record whose address arrives in A0. It reads a step
 * value at offset 44 and, when that value is below 5, loads a code address from a five-word table
 * at 0x801B586C. It then runs the switch block labelled with that address. Several blocks write a
 * new step to offset 44 of S0 or S1, so later calls take other blocks. Blocks that end in `break`
 * fall to the shared epilogue, while the others finish in func_801D3D2C or in the local
 * PrepareGeometry and return early. The CpuContext registers, the memory image and the scratch
 * slots in the stack frame are the state every block and helper shares.
 */
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_are
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801D4AA4_are(ZalriVel.Runtime.Context.CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if m is not a PSMemory, since the typed halfword,
        // byte and word accessors used below are reached through it.
        var mem = (PSMemory)m; 
        // This reserves a 24-byte frame, with S0 stored at SP+16 and RA at SP+20. The epilogue
        // reads both back and releases the same 24 bytes, so these offsets and that size must stay
        // matched with it.
        c.SP = c.SP - 24;
        mem.WriteU32((c.SP + 16), c.S0);
        // From here S0 holds the incoming record address, and every S0-relative offset, positive
        // or negative, is taken from it.
        c.S0 = c.A0;
        mem.WriteU32((c.SP + 20), c.RA);
        // The halfword at S0-732 is copied to S0+20 before any test, so this copy happens on every
        // call, including calls whose step skips the table.
        c.V0 = mem.ReadU16((c.S0 - 732));
        c.V1 = mem.ReadU16((c.S0 + 44));
        mem.WriteU16((c.S0 + 20), (ushort)(c.V0));
        // The compare is unsigned on a zero-extended halfword. A step of 7, for example, gives 0
        // and goes straight to the epilogue with only the S0+20 copy done.
        c.V0 = (c.V1 < 5) ? 1U : 0;
        if (c.V0 == 0)
        {
            // The shift happens on both paths, but on this one its result goes unused.
            c.V0 = c.V1 << 2;
        }
        else
        {
            // Each table entry is a 4-byte word, so step 3 reads 0x801B0000 + 0x586C + 12 =
            // 0x801B5878.
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32((c.At + 0x586C));
            // Each case label is a code address that a table entry can hold. Any address not
            // listed is handed to Dispatcher.Call in the default arm.
            var target = c.V0;
            // Dispatch jump table
            switch (target)
            {
                // This block fills the record from the descriptor at 0x80180000 + 3156 =
                // 0x80180C54 and then chooses settings by the halfword at S0+48.
                case 0x801D29F8:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 3156;
                    // RA is loaded with the return address of each call site before the call, so a
                    // callee that saves or inspects RA sees the value it expects.
                    c.RA = 0x801D2A08;
                    InitializeEntity_are(c, m);
                    // The variant is read only after InitializeEntity_are returns, so it sees
                    // whatever that call left at S0+48.
                    c.V1 = mem.ReadU16((c.S0 + 48));
                    // These defaults are 32766 at +62 and zero bytes at +70 and +71. Variant 0
                    // later overwrites both bytes with 4.
                    c.V0 = 32766;
                    mem.WriteU16((c.S0 + 62), (ushort)(c.V0));
                    c.V0 = 1;
                    mem.WriteU8((c.S0 + 70), (byte)(0));
                    mem.WriteU8((c.S0 + 71), (byte)(0));
                    // Variant 1 writes 181 at +36 and 4 at +86, and moves the step at +44 to 2.
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 181;
                        mem.WriteU16((c.S0 + 36), (ushort)(c.V0));
                        c.V0 = 4;
                        mem.WriteU16((c.S0 + 86), (ushort)(c.V0));
                        c.V0 = 2;
                        mem.WriteU16((c.S0 + 44), (ushort)(c.V0));
                        break;
                    }
                    // V1 is a zero-extended halfword and 1 was handled above, so only 0 passes
                    // this signed test, and the inner check against 0 then always holds.
                    c.V0 = ((int)c.V1 < 2) ? 1U : 0;
                    if (c.V0 != 0)
                    {
                        c.V0 = 178;
                        if (c.V1 == 0)
                        {
                            // V1 is reused for the value 1 and V0 for 4. The result is +86 = +44 =
                            // 1, with both bytes +70 and +71 set to 4.
                            c.V1 = 1;
                            mem.WriteU16((c.S0 + 36), (ushort)(c.V0));
                            c.V0 = 2048;
                            mem.WriteU16((c.S0 + 176), (ushort)(c.V0));
                            c.V0 = 4;
                            mem.WriteU16((c.S0 + 86), (ushort)(c.V1));
                            mem.WriteU16((c.S0 + 44), (ushort)(c.V1));
                            mem.WriteU8((c.S0 + 70), (byte)(c.V0));
                            mem.WriteU8((c.S0 + 71), (byte)(c.V0));
                        }
                        break;
                    }
                    // Variants 2 and 3 share the tail at the bottom of this block. Each sets +86
                    // and +36, then sets the step to 3 or 4 and sets bit 2 in byte +25.
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 9;
                        mem.WriteU16((c.S0 + 86), (ushort)(c.V0));
                        c.V0 = 173;
                        mem.WriteU16((c.S0 + 36), (ushort)(c.V0));
                        c.V0 = mem.ReadU8((c.S0 + 25));
                        c.V1 = 3;
                    }
                    else
                    {
                        c.V0 = 3;
                        if (c.V1 != c.V0)
                        {
                            // Any variant above 3 keeps only the defaults written earlier; this 10
                            // stays in V0 and is never stored.
                            c.V0 = 10;
                            break;
                        }
                        c.V0 = 10;
                        mem.WriteU16((c.S0 + 86), (ushort)(c.V0));
                        c.V0 = 174;
                        mem.WriteU16((c.S0 + 36), (ushort)(c.V0));
                        c.V0 = mem.ReadU8((c.S0 + 25));
                        c.V1 = 4;
                    }
                    // V1 holds 3 or 4 here, depending on which of the two branches above ran.
                    mem.WriteU16((c.S0 + 44), (ushort)(c.V1));
                    // The OR keeps the byte's other bits, so 0x21 becomes 0x25.
                    c.V0 = c.V0 | 4;
                    mem.WriteU8((c.S0 + 25), (byte)(c.V0));
                    break;
                case 0x801D2AE0:
                    // The sign-extended halfword at S0-102 selects the settings. A value of 18
                    // writes 17 at +86 and 1536 at +176; anything else writes 1 and 2048.
                    c.V1 = (uint)(short)mem.ReadU16((c.S0 - 102));
                    c.V0 = 18;
                    // A0 is set here, before the branch, and stays S0-188 as the first argument of
                    // func_801CD78C_are.
                    c.A0 = c.S0 - 188;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 1;
                        mem.WriteU16((c.S0 + 86), (ushort)(c.V0));
                        c.V0 = 2048;
                    }
                    else
                    {
                        c.V0 = 17;
                        mem.WriteU16((c.S0 + 86), (ushort)(c.V0));
                        c.V0 = 1536;
                    }
                    mem.WriteU16((c.S0 + 176), (ushort)(c.V0));
                    c.A1 = 14;
                    // A2 is read back from +176 as a sign-extended 16-bit value, which is 2048 or
                    // 1536 as just written.
                    c.A2 = (uint)(short)mem.ReadU16((c.S0 + 176));
                    c.A3 = c.S0;
                    c.RA = 0x801D2B20;
                    func_801CD78C_are(c, m);
                    break;
                case 0x801D2B28:
                    // Only the value 11 at S0-1084 selects 19 and 181. Every other value, 9
                    // included, reaches the shared writes of 4 and 179 below.
                    c.V1 = mem.ReadU16((c.S0 - 1084));
                    c.V0 = 9;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 11;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 19;
                            mem.WriteU16((c.S0 + 86), (ushort)(c.V0));
                            c.V0 = 181;
                            mem.WriteU16((c.S0 + 36), (ushort)(c.V0));
                            break;
                        }
                    }
                    c.V0 = 4;
                    mem.WriteU16((c.S0 + 86), (ushort)(c.V0));
                    c.V0 = 179;
                    mem.WriteU16((c.S0 + 36), (ushort)(c.V0));
                    break;
                case 0x801D2B68:
                    // Both branches load 9 into V0, but +86 receives 0 when S0-102 holds 18 and 9
                    // otherwise.
                    c.V1 = (uint)(short)mem.ReadU16((c.S0 - 102));
                    c.V0 = 18;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 9;
                        mem.WriteU16((c.S0 + 86), (ushort)(0));
                    }
                    else
                    {
                        c.V0 = 9;
                        mem.WriteU16((c.S0 + 86), (ushort)(c.V0));
                    }
                    break;
                case 0x801D2B80:
                    // +86 is first set to 24 or 10 from S0-1460. The S0-102 test below can then
                    // replace it with 0, so that second test takes precedence.
                    c.V1 = mem.ReadU16((c.S0 - 1460));
                    c.V0 = 9;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 24;
                    }
                    else
                    {
                        c.V0 = 10;
                    }
                    mem.WriteU16((c.S0 + 86), (ushort)(c.V0));
                    c.V1 = (uint)(short)mem.ReadU16((c.S0 - 102));
                    c.V0 = 18;
                    if (c.V1 == c.V0)
                    {
                        mem.WriteU16((c.S0 + 86), (ushort)(0));
                    }
                    break;
                // This block and all that follow address the record through S1, not through S0.
                case 0x801D33A8:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 3156;
                    c.RA = 0x801D33B8;
                    InitializeEntity_are(c, m);
                    c.A0 = 4;
                    c.V0 = 7;
                    // The writes are 7 at +86 and 180 at +36, and the OR sets bit 2 of byte +25
                    // while keeping its other bits.
                    mem.WriteU16((c.S1 + 86), (ushort)(c.V0));
                    c.V0 = mem.ReadU8((c.S1 + 25));
                    c.V1 = 180;
                    mem.WriteU16((c.S1 + 36), (ushort)(c.V1));
                    c.V0 = c.V0 | 4;
                    mem.WriteU8((c.S1 + 25), (byte)(c.V0));
                    // The call target is the function pointer stored at 0x80040000 - 14408 =
                    // 0x8003C7B8, called with A0 = 4 and A1 = 10.
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32((c.V0 - 14408));
                    c.A1 = 10;
                    c.RA = 0x801D33EC;
                    Dispatcher.Call(c, m, c.V0);
                    // The low 16 bits of the result are sign-extended, so a returned 0xFFFF
                    // becomes -1. That value destroys the record at S1 and ends through
                    // func_801D3D2C.
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFF;
                    if (c.A0 == c.V0)
                    {
                        c.V0 = c.A0 << 1;
                        c.A0 = c.S1;
                        c.RA = 0x801D3408;
                        DestroyEntity_are(c, m);
                        func_801D3D2C(c, m);
                        return;
                    }
                    // The shifts and adds multiply the index by 52: 2A+A = 3A, then 12A, then 13A,
                    // then 52A. Index 3 gives 156, so S0 = 0x80086FEC + 156.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 28652;
                    c.S0 = c.V0 + c.V1;
                    c.V0 = mem.ReadU32((c.S1 + 52));
                    c.V1 = 0x800000;
                    // The index is stored at S1+100 and the derived address at S1+124. The OR sets
                    // 0x800000 in the word at S1+52 and keeps its other flags.
                    mem.WriteU32((c.S1 + 100), (uint)(c.A0));
                    mem.WriteU32((c.S1 + 124), (uint)(c.S0));
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32((c.S1 + 52), (uint)(c.V0));
                    // The loop fills each record of a chain linked through the word at offset 0 of
                    // each record. It stops when that link reads 0.
                    if (c.S0 != 0)
                    {
                        // These constants are loaded into registers once, and every record in the
                        // chain receives the same values.
                        c.T4 = 19;
                        c.T3 = 551;
                        c.T1 = 104;
                        c.T0 = 110;
                        c.A3 = 72;
                        c.A2 = 78;
                        c.T2 = 128;
                        // +26 is written here for the first record and at the bottom of the loop
                        // for each next one, so no record in the chain misses it.
                        mem.WriteU16((c.S0 + 26), (ushort)(c.T4));
                        while (true)
                        {
                            // Interrupts are polled once per record, because the chain has no
                            // fixed length.
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            mem.WriteU16((c.S0 + 14), (ushort)(c.T3));
                            mem.WriteU8((c.S0 + 36), (byte)(c.T1));
                            mem.WriteU8((c.S0 + 12), (byte)(c.T1));
                            mem.WriteU8((c.S0 + 48), (byte)(c.T0));
                            mem.WriteU8((c.S0 + 24), (byte)(c.T0));
                            mem.WriteU8((c.S0 + 25), (byte)(c.A3));
                            mem.WriteU8((c.S0 + 13), (byte)(c.A3));
                            mem.WriteU8((c.S0 + 49), (byte)(c.A2));
                            mem.WriteU8((c.S0 + 37), (byte)(c.A2));
                            mem.WriteU8((c.S0 + 31), (byte)(0));
                            // The halfword at S1+2 goes into +8 of the record, and 128 goes into
                            // +10.
                            c.V1 = mem.ReadU16((c.S1 + 2));
                            c.V0 = 182;
                            mem.WriteU16((c.S0 + 10), (ushort)(c.T2));
                            mem.WriteU16((c.S0 + 38), (ushort)(c.V0));
                            mem.WriteU16((c.S0 + 8), (ushort)(c.V1));
                            // The word at +8 is read only after both its halfwords are written. It
                            // is then copied to +20, +32 and +44, so all four slots hold the same
                            // pair.
                            c.V1 = mem.ReadU32((c.S0 + 8));
                            c.A0 = mem.ReadU32((c.S0 + 8));
                            c.A1 = mem.ReadU32((c.S0 + 8));
                            c.V0 = 2;
                            mem.WriteU16((c.S0 + 50), (ushort)(c.V0));
                            mem.WriteU32((c.S0 + 20), (uint)(c.V1));
                            mem.WriteU32((c.S0 + 32), (uint)(c.A0));
                            mem.WriteU32((c.S0 + 44), (uint)(c.A1));
                            // S1+160 is overwritten on each pass, so after the loop it points at
                            // the last record in the chain.
                            mem.WriteU32((c.S1 + 160), (uint)(c.S0));
                            c.S0 = mem.ReadU32((c.S0));
                            if (c.S0 == 0) break;
                            mem.WriteU16((c.S0 + 26), (ushort)(c.T4));
                        }
                    }
                    // This block returns through PrepareGeometry and skips the epilogue.
                    PrepareGeometry();
                    return;
                case 0x801D34E0:
                case 0x801D34F8:
                    // Both entry addresses share the calls below. The second adds
                    // func_us_801D5250_are, passes 2048 instead of 256 to 0x801D2DA8, and leaves
                    // 512 instead of 256 in A0.
                    if (target == 0x801D34E0)
                    {
                        c.RA = 0x801D34E8;
                        func_us_801D4E30_are(c, m);
                        c.A0 = 256;
                        c.RA = 0x801D34F0;
                        Dispatcher.Call(c, m, 0x801D2DA8);
                        c.A0 = 256;
                    }
                    else
                    {
                        c.RA = 0x801D3500;
                        func_us_801D4E30_are(c, m);
                        c.RA = 0x801D3508;
                        func_us_801D5250_are(c, m);
                        c.A0 = 2048;
                        c.RA = 0x801D3510;
                        Dispatcher.Call(c, m, 0x801D2DA8);
                        // This A0 value is the argument of func_us_801D5074_are at the shared call
                        // that follows.
                        c.A0 = 512;
                    }
                    c.RA = 0x801D351C;
                    func_us_801D5074_are(c, m);
                    c.RA = 0x801D3524;
                    func_us_801D5250_are(c, m);
                    c.RA = 0x801D352C;
                    func_us_801D51EC_are(c, m);
                    c.RA = 0x801D3534;
                    func_us_801D5384_are(c, m);
                    func_801D3D2C(c, m);
                    return;
                case 0x801D353C:
                    // S2 points at the sub-block starting at S1+752, and its +2, +6 and +64 fields
                    // are written below.
                    c.S2 = c.S1 + 752;
                    c.RA = 0x801D3544;
                    func_us_801D4E30_are(c, m);
                    c.RA = 0x801D354C;
                    func_us_801D4FCC_are(c, m);
                    c.RA = 0x801D3554;
                    func_us_801D5250_are(c, m);
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    // The probe position comes from the last chain record, which S1+160 points to:
                    // its halfwords at +8 and +10 are read sign-extended.
                    c.S0 = mem.ReadU32((c.S1 + 160));
                    c.V0 = 0x80040000;
                    // The callee is the function pointer at 0x8003C7BC, called with A0 = S5, A1 =
                    // S4 + 10, A2 = the frame buffer at SP+16 and A3 = 0. Its results are read
                    // from SP+16 and SP+40.
                    c.V0 = mem.ReadU32((c.V0 - 14404));
                    c.S5 = (uint)(short)mem.ReadU16((c.S0 + 8));
                    c.S4 = (uint)(short)mem.ReadU16((c.S0 + 10));
                    c.A0 = c.S5;
                    c.A1 = c.S4 + 10;
                    c.RA = 0x801D357C;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32((c.SP + 16));
                    // Bit 0 of the word the callee left at SP+16 selects the branch.
                    c.V0 = c.V0 & 1;
                    c.V1 = 0xFFFC0000;
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU16((c.S1 + 20));
                        // When the bit is clear, the halfword at +132 moves by +128 if S1+20 is
                        // nonzero and by -128 otherwise, since 0xFFFFFF80 truncates to 0xFF80.
                        c.V0 = mem.ReadU16((c.S1 + 132)) + ((c.V0 != 0) ? 128U : 0xFFFFFF80);
                        mem.WriteU16((c.S1 + 132), (ushort)(c.V0));
                    }
                    else
                    {
                        // When the bit is set, the word at SP+40 is added to S4, so the stored
                        // position is corrected by the callee's result.
                        c.V0 = mem.ReadU32((c.SP + 40));
                        mem.WriteU32((c.S1 + 764), (uint)(c.V1));
                        c.V1 = mem.ReadU16((c.S1 + 20));
                        c.S4 = c.S4 + c.V0;
                        if (c.V1 == 0)
                        {
                            c.V0 = 24576;
                        }
                        else
                        {
                            c.V0 = 0xFFFFA000;
                        }
                        // +760 receives 24576 when S1+20 is 0 and -24576 otherwise, while +764 was
                        // just set to 0xFFFC0000.
                        mem.WriteU32((c.S1 + 760), (uint)(c.V0));
                        c.A0 = 1889;
                        mem.WriteU8((c.S1 + 156), (byte)(0));
                        c.RA = 0x801D35C4;
                        PlaySfxPositional_are(c, m);
                        c.V0 = 0x80040000;
                        // This calls the function pointer at 0x8003C7C0 with A0 = 1, and
                        // afterwards the step at S1+44 becomes 13.
                        c.V0 = mem.ReadU32((c.V0 - 14400));
                        c.A0 = 1;
                        c.RA = 0x801D35D8;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = 13;
                        mem.WriteU16((c.S1 + 44), (ushort)(c.V0));
                    }
                    // These are the halfwords at S1+754 and S1+758, which the block for 0x801D3638
                    // reads back as its probe coordinates.
                    mem.WriteU16((c.S2 + 2), (ushort)(c.S5));
                    mem.WriteU16((c.S2 + 6), (ushort)(c.S4));
                    c.V0 = 0x80040000;
                    // The pointer stored at 0x80040000 - 14328 = 0x8003C808 is followed, and its
                    // halfword at +3926 is copied to S1+816.
                    c.V0 = mem.ReadU32((c.V0 - 14328));
                    c.V0 = mem.ReadU16((c.V0 + 3926));
                    mem.WriteU16((c.S2 + 64), (ushort)(c.V0));
                    c.RA = 0x801D3630;
                    func_us_801D51EC_are(c, m);
                    func_801D3D2C(c, m);
                    return;
                case 0x801D3638:
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    // Each call adds +760 to +752 and +764 to +756, then raises +764 by 16384. For
                    // example, 0xFFFC0000 (-262144) becomes -245760.
                    c.V0 = mem.ReadU32((c.S1 + 752));
                    c.V1 = mem.ReadU32((c.S1 + 760));
                    c.A1 = mem.ReadU32((c.S1 + 764));
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU32((c.S1 + 752), (uint)(c.V0));
                    // A0 and A1 are read after the adds above, so the probe uses the updated +754
                    // and +758.
                    c.A0 = (uint)(short)mem.ReadU16((c.S1 + 754));
                    c.V0 = mem.ReadU32((c.S1 + 756));
                    c.V1 = mem.ReadU32((c.S1 + 764));
                    c.V0 = c.V0 + c.A1;
                    mem.WriteU32((c.S1 + 756), (uint)(c.V0));
                    c.A1 = (uint)(short)mem.ReadU16((c.S1 + 758));
                    c.V1 = c.V1 + 16384;
                    mem.WriteU32((c.S1 + 764), (uint)(c.V1));
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32((c.V0 - 14404));
                    c.A1 = c.A1 + 10;
                    c.RA = 0x801D3688;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32((c.SP + 16));
                    c.V0 = c.V0 & 1;
                    // A set bit 0 moves +758 by the halfword at SP+40, and what follows depends on
                    // whether byte +156 is still 0.
                    if (c.V0 != 0)
                    {
                        c.A0 = 1889;
                        c.RA = 0x801D36A4;
                        PlaySfxPositional_are(c, m);
                        c.V0 = mem.ReadU16((c.S1 + 758));
                        c.V1 = mem.ReadU16((c.SP + 40));
                        c.A0 = mem.ReadU8((c.S1 + 156));
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16((c.S1 + 758), (ushort)(c.V0));
                        if (c.A0 == 0)
                        {
                            // The first hit sets +764 to minus half its value, rounded toward
                            // zero: adding the sign bit before the arithmetic shift turns -5 into
                            // -2, not -3. The hit counter in +156 then becomes 1.
                            c.V0 = mem.ReadU8((c.S1 + 156));
                            c.V1 = mem.ReadU32((c.S1 + 764));
                            c.V0 = c.V0 + 1;
                            c.V1 = 0u - c.V1;
                            c.A0 = c.V1 >> 31;
                            c.V1 = c.V1 + c.A0;
                            c.V1 = (uint)((int)c.V1 >> 1);
                            mem.WriteU32((c.S1 + 764), (uint)(c.V1));
                            mem.WriteU8((c.S1 + 156), (byte)(c.V0));
                        }
                        else
                        {
                            // A second hit writes step 14 at both S1-896 and S1+44, zeroes S1-894
                            // and clears the counter in +156.
                            c.V0 = 14;
                            mem.WriteU16((c.S1 - 894), (ushort)(0));
                            mem.WriteU16((c.S1 - 896), (ushort)(c.V0));
                            mem.WriteU16((c.S1 + 44), (ushort)(c.V0));
                            mem.WriteU8((c.S1 + 156), (byte)(0));
                        }
                    }
                    c.RA = 0x801D3700;
                    func_us_801D4E30_are(c, m);
                    c.V0 = mem.ReadU8((c.S1 + 156));
                    // A0 for func_us_801D5074_are is 384 while byte +156 is nonzero, and 0
                    // otherwise.
                    c.A0 = 0;
                    if (c.V0 != 0)
                    {
                        c.A0 = 384;
                    }
                    c.RA = 0x801D371C;
                    func_us_801D5074_are(c, m);
                    c.RA = 0x801D3724;
                    func_us_801D5250_are(c, m);
                    c.RA = 0x801D372C;
                    func_us_801D51EC_are(c, m);
                    func_801D3D2C(c, m);
                    return;
                case 0x801D3734:
                    c.RA = 0x801D373C;
                    func_us_801D4E30_are(c, m);
                    c.RA = 0x801D3744;
                    func_us_801D52E0_are(c, m);
                    // A nonzero result from func_us_801D52E0_are is stored at +132 before
                    // func_us_801D4FCC_are runs.
                    if (c.V0 != 0)
                    {
                        mem.WriteU16((c.S1 + 132), (ushort)(c.V0));
                        c.RA = 0x801D3754;
                        func_us_801D4FCC_are(c, m);
                    }
                    c.A0 = 384;
                    c.RA = 0x801D375C;
                    Dispatcher.Call(c, m, 0x801D2DA8);
                    c.A0 = 256;
                    c.RA = 0x801D3764;
                    func_us_801D5074_are(c, m);
                    c.RA = 0x801D376C;
                    func_us_801D5250_are(c, m);
                    c.RA = 0x801D3774;
                    func_us_801D51EC_are(c, m);
                    c.RA = 0x801D377C;
                    func_us_801D5384_are(c, m);
                    // Spawning continues only when byte +156 shares no bit with the word at
                    // 0x80040000 - 13928 = 0x8003C998.
                    c.V0 = mem.ReadU8((c.S1 + 156));
                    c.V1 = 0x80040000;
                    c.V1 = mem.ReadU32((c.V1 - 13928));
                    c.V0 = c.V0 & c.V1;
                    c.S2 = c.S1 + 752;
                    if (c.V0 != 0)
                    {
                        func_801D3D2C(c, m);
                        return;
                    }
                    c.A0 = 0x80080000;
                    // The allocation range is 0x8007D858 to 0x8007D858 + 6016.
                    c.A0 = c.A0 - 10152;
                    c.V0 = mem.ReadU8((c.S1 + 156));
                    c.A1 = c.A0 + 6016;
                    // The counter is increased before allocation, so it advances even when
                    // AllocEntity_are returns 0.
                    c.V0 = c.V0 + 1;
                    mem.WriteU8((c.S1 + 156), (byte)(c.V0));
                    c.RA = 0x801D37B4;
                    AllocEntity_are(c, m);
                    c.S0 = c.V0;
                    c.A0 = 6;
                    if (c.S0 == 0)
                    {
                        func_801D3D2C(c, m);
                        return;
                    }
                    // The new record is created from the sub-block at S1+752 with type argument 6.
                    // Its +48 is set to 16, its +36 to S1+788 plus 2, and its +6 is moved by 10.
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 0x801D37CC;
                    CreateEntityFromEntity_are(c, m);
                    c.V0 = mem.ReadU16((c.S1 + 788));
                    c.V1 = 16;
                    mem.WriteU16((c.S0 + 48), (ushort)(c.V1));
                    c.V1 = mem.ReadU16((c.S0 + 6));
                    c.V0 = c.V0 + 2;
                    c.V1 = c.V1 + 10;
                    mem.WriteU16((c.S0 + 36), (ushort)(c.V0));
                    mem.WriteU16((c.S0 + 6), (ushort)(c.V1));
                    func_801D3D2C(c, m);
                    return;
                case 0x801D37F0:
                case 0x801D3800:
                    // The first entry address also sets +764 to 0xFFF40000 and the step to 17
                    // before the shared update.
                    if (target == 0x801D37F0)
                    {
                        c.V0 = 0xFFF40000;
                        mem.WriteU32((c.S1 + 764), (uint)(c.V0));
                        c.V0 = 17;
                        mem.WriteU16((c.S1 + 44), (ushort)(c.V0));
                    }
                    // +756 accumulates +764, and +764 then grows by 8192 per call.
                    c.V0 = mem.ReadU32((c.S1 + 756));
                    c.V1 = mem.ReadU32((c.S1 + 764));
                    c.A0 = (uint)(short)mem.ReadU16((c.S1 + 6));
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU32((c.S1 + 756), (uint)(c.V0));
                    c.V0 = mem.ReadU32((c.S1 + 764));
                    c.V1 = (uint)(short)mem.ReadU16((c.S1 + 758));
                    c.V0 = c.V0 + 8192;
                    mem.WriteU32((c.S1 + 764), (uint)(c.V0));
                    // The test uses halfword +6 minus the updated halfword +758. For example, 100
                    // - 40 = 60 is 57 or more, so byte S1-805 becomes 1 and the step becomes 18.
                    c.V0 = c.A0 - c.V1;
                    c.V0 = ((int)c.V0 < 57) ? 1U : 0;
                    if (c.V0 != 0)
                    {
                        c.V0 = 1;
                    }
                    else
                    {
                        c.V0 = 1;
                        mem.WriteU8((c.S1 - 805), (byte)(c.V0));
                        c.V0 = 18;
                        mem.WriteU16((c.S1 + 44), (ushort)(c.V0));
                    }
                    c.RA = 0x801D3848;
                    func_us_801D4E30_are(c, m);
                    c.A0 = 0;
                    c.RA = 0x801D3850;
                    func_us_801D5074_are(c, m);
                    c.A0 = 0;
                    c.RA = 0x801D3858;
                    func_us_801D5074_are(c, m);
                    // 0xFFFFFC00 is passed to 0x801D2DA8 as -1024.
                    c.A0 = 0xFFFFFC00;
                    c.RA = 0x801D3860;
                    Dispatcher.Call(c, m, 0x801D2DA8);
                    c.RA = 0x801D3868;
                    func_us_801D51EC_are(c, m);
                    c.RA = 0x801D3870;
                    func_us_801D5384_are(c, m);
                    PrepareGeometry();
                    return;
                case 0x801D3878:
                case 0x801D388C:
                    // The first entry address also sets +796 = 16, +764 = 0 and step 19. The
                    // second address skips these writes and runs only the calls.
                    if (target == 0x801D3878)
                    {
                        c.V0 = 16;
                        mem.WriteU16((c.S1 + 796), (ushort)(c.V0));
                        c.V0 = 19;
                        mem.WriteU32((c.S1 + 764), (uint)(0));
                        mem.WriteU16((c.S1 + 44), (ushort)(c.V0));
                    }
                    c.RA = 0x801D3894;
                    func_us_801D4E30_are(c, m);
                    c.A0 = 512;
                    c.RA = 0x801D389C;
                    func_us_801D5074_are(c, m);
                    c.A0 = 0;
                    c.RA = 0x801D38A4;
                    Dispatcher.Call(c, m, 0x801D2DA8);
                    c.RA = 0x801D38AC;
                    func_us_801D5250_are(c, m);
                    c.RA = 0x801D38B4;
                    func_us_801D51EC_are(c, m);
                    PrepareGeometry();
                    return;
                case 0x801D38BC:
                    c.V0 = mem.ReadU16((c.S1 + 46));
                    c.S2 = c.S1 - 376;
                    // Setup runs while +46 is 0 and then increments it, so it runs once until +46
                    // is cleared again further down.
                    if (c.V0 == 0)
                    {
                        c.V0 = 0xFFFFFF00;
                        mem.WriteU16((c.S1 + 136), (ushort)(c.V0));
                        c.V0 = 3072;
                        mem.WriteU16((c.S1 + 130), (ushort)(c.V0));
                        c.V0 = mem.ReadU16((c.S1 + 46));
                        c.V1 = 16;
                        mem.WriteU16((c.S1 + 138), (ushort)(0));
                        mem.WriteU16((c.S1 + 140), (ushort)(0));
                        mem.WriteU16((c.S1 + 128), (ushort)(0));
                        mem.WriteU16((c.S1 + 144), (ushort)(c.V1));
                        c.V0 = c.V0 + 1;
                        mem.WriteU16((c.S1 + 46), (ushort)(c.V0));
                    }
                    c.V0 = mem.ReadU8((c.S1 + 157));
                    // The flag in +157 alternates. After a hit, the next call only clears it. A
                    // hit requires any of the top four bits of S1-246 to be set; it plays sound
                    // 1735 and keeps only the low 12 bits of S1-246.
                    if (c.V0 == 0)
                    {
                        c.V0 = (uint)(short)mem.ReadU16((c.S1 - 246));
                        c.V0 = c.V0 & 0xF000;
                        if (c.V0 != 0)
                        {
                            c.A0 = 1735;
                            c.RA = 0x801D3928;
                            PlaySfxPositional_are(c, m);
                            c.V0 = mem.ReadU16((c.S1 - 246));
                            c.V1 = 1;
                            mem.WriteU8((c.S1 + 157), (byte)(c.V1));
                            c.V0 = c.V0 & 4095;
                            mem.WriteU16((c.S1 - 246), (ushort)(c.V0));
                        }
                    }
                    else
                    {
                        mem.WriteU8((c.S1 + 157), (byte)(0));
                    }
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32((c.V0 - 14328));
                    // S2+132 is S1-244. The product with the table halfword is shifted right by 8
                    // and capped at that halfword: 128×300 gives 150, while 512×300 would give 600
                    // and is capped to 300.
                    c.V1 = (uint)(short)mem.ReadU16((c.S2 + 132));
                    c.A0 = (uint)(short)mem.ReadU16((c.V0 + 3926));
                    var product = (long)((int)c.V1) * (long)((int)c.A0); c.LO = (uint)product; c.HI = (uint)((ulong)product >> 32);
                    c.V0 = c.LO;
                    c.V1 = (uint)((int)c.V0 >> 8);
                    c.V0 = ((int)c.A0 < (int)c.V1) ? 1U : 0;
                    c.S2 = c.S1 - 376;
                    if (c.V0 != 0)
                    {
                        c.V1 = c.A0;
                    }
                    c.V0 = (uint)(short)mem.ReadU16((c.S1 - 244));
                    mem.WriteU16((c.S1 + 816), (ushort)(c.V1));
                    // +128 = (S1-244)×8 + 256, capped at 1024 after sign extension. An input of 80
                    // gives 896, and 100 gives 1056, which becomes 1024.
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 + 256;
                    mem.WriteU16((c.S1 + 128), (ushort)(c.V0));
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 1025) ? 1U : 0;
                    if (c.V0 != 0)
                    {
                        c.V0 = 1024;
                    }
                    else
                    {
                        c.V0 = 1024;
                        mem.WriteU16((c.S1 + 128), (ushort)(c.V0));
                    }
                    c.V0 = (uint)(short)mem.ReadU16((c.S1 - 244));
                    // SP+136 = (S1-244)×32, capped at 4096; 100 gives 3200. PrepareGeometry reads
                    // this slot.
                    c.V0 = c.V0 << 5;
                    mem.WriteU32((c.SP + 136), (uint)(c.V0));
                    c.V0 = ((int)c.V0 < 4097) ? 1U : 0;
                    c.V1 = 4096;
                    if (c.V0 == 0)
                    {
                        c.T5 = 4096;
                        mem.WriteU32((c.SP + 136), (uint)(c.T5));
                    }
                    c.A0 = (uint)(short)mem.ReadU16((c.S1 - 244));
                    // The shifts and adds compute 13×(S1-244), and SP+144 = (4096 - 13×value) >>
                    // 4, with a floor of 0. An input of 100 gives 2796 >> 4 = 174, while 320 gives
                    // a negative result and is stored as 0.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V1 = c.V1 - c.V0;
                    c.V0 = mem.ReadU16((c.S1 - 246));
                    c.V1 = (uint)((int)c.V1 >> 4);
                    mem.WriteU32((c.SP + 144), (uint)(c.V1));
                    mem.WriteU16((c.S1 + 130), (ushort)(c.V0));
                    if ((int)c.V1 < 0)
                    {
                        mem.WriteU32((c.SP + 144), (uint)(0));
                    }
                    // At S1-244 of 161 or more, +144 is added to +140. Once the new +140 leaves
                    // -256..256, the sign of +144 flips: 250 + 16 = 266 turns the step to -16.
                    c.V0 = ((int)c.A0 < 161) ? 1U : 0;
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU16((c.S1 + 140));
                        c.V1 = mem.ReadU16((c.S1 + 144));
                        c.V0 = c.V0 + c.V1;
                        c.V1 = c.V0 + 256;
                        c.V1 = c.V1 & 0xFFFF;
                        c.V1 = (c.V1 < 513) ? 1U : 0;
                        mem.WriteU16((c.S1 + 140), (ushort)(c.V0));
                        if (c.V1 == 0)
                        {
                            c.V0 = mem.ReadU16((c.S1 + 144));
                            c.V0 = 0u - c.V0;
                            mem.WriteU16((c.S1 + 144), (ushort)(c.V0));
                        }
                    }
                    c.V0 = mem.ReadU16((c.S1 + 130));
                    c.V0 = c.V0 & 4095;
                    // The unsigned compare passes only when the low 12 bits of +130 lie in
                    // 3329..3839. Any other value only prepares geometry.
                    c.V0 = c.V0 - 3329;
                    c.V0 = (c.V0 < 511) ? 1U : 0;
                    if (c.V0 == 0)
                    {
                        PrepareGeometry();
                        return;
                    }
                    c.V0 = (uint)(short)mem.ReadU16((c.S2 + 132));
                    c.V0 = ((int)c.V0 < 257) ? 1U : 0;
                    // This 1548 is the sound argument for the first PlaySfxPositional_are call
                    // below, used only if the S1-244 check passes.
                    c.A0 = 1548;
                    if (c.V0 != 0)
                    {
                        PrepareGeometry();
                        return;
                    }
                    c.V0 = mem.ReadU16((c.S2 + 130));
                    c.V0 = c.V0 & 4095;
                    // The low 12 bits minus 4096 give a negative angle, so 3400 becomes -696. The
                    // result goes to both S1-246 and S1+142.
                    c.V0 = c.V0 - 4096;
                    mem.WriteU16((c.S2 + 130), (ushort)(c.V0));
                    mem.WriteU16((c.S1 + 142), (ushort)(c.V0));
                    c.RA = 0x801D3A84;
                    PlaySfxPositional_are(c, m);
                    c.A0 = 1886;
                    c.RA = 0x801D3A8C;
                    PlaySfxPositional_are(c, m);
                    // Step 11 is written at S1-896 and S1+44, and S1-894 and +46 are zeroed, so a
                    // later return to the previous block reruns its setup.
                    c.V0 = 11;
                    mem.WriteU16((c.S1 - 896), (ushort)(c.V0));
                    mem.WriteU16((c.S1 - 894), (ushort)(0));
                    mem.WriteU16((c.S1 + 44), (ushort)(c.V0));
                    mem.WriteU16((c.S1 + 46), (ushort)(0));
                    PrepareGeometry();
                    return;
                case 0x801D3AA4:
                    // This block resets +140 and S1-242, sets S1-244 to 240, caps S1-246 at 3584
                    // and sets SP+144 to 96 for PrepareGeometry.
                    c.V0 = (uint)(short)mem.ReadU16((c.S1 - 246));
                    c.V1 = 240;
                    mem.WriteU16((c.S1 + 140), (ushort)(0));
                    mem.WriteU16((c.S1 - 242), (ushort)(0));
                    c.V0 = ((int)c.V0 < 3585) ? 1U : 0;
                    mem.WriteU16((c.S1 - 244), (ushort)(c.V1));
                    if (c.V0 == 0)
                    {
                        c.V0 = 3584;
                        mem.WriteU16((c.S1 - 246), (ushort)(c.V0));
                    }
                    c.V0 = mem.ReadU16((c.S1 - 246));
                    c.T5 = 96;
                    mem.WriteU32((c.SP + 144), (uint)(c.T5));
                    mem.WriteU16((c.S1 + 142), (ushort)(c.V0));
                    mem.WriteU16((c.S1 + 130), (ushort)(c.V0));
                    // +130 receives the capped copy, at most 2048, while +142 keeps the value
                    // taken before that cap.
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 2049) ? 1U : 0;
                    if (c.V0 != 0)
                    {
                        c.V0 = 2048;
                    }
                    else
                    {
                        c.V0 = 2048;
                        mem.WriteU16((c.S1 + 130), (ushort)(c.V0));
                    }
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32((c.V0 - 14328));
                    c.V0 = mem.ReadU16((c.V0 + 3926));
                    mem.WriteU16((c.S1 + 816), (ushort)(c.V0));
                    PrepareGeometry();
                    return;
                case 0x801D3B0C:
                    PrepareGeometry();
                    return;
                // This return also skips the epilogue, so the called code is left to consume the
                // frame as it stands.
                default: Dispatcher.Call(c, m, c.V0); return;
            }
        }
        // Only blocks that `break` and steps of 5 or more reach the epilogue, which restores S0
        // and RA and releases the 24-byte frame.
        c.RA = mem.ReadU32((c.SP + 20));
        c.S0 = mem.ReadU32((c.SP + 16));
        c.SP = c.SP + 24;
        return;

        // For steps 9 and 11 at S1+44, this sets the screen distance and offset, derives scale and
        // angle values, and calls RNO0_FindFirstUnkPrim. Any other step goes to func_801D3D2C. S7
        // is cleared in both cases.
        void PrepareGeometry()
        {
            c.V1 = mem.ReadU16((c.S1 + 44));
            c.V0 = 9;
            c.S7 = 0;
            if (c.V1 != c.V0)
            {
                c.V0 = 11;
                if (c.V1 != c.V0)
                {
                    func_801D3D2C(c, m);
                    return;
                }
            }
            c.A0 = 1024;
            c.RA = 0x801D3B30;
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = (uint)(short)mem.ReadU16((c.S1 + 2));
            c.A1 = (uint)(short)mem.ReadU16((c.S1 + 6));
            // S2 stays SP+88 through the rest of this helper, including the final call.
            c.S2 = c.SP + 88;
            c.RA = 0x801D3B40;
            SoTN_main.SetGeomOffset(c, m);
            c.S6 = (uint)(short)mem.ReadU16((c.S1 + 128));
            c.S3 = (uint)(short)mem.ReadU16((c.S1 + 130));
            c.FP = (uint)(short)mem.ReadU16((c.S1 + 142));
            c.S0 = mem.ReadU32((c.S1 + 124));
            c.V1 = mem.ReadU16((c.S1 + 44));
            c.V0 = 9;
            if (c.V1 == c.V0)
            {
                c.V0 = 11;
                // Step 9 gives S6 = +128 × SP+136 >> 12 and S3 = +130 - SP+144. For example, 896 ×
                // 3200 >> 12 = 700.
                c.T5 = mem.ReadU32((c.SP + 136));
                var scaled = (long)((int)c.S6) * (long)((int)c.T5); c.LO = (uint)scaled; c.HI = (uint)((ulong)scaled >> 32);
                c.T5 = mem.ReadU32((c.SP + 144));
                c.S3 = c.S3 - c.T5;
                c.V0 = c.LO;
                c.S6 = (uint)((int)c.V0 >> 12);
            }
            else
            {
                c.V0 = 11;
                if (c.V1 == c.V0)
                {
                    // Step 11 fixes S6 at 1024 and sets FP = +142 - SP+144. S3 receives the same
                    // value capped at 2048, while FP stays uncapped: -696 - 96 gives -792 in both.
                    c.T5 = mem.ReadU32((c.SP + 144));
                    c.S6 = 1024;
                    c.S3 = c.FP - c.T5;
                    c.V0 = ((int)c.S3 < 2049) ? 1U : 0;
                    c.FP = c.S3;
                    if (c.V0 == 0)
                    {
                        c.S3 = 2048;
                    }
                }
            }
            // Halfword +136 is passed through the frame slot SP+64. A0 is the table at 0x80180000
            // + 11616 = 0x80182D60.
            c.V0 = mem.ReadU16((c.S1 + 136));
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 11616;
            mem.WriteU16((c.SP + 64), (ushort)(c.V0));
            SoTN_rno0.RNO0_FindFirstUnkPrim(c, m);
        }
    }
}
