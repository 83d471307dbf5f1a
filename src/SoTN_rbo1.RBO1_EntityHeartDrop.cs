/*
 * Four entity routines that run on a CpuContext and emulated memory. Each takes its entity pointer
 * in A0, builds a stack frame below SP to save RA and the S registers it uses, and restores them
 * before returning. RBO1_EntityHeartDrop and RBO1_EntityMessageBox branch on the halfword step at
 * entity+44. The first picks a handler by id and a bit table; the second lays out, fills and
 * animates a box through a chain of 52-byte records. RBO1_CheckColliderOffsets returns a bit mask
 * in V0, and RBO1_EntityUnkId13 follows the entity at +128 and spawns a child every sixth call.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled
{
    public static partial class SoTN_rbo1
    {

/// <summary>
/// Takes the entity in A0 and copies it to A2 for the whole routine. Step 0 picks a handler from
/// the halfword id at +48. Later steps below 5 set the id's bit once byte +72 is nonzero. Every
/// path except the bit-already-set case ends by calling the handler address stored at +184.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO1_EntityHeartDrop(CpuContext c, IMemory m)
{
    var rdram = (PSMemory)m;
    // Allocates a 0x18-byte frame; only RA is saved, at SP+16, and it is reloaded at L1 on both
    // exit paths.
    c.SP = c.SP - 0x18;
    c.A2 = c.A0;
    rdram.WriteU32(c.SP + 16, c.RA);
    c.V0 = rdram.ReadU16(c.A2 + 44);
    if (c.V0 != 0)
    {
        // Nonzero steps only compute step<5 here; the test after this if/else uses it.
        c.V0 = c.V0 < 5 ? 1u : 0;
    }
    else
    {
        c.V0 = c.V0 < 5 ? 1u : 0;
        // The id from +48 is also kept at +180, because +48 is rewritten below and later steps
        // read the id back from +180.
        c.V0 = rdram.ReadU16(c.A2 + 48);
        c.V1 = c.V0;
        c.A0 = c.V1 & 0xFFFF;
        // Bit test in the byte table at 0x80040000-16660: byte index id>>3, bit id&7. For id 19
        // that is byte 2, bit 3.
        c.V0 = (uint)c.A0 >> 3;
        rdram.WriteU16(c.A2 + 180, unchecked((ushort)c.V1));
        c.At = 0x80040000;
        c.At = c.At + c.V0;
        c.V0 = rdram.ReadU8(c.At - 16660);
        c.V1 = c.V1 & 7;
        c.V0 = (uint)((int)c.V0 >> (int)((uint)c.V1 & 0x1F));
        c.V0 = c.V0 & 1;
        if (c.V0 == 0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            // Bit already set: the entity is destroyed and the routine returns through L1 without
            // calling any handler.
            c.V0 = c.A0 << 1;
            c.A0 = c.A2;
            c.RA = 0x8019BD54;
            DestroyEntity_rbo1(c, m);
            goto L1;
        }
        // Reads the halfword at 0x80180000+2512+id*2.
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V1 = rdram.ReadU16(c.At + 2512);
        // Values below 128 select the first handler address and are kept as they are. Values of
        // 128 or more select the second handler and have 128 removed, so 130 gives the second
        // handler and 2.
        c.V0 = c.V1 < 128 ? 1u : 0;
        if (c.V0 != 0)
        {
            c.V0 = 0x801A0000;
            c.V0 = c.V0 - 24708;
            rdram.WriteU32(c.A2 + 184, (uint)c.V0);
        }
        else
        {
            c.V0 = 0x801A0000;
            c.V0 = c.V0 - 22128;
            rdram.WriteU32(c.A2 + 184, (uint)c.V0);
            c.V1 = c.V1 - 128;
        }
        // The reduced value goes back to +48 with 0x8000 added, so 40 becomes 0x8028 and 130
        // becomes 0x8002. The jump to L0 then calls the new handler in this same call.
        c.V0 = 0x8000;
        c.V0 = c.V1 + c.V0;
        rdram.WriteU16(c.A2 + 48, unchecked((ushort)c.V0));
        goto L0;
    }
    // V1 is the id saved during step 0; V0 still holds step<5 from above.
    c.V1 = rdram.ReadU16(c.A2 + 180);
    if (c.V0 != 0)
    {
        // The id's bit is set only while byte +72 is nonzero; otherwise the step is left
        // unchanged.
        c.V0 = rdram.ReadU8(c.A2 + 72);
        if (c.V0 == 0)
        {
            c.A1 = (uint)c.V1 >> 3;
        }
        else
        {
            // Sets bit id&7 of byte id>>3 in the table the step-0 test reads, so a later step-0
            // run for this id destroys the entity. The step becomes 5, which fails the below-5
            // test.
            c.A1 = (uint)c.V1 >> 3;
            c.A0 = c.V1 & 7;
            c.V0 = 1;
            c.At = 0x80040000;
            c.At = c.At + c.A1;
            c.V1 = rdram.ReadU8(c.At - 16660);
            c.V0 = (uint)(c.V0 << (int)((uint)c.A0 & 0x1F));
            c.V1 = c.V1 | c.V0;
            c.V0 = 5;
            c.At = 0x80040000;
            c.At = c.At + c.A1;
            rdram.WriteU8(c.At - 16660, unchecked((byte)c.V1));
            rdram.WriteU16(c.A2 + 44, unchecked((ushort)c.V0));
        }
    }
L0:
    c.V0 = rdram.ReadU32(c.A2 + 184);
    c.A0 = c.A2;
    c.RA = 0x8019BE04;
    Dispatcher.Call(c, m, c.V0);
L1:
    c.RA = rdram.ReadU32(c.SP + 16);
    c.SP = c.SP + 0x18;
    return;
}

/// <summary>
/// Step machine driven by the halfword at +44 through a five-entry table of code addresses at
/// 0x80190000+8044; steps of 5 or more do nothing. Its branches set up the entity and reserve a
/// primitive record, clear a rectangle and lay out the primitives, render the text and upload it,
/// grow the borders over eight calls, and count calls up to a limit before destroying the entity.
/// Each branch except the last advances the step by one when it finishes.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO1_EntityMessageBox(CpuContext c, IMemory m)
{
    var rdram = (PSMemory)m;
    // Frame of 0x50 bytes: S0–S3 and RA sit at SP+56..72. SP+16..40 hold outgoing stack arguments,
    // the clear rectangle and a halfword that RBO1_BlitChar updates.
    c.SP = c.SP - 0x50;
    rdram.WriteU32(c.SP + 56, c.S0);
    c.S0 = c.A0;
    rdram.WriteU32(c.SP + 72, c.RA);
    rdram.WriteU32(c.SP + 68, c.S3);
    rdram.WriteU32(c.SP + 64, c.S2);
    rdram.WriteU32(c.SP + 60, c.S1);
    c.V1 = rdram.ReadU16(c.S0 + 44);
    c.V0 = c.V1 < 5 ? 1u : 0;
    if (c.V0 == 0)
    {
        c.V0 = c.V1 << 2;
    }
    else
    {
        c.V0 = c.V1 << 2;
        c.At = 0x80190000;
        c.At = c.At + c.V0;
        c.V0 = rdram.ReadU32(c.At + 8044);
        // Each known table target jumps to its label; any other address is called through the
        // dispatcher and the routine returns straight away.
        switch (c.V0)
        {
            case 0x8019BE5C:
                goto L0;
            case 0x8019BF40:
                goto L1;
            case 0x8019C11C:
                goto L3;
            case 0x8019C1F4:
                goto L4;
            case 0x8019C2F8:
                goto L7;
            default:
                Dispatcher.Call(c, m, c.V0);
                return;
        }
L0:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 1076;
        c.RA = 0x8019BE6C;
        RBO1_InitializeEntity(c, m);
        // Sets bit 0x10000 and toggles bit 0x8000000 of the flag word at +52.
        c.V1 = 0x10000;
        c.V0 = rdram.ReadU32(c.S0 + 52);
        c.A0 = rdram.ReadU16(c.S0 + 48);
        c.V0 = c.V0 | c.V1;
        c.V1 = 0x8000000;
        c.V0 = c.V0 ^ c.V1;
        // A zero at +48 is replaced by 0x60, the limit the counting branch checks. With 96 the
        // entity is destroyed on that branch's 97th call.
        if (c.A0 != 0)
        {
            rdram.WriteU32(c.S0 + 52, (uint)c.V0);
        }
        else
        {
            rdram.WriteU32(c.S0 + 52, (uint)c.V0);
            c.V0 = 0x60;
            rdram.WriteU16(c.S0 + 48, unchecked((ushort)c.V0));
        }
        // Calls the routine whose address is stored at 0x80040000-14408 with A0=4 and A1=3, and
        // uses the low 16 bits of its V0 as a signed index.
        c.A0 = 4;
        c.V0 = 0x80040000;
        c.V0 = rdram.ReadU32(c.V0 - 14408);
        c.A1 = 3;
        c.RA = 0x8019BEAC;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        // An index of -1 resets the step to 0, so the whole setup, including
        // RBO1_InitializeEntity, runs again on the next call.
        if (c.A0 != c.V0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            c.V0 = c.A0 << 1;
            rdram.WriteU16(c.S0 + 44, unchecked((ushort)0));
            goto L8;
        }
        // Record address = 0x80080000+28652 + index*52. The shifts and adds build 2n, 3n, 12n, 13n
        // and 52n, so index 2 gives offset 104.
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.A1 = c.V0 + c.V1;
        c.V0 = rdram.ReadU32(c.S0 + 52);
        c.V1 = 0x800000;
        // The index is kept at +100; the later branches rebuild the same record address from it.
        rdram.WriteU32(c.S0 + 100, (uint)c.A0);
        c.V0 = c.V0 | c.V1;
        // Walks the chain starting at the record itself, following the word at offset 0 of each
        // node until it is zero. The halfword at +50 of every node is set to 8.
        if (c.A1 == 0)
        {
            rdram.WriteU32(c.S0 + 52, (uint)c.V0);
        }
        else
        {
            rdram.WriteU32(c.S0 + 52, (uint)c.V0);
            c.V0 = 8;
            do
            {
                Interrupts.Poll(c, m);
                rdram.WriteU16(c.A1 + 50, unchecked((ushort)c.V0));
                c.A1 = rdram.ReadU32(c.A1);
            } while (c.A1 != 0);
        }
        // Copies two header bytes from the pointer at +124 into +128 and +130 and advances that
        // pointer by 2. It then points at the bytes the RBO1_BlitChar loop reads.
        c.A0 = rdram.ReadU32(c.S0 + 124);
        c.V0 = rdram.ReadU8(c.A0);
        rdram.WriteU16(c.S0 + 128, unchecked((ushort)c.V0));
        c.V0 = rdram.ReadU32(c.S0 + 124);
        c.V1 = rdram.ReadU8(c.A0 + 1);
        c.V0 = c.V0 + 2;
        rdram.WriteU32(c.S0 + 124, (uint)c.V0);
        rdram.WriteU16(c.S0 + 130, unchecked((ushort)c.V1));
        goto L8;
L1:
        c.A0 = c.SP + 32;
        c.A1 = 0;
        c.A2 = 0;
        c.V0 = 0x180;
        rdram.WriteU16(c.SP + 34, unchecked((ushort)c.V0));
        c.V0 = 0x40;
        rdram.WriteU16(c.SP + 32, unchecked((ushort)0));
        rdram.WriteU16(c.SP + 36, unchecked((ushort)c.V0));
        c.V0 = rdram.ReadU16(c.S0 + 130);
        c.A3 = 0;
        rdram.WriteU16(c.SP + 38, unchecked((ushort)c.V0));
        c.RA = 0x8019BF70;
        SoTN_main.ClearImage(c, m);
        c.V1 = rdram.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.A1 = c.V0 + c.V1;
        if (c.A1 == 0)
        {
            c.A2 = 0;
        }
        else
        {
            c.A2 = 0;
            c.A0 = 0x80;
            while (true)
            {
                Interrupts.Poll(c, m);
                if (c.A2 != 0)
                {
                    c.V0 = 3;
                }
                else
                {
                    // Node 0 is the record itself. It gets 6 at +7, 0x10 at +26 and 0x80 at +13.
                    // Its corner is +2 minus half of +128 and +6 minus half of +130. The low bytes
                    // of +128 and +130 go to +24 and +25.
                    c.V0 = 3;
                    c.V0 = 6;
                    rdram.WriteU8(c.A1 + 7, unchecked((byte)c.V0));
                    c.V0 = 0x10;
                    rdram.WriteU16(c.A1 + 26, unchecked((ushort)c.V0));
                    c.V0 = rdram.ReadU16(c.S0 + 128);
                    c.V1 = rdram.ReadU16(c.S0 + 2);
                    c.V0 = (uint)c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    rdram.WriteU16(c.A1 + 8, unchecked((ushort)c.V1));
                    c.V0 = rdram.ReadU16(c.S0 + 130);
                    c.V1 = rdram.ReadU16(c.S0 + 6);
                    rdram.WriteU8(c.A1 + 12, 0x00);
                    rdram.WriteU8(c.A1 + 13, unchecked((byte)c.A0));
                    c.V0 = (uint)c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    rdram.WriteU16(c.A1 + 10, unchecked((ushort)c.V1));
                    c.V0 = rdram.ReadU8(c.S0 + 128);
                    rdram.WriteU8(c.A1 + 24, unchecked((byte)c.V0));
                    c.V1 = rdram.ReadU8(c.S0 + 130);
                    c.V0 = 0x1A1;
                    rdram.WriteU16(c.A1 + 14, unchecked((ushort)c.V0));
                    c.V0 = 0x1FD;
                    rdram.WriteU16(c.A1 + 38, unchecked((ushort)c.V0));
                    c.V0 = 8;
                    rdram.WriteU16(c.A1 + 50, unchecked((ushort)c.V0));
                    rdram.WriteU8(c.A1 + 25, unchecked((byte)c.V1));
                    goto L2;
                }
                // Each later node gets 3 at +7 and zeroes in three bytes at each of +4, +16, +28
                // and +40. Its edges lie 4 beyond half of +128 on either side of +2: with +2=128
                // and +128=64 they are 92 and 164.
                rdram.WriteU8(c.A1 + 7, unchecked((byte)c.V0));
                c.V1 = rdram.ReadU16(c.S0 + 128);
                c.V0 = rdram.ReadU16(c.S0 + 2);
                c.V1 = (uint)c.V1 >> 1;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 - 4;
                rdram.WriteU16(c.A1 + 32, unchecked((ushort)c.V0));
                rdram.WriteU16(c.A1 + 8, unchecked((ushort)c.V0));
                c.V1 = rdram.ReadU16(c.S0 + 128);
                c.V0 = rdram.ReadU16(c.S0 + 2);
                rdram.WriteU8(c.A1 + 40, 0x00);
                rdram.WriteU8(c.A1 + 28, 0x00);
                rdram.WriteU8(c.A1 + 16, 0x00);
                rdram.WriteU8(c.A1 + 4, 0x00);
                rdram.WriteU8(c.A1 + 41, 0x00);
                rdram.WriteU8(c.A1 + 29, 0x00);
                rdram.WriteU8(c.A1 + 17, 0x00);
                rdram.WriteU8(c.A1 + 5, 0x00);
                rdram.WriteU8(c.A1 + 42, 0x00);
                rdram.WriteU8(c.A1 + 30, 0x00);
                rdram.WriteU8(c.A1 + 18, 0x00);
                rdram.WriteU8(c.A1 + 6, 0x00);
                c.V1 = (uint)c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 4;
                rdram.WriteU16(c.A1 + 44, unchecked((ushort)c.V0));
                rdram.WriteU16(c.A1 + 20, unchecked((ushort)c.V0));
                c.V0 = 1;
                if (c.A2 == c.V0)
                {
                    // Node 1 is placed 4 above the top of the box and sets the bytes at +6, +18,
                    // +30 and +42 to 0x80.
                    c.V1 = rdram.ReadU16(c.S0 + 130);
                    c.V0 = rdram.ReadU16(c.S0 + 6);
                    rdram.WriteU8(c.A1 + 42, unchecked((byte)c.A0));
                    rdram.WriteU8(c.A1 + 30, unchecked((byte)c.A0));
                    rdram.WriteU8(c.A1 + 18, unchecked((byte)c.A0));
                    rdram.WriteU8(c.A1 + 6, unchecked((byte)c.A0));
                    c.V1 = (uint)c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4;
                }
                else
                {
                    // Nodes 2 and later are placed 4 below the bottom and set the bytes at +5,
                    // +17, +29 and +41 to 0x80 instead.
                    c.V1 = rdram.ReadU16(c.S0 + 130);
                    c.V0 = rdram.ReadU16(c.S0 + 6);
                    rdram.WriteU8(c.A1 + 41, unchecked((byte)c.A0));
                    rdram.WriteU8(c.A1 + 29, unchecked((byte)c.A0));
                    rdram.WriteU8(c.A1 + 17, unchecked((byte)c.A0));
                    rdram.WriteU8(c.A1 + 5, unchecked((byte)c.A0));
                    c.V1 = (uint)c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4;
                }
                // The chosen vertical value goes to all four halfwords +10, +22, +34 and +46, so
                // each border node starts with equal values that the grow branch later spreads
                // apart.
                rdram.WriteU16(c.A1 + 46, unchecked((ushort)c.V0));
                rdram.WriteU16(c.A1 + 34, unchecked((ushort)c.V0));
                rdram.WriteU16(c.A1 + 22, unchecked((ushort)c.V0));
                rdram.WriteU16(c.A1 + 10, unchecked((ushort)c.V0));
                c.V0 = 0x1FC;
                rdram.WriteU16(c.A1 + 38, unchecked((ushort)c.V0));
                c.V0 = 0x11;
                rdram.WriteU16(c.A1 + 50, unchecked((ushort)c.V0));
L2:
                c.A1 = rdram.ReadU32(c.A1);
                if (c.A1 == 0)
                {
                    break;
                }
                c.A2 = c.A2 + 1;
            }
            c.A2 = c.A2 + 1;
        }
        // Advances the step by one through the shared store at L6.
        c.V0 = rdram.ReadU16(c.S0 + 44);
        c.V0 = c.V0 + 1;
        goto L6;
L3:
        c.V0 = rdram.ReadU16(c.S0 + 128);
        c.V1 = rdram.ReadU16(c.S0 + 130);
        c.V0 = (uint)c.V0 >> 1;
        {
            long macResult = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)macResult;
            c.HI = (uint)(macResult >> 32);
        }
        // S2 is the buffer base at 0x80080000-4124 and S1 the current write position.
        c.S2 = 0x80080000;
        c.S2 = c.S2 - 4124;
        c.S1 = c.S2;
        c.A0 = rdram.ReadU32(c.S0 + 124);
        c.A2 = 0;
        c.V0 = c.LO;
        // Zeroes that many bytes from the base; a product of zero or less skips the loop. The
        // product is recomputed on every pass, and S1 is reset to the base afterwards.
        if ((int)c.V0 <= 0)
        {
            // The halfword at SP+40 starts at 0 and is passed by address to RBO1_BlitChar.
            rdram.WriteU16(c.SP + 40, unchecked((ushort)0));
        }
        else
        {
            rdram.WriteU16(c.SP + 40, unchecked((ushort)0));
            while (true)
            {
                Interrupts.Poll(c, m);
                rdram.WriteU8(c.S1, unchecked((byte)0));
                c.V0 = rdram.ReadU16(c.S0 + 128);
                c.V1 = rdram.ReadU16(c.S0 + 130);
                c.V0 = (uint)c.V0 >> 1;
                {
                    long macResult = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)macResult;
                    c.HI = (uint)(macResult >> 32);
                }
                c.A2 = c.A2 + 1;
                c.V0 = c.LO;
                c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0;
                if (c.V0 == 0)
                {
                    break;
                }
                c.S1 = c.S1 + 1;
            }
            c.S1 = c.S1 + 1;
            c.S1 = c.S2;
        }
        // Reads bytes from A0 until a zero byte. A byte of 1 is skipped, resets SP+40 and moves S1
        // to base + (+128)*8. That offset is always measured from the base, not from the current
        // S1.
        c.S3 = 1;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = rdram.ReadU8(c.A0);
            if (c.V0 == 0)
            {
                c.A1 = 0;
                break;
            }
            c.A1 = 0;
            if (c.V0 != c.S3)
            {
                c.A1 = c.SP + 40;
            }
            else
            {
                c.A1 = c.SP + 40;
                c.V0 = rdram.ReadU16(c.S0 + 128);
                c.A0 = c.A0 + 1;
                rdram.WriteU16(c.SP + 40, unchecked((ushort)0));
                c.V0 = c.V0 << 3;
                c.S1 = c.S2 + c.V0;
                continue;
            }
            // Any other byte is handled by RBO1_BlitChar with A1=SP+40, A2=S1 and A3=half of +128.
            // Its V0 becomes the next read pointer, so it decides how many bytes each character
            // consumes.
            c.A3 = rdram.ReadU16(c.S0 + 128);
            c.A2 = c.S1;
            c.A3 = (uint)c.A3 >> 1;
            c.RA = 0x8019C1BC;
            RBO1_BlitChar(c, m);
            c.A0 = c.V0;
        }
        // Calls LoadTPage with the buffer in A0, A1 still 0 from the terminating read, A2 and A3
        // zero, and 0x180, +128 and +130 as the stack arguments at SP+16, 20 and 24.
        c.A0 = c.S2;
        c.V0 = 0x180;
        rdram.WriteU32(c.SP + 16, (uint)c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 128);
        c.A2 = 0;
        rdram.WriteU32(c.SP + 20, (uint)c.V0);
        c.V0 = rdram.ReadU16(c.S0 + 130);
        c.A3 = 0;
        rdram.WriteU32(c.SP + 24, (uint)c.V0);
        c.RA = 0x8019C1EC;
        SoTN_main.LoadTPage(c, m);
        goto L5;
L4:
        c.V0 = rdram.ReadU16(c.S0 + 134);
        c.V1 = rdram.ReadU32(c.S0 + 100);
        c.V0 = c.V0 + 1;
        rdram.WriteU16(c.S0 + 134, unchecked((ushort)c.V0));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        // This loads the link word of the record rather than its address, so the walk starts at
        // node 1 and never touches node 0.
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        c.A1 = rdram.ReadU32(c.At + 28652);
        if (c.A1 == 0)
        {
            c.A2 = 0;
        }
        else
        {
            c.A2 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                if (c.A2 == 0)
                {
                    // Offset = (+130 + 8) * +134 / 8, rounded toward zero by adding 7 before the
                    // arithmetic shift when negative; +130=16 and a count of 3 give 9. Node 1 sets
                    // +34 and +46 to +10 plus the offset and lowers +6 and +18 by 16.
                    c.V0 = rdram.ReadU16(c.S0 + 130);
                    c.V1 = rdram.ReadU16(c.S0 + 134);
                    c.V0 = c.V0 + 8;
                    {
                        long macResult = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)macResult;
                        c.HI = (uint)(macResult >> 32);
                    }
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 7;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = rdram.ReadU16(c.A1 + 10);
                    c.A0 = rdram.ReadU8(c.A1 + 18);
                    c.V1 = c.V1 + c.V0;
                    c.A0 = c.A0 - 16;
                    rdram.WriteU16(c.A1 + 46, unchecked((ushort)c.V1));
                    rdram.WriteU16(c.A1 + 34, unchecked((ushort)c.V1));
                    rdram.WriteU8(c.A1 + 18, unchecked((byte)c.A0));
                    rdram.WriteU8(c.A1 + 6, unchecked((byte)c.A0));
                }
                else
                {
                    // Later nodes set +10 and +22 to +34 minus the offset and lower +29 and +41 by
                    // 16.
                    c.V0 = rdram.ReadU16(c.S0 + 130);
                    c.V1 = rdram.ReadU16(c.S0 + 134);
                    c.V0 = c.V0 + 8;
                    {
                        long macResult = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)macResult;
                        c.HI = (uint)(macResult >> 32);
                    }
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 7;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = rdram.ReadU16(c.A1 + 34);
                    c.A0 = rdram.ReadU8(c.A1 + 41);
                    c.V1 = c.V1 - c.V0;
                    c.A0 = c.A0 - 16;
                    rdram.WriteU16(c.A1 + 22, unchecked((ushort)c.V1));
                    rdram.WriteU16(c.A1 + 10, unchecked((ushort)c.V1));
                    rdram.WriteU8(c.A1 + 41, unchecked((byte)c.A0));
                    rdram.WriteU8(c.A1 + 29, unchecked((byte)c.A0));
                }
                c.A1 = rdram.ReadU32(c.A1);
                if (c.A1 == 0)
                {
                    break;
                }
                c.A2 = c.A2 + 1;
            }
            c.A2 = c.A2 + 1;
        }
        // The branch repeats until +134 reaches 8. By then the bytes that started at 0x80 have
        // dropped by 8*16 = 128 to 0, and L5 advances the step.
        c.V1 = rdram.ReadU16(c.S0 + 134);
        c.V0 = 8;
        if (c.V1 != c.V0)
        {
            goto L8;
        }
L5:
        c.V0 = rdram.ReadU16(c.S0 + 44);
        rdram.WriteU16(c.S0 + 134, unchecked((ushort)0));
        c.V0 = c.V0 + 1;
L6:
        rdram.WriteU16(c.S0 + 44, unchecked((ushort)c.V0));
        goto L8;
L7:
        c.V1 = rdram.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        rdram.WriteU16(c.At + 28702, unchecked((ushort)0));
        // Destroys the entity once +134 exceeds +48. The step is never advanced here, so this
        // branch runs on every call until then.
        c.V0 = rdram.ReadU16(c.S0 + 134);
        c.V0 = c.V0 + 1;
        rdram.WriteU16(c.S0 + 134, unchecked((ushort)c.V0));
        c.V1 = rdram.ReadU16(c.S0 + 134);
        c.V0 = rdram.ReadU16(c.S0 + 48);
        c.V0 = c.V0 < c.V1 ? 1u : 0;
        if (c.V0 != 0)
        {
            c.A0 = c.S0;
            c.RA = 0x8019C350;
            DestroyEntity_rbo1(c, m);
        }
    }
L8:
    c.RA = rdram.ReadU32(c.SP + 72);
    c.S3 = rdram.ReadU32(c.SP + 68);
    c.S2 = rdram.ReadU32(c.SP + 64);
    c.S1 = rdram.ReadU32(c.SP + 60);
    c.S0 = rdram.ReadU32(c.SP + 56);
    c.SP = c.SP + 0x50;
    return;
}

/// <summary>
/// Takes a list of halfword pairs in A0, ended by a first value of 0xFF, and a mode byte in the low
/// 8 bits of A1. Each pair gives a point from the entity whose address is at 0x80070000-15432: x is
/// its +2 minus the first value, or plus it when the mode byte is nonzero, and y is its +6 plus the
/// second value. Both are passed with A2=SP+16 and A3=0 to the routine whose address is at
/// 0x80040000-14404. Bit 0 of the word left at SP+16 becomes the newest result bit; V0 returns the
/// last eight, first pair highest.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO1_CheckColliderOffsets(CpuContext c, IMemory m)
{
    var rdram = (PSMemory)m;
    c.SP = c.SP - 0x58;
    rdram.WriteU32(c.SP + 72, c.S0);
    c.S0 = c.A0;
    rdram.WriteU32(c.SP + 76, c.S1);
    // S1 collects one bit per pair and is shifted left before each new test.
    c.S1 = 0;
    rdram.WriteU32(c.SP + 80, c.S2);
    c.S2 = c.A1;
    // V0 holds 0xFF for the terminator test at L2. It is set again after each pair because the
    // call overwrites V0.
    c.V0 = 0xFF;
    rdram.WriteU32(c.SP + 84, c.RA);
    goto L2;
L0:
    Interrupts.Poll(c, m);
    if (c.V0 == 0)
    {
        c.S1 = c.S1 << 1;
    }
    else
    {
        // Mode byte nonzero: x is +2 plus the first value, which L2 left in A0.
        c.S1 = c.S1 << 1;
        c.V0 = 0x80070000;
        c.V0 = rdram.ReadU32(c.V0 - 15432);
        c.V0 = rdram.ReadU16(c.V0 + 2);
        c.S0 = c.S0 + 2;
        c.V0 = c.V0 + c.A0;
        goto L1;
    }
    // Mode byte zero: x is +2 minus the first value, so the offsets are mirrored.
    c.V0 = 0x80070000;
    c.V0 = rdram.ReadU32(c.V0 - 15432);
    c.V1 = rdram.ReadU16(c.S0);
    c.V0 = rdram.ReadU16(c.V0 + 2);
    c.S0 = c.S0 + 2;
    c.V0 = c.V0 - c.V1;
L1:
    c.A0 = c.V0;
    // Truncates x to 16 bits and sign-extends it, so 0xFFF0 becomes -16.
    c.A0 = c.A0 << 16;
    c.A0 = (uint)((int)c.A0 >> 16);
    c.V0 = 0x80070000;
    c.V0 = rdram.ReadU32(c.V0 - 15432);
    c.A2 = c.SP + 16;
    // y is +6 plus the second value of the pair, truncated and sign-extended the same way.
    c.A1 = rdram.ReadU16(c.V0 + 6);
    c.V0 = rdram.ReadU16(c.S0);
    c.A3 = 0;
    c.A1 = c.A1 + c.V0;
    c.A1 = c.A1 << 16;
    c.V0 = 0x80040000;
    c.V0 = rdram.ReadU32(c.V0 - 14404);
    c.A1 = (uint)((int)c.A1 >> 16);
    c.RA = 0x8019C414;
    Dispatcher.Call(c, m, c.V0);
    // Bit 0 of the result word sets bit 0 of the mask, so pairs giving hit, miss, hit return 0b101
    // = 5.
    c.V0 = rdram.ReadU32(c.SP + 16);
    c.V0 = c.V0 & 1;
    if (c.V0 == 0)
    {
        c.S0 = c.S0 + 2;
    }
    else
    {
        c.S0 = c.S0 + 2;
        c.S1 = c.S1 | 1;
    }
    c.V0 = 0xFF;
L2:
    c.V1 = unchecked((uint)((short)rdram.ReadU16(c.S0)));
    c.A0 = rdram.ReadU16(c.S0);
    if (c.V1 != c.V0)
    {
        c.V0 = c.S2 & 0xFF;
        goto L0;
    }
    else
    {
        c.V0 = c.S2 & 0xFF;
        goto L6;
    }
L6:
    c.V0 = c.S1 & 0xFF;
    c.RA = rdram.ReadU32(c.SP + 84);
    c.S2 = rdram.ReadU32(c.SP + 80);
    c.S1 = rdram.ReadU32(c.SP + 76);
    c.S0 = rdram.ReadU32(c.SP + 72);
    c.SP = c.SP + 0x58;
    return;
}

/// <summary>
/// Follows the entity whose address sits at +128. Step 0 initializes from 0x80180000+1124, caches
/// that entity's halfword +38 at +140, then falls into the step-1 work; other steps return at once.
/// That work copies +2 and +6 from the followed entity and spawns a child every sixth call. It
/// destroys this entity when the followed entity's +38 no longer equals the cached value.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO1_EntityUnkId13(CpuContext c, IMemory m)
{
    var rdram = (PSMemory)m;
    c.SP = c.SP - 0x20;
    rdram.WriteU32(c.SP + 16, c.S0);
    c.S0 = c.A0;
    rdram.WriteU32(c.SP + 24, c.RA);
    rdram.WriteU32(c.SP + 20, c.S1);
    c.V1 = rdram.ReadU16(c.S0 + 44);
    if (c.V1 == 0)
    {
        c.V0 = 1;
    }
    else
    {
        c.V0 = 1;
        if (c.V1 != c.V0)
        {
            goto L1;
        }
        else
        {
            goto L0;
        }
    }
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 1124;
    c.RA = 0x8019C4A4;
    RBO1_InitializeEntity(c, m);
    // +128 is read after RBO1_InitializeEntity, so it must hold the followed entity's address by
    // then.
    c.V0 = rdram.ReadU32(c.S0 + 128);
    c.V0 = rdram.ReadU16(c.V0 + 38);
    rdram.WriteU16(c.S0 + 140, unchecked((ushort)c.V0));
L0:
    c.V0 = rdram.ReadU8(c.S0 + 124);
    c.V1 = c.V0 + 1;
    c.V0 = c.V0 < 5 ? 1u : 0;
    if (c.V0 != 0)
    {
        rdram.WriteU8(c.S0 + 124, unchecked((byte)c.V1));
    }
    else
    {
        rdram.WriteU8(c.S0 + 124, unchecked((byte)c.V1));
        // Asks RBO1_AllocEntity for a slot, passing 0x80080000-10152 and the address 6016 bytes
        // beyond it. A zero result skips the child setup but still resets the counter.
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 10152;
        c.A1 = c.A0 + 6016;
        c.RA = 0x8019C4E0;
        RBO1_AllocEntity(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0)
        {
            c.A0 = 2;
        }
        else
        {
            // The child is created from this entity with A0=2. It then gets 2 at +38, the handler
            // address 0x801A0000-22544 at +40, and this entity's +48.
            c.A0 = 2;
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 0x8019C4F8;
            RBO1_CreateEntityFromEntity(c, m);
            c.V0 = 2;
            rdram.WriteU16(c.S1 + 38, unchecked((ushort)c.V0));
            c.V0 = 0x801A0000;
            c.V0 = c.V0 - 22544;
            rdram.WriteU32(c.S1 + 40, (uint)c.V0);
            c.V0 = rdram.ReadU16(c.S0 + 48);
            rdram.WriteU16(c.S1 + 48, unchecked((ushort)c.V0));
        }
        rdram.WriteU8(c.S0 + 124, 0x00);
    }
    // Copies the halfwords +2 and +6 from the followed entity on every call.
    c.V0 = rdram.ReadU32(c.S0 + 128);
    c.V1 = rdram.ReadU32(c.S0 + 128);
    c.V0 = rdram.ReadU16(c.V0 + 2);
    rdram.WriteU16(c.S0 + 2, unchecked((ushort)c.V0));
    c.V0 = rdram.ReadU16(c.V1 + 6);
    c.V1 = rdram.ReadU32(c.S0 + 128);
    rdram.WriteU16(c.S0 + 6, unchecked((ushort)c.V0));
    // If the followed entity's +38 differs from the cached +140, this entity is destroyed; the
    // position copy above has already been done in that call.
    c.V1 = rdram.ReadU16(c.V1 + 38);
    c.V0 = rdram.ReadU16(c.S0 + 140);
    if (c.V1 != c.V0)
    {
        c.A0 = c.S0;
        c.RA = 0x8019C558;
        DestroyEntity_rbo1(c, m);
    }
L1:
    c.RA = rdram.ReadU32(c.SP + 24);
    c.S1 = rdram.ReadU32(c.SP + 20);
    c.S0 = rdram.ReadU32(c.SP + 16);
    c.SP = c.SP + 0x20;
    return;
}

    }
}
