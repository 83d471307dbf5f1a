/*
 * Runs per-frame behaviour for records passed by pointer, working directly on the CpuContext
 * register file and PSMemory: the methods carve a stack frame from c.SP, save the callee-saved
 * registers they use there, read and write fields at fixed offsets, and restore the frame on their
 * normal exit. BO0_EntitySkelerangBoomerang picks a step from the halfword at +0x2C through a jump
 * table held in memory, steering toward earlier records and finishing by handing a record from the
 * 0x801BFD64 call to a setup call before destroying itself. BO0_EntitySkelerangUnknown keeps its
 * record only while a neighbouring field equals 0x16. func_801C6F50 and func_801C7170 both move a
 * record and probe the callback whose address is stored at 0x8003C7BC, the first returning hit
 * flags in V0 and the second stepping the record through bounce states until a counter runs out.
 * Calls to plain addresses go through Dispatcher.Call, and data moves between methods only through
 * registers and memory.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_bo0
{
    /// <summary>
    /// Expects A0 to point at the record. The step halfword at +0x2C selects a branch; the branches
    /// shown advance +0x2C only in case_3, once +0x2E reaches 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_EntitySkelerangBoomerang(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        // 0x28-byte frame: S0, S1 and RA sit at +0x18, +0x1C and +0x20 and are reloaded at case_6.
        c.SP    -= 0x28;
        a.WriteU32(c.SP + 0x18, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x20, c.RA);
        a.WriteU32(c.SP + 0x1C, c.S1);
        c.V1 = a.ReadU16((uint)(c.S0 + 0x2C));
        // Unsigned compare, so only steps 0 to 4 reach the table; any larger value skips straight
        // to case_6 and changes nothing.
        c.V0 = (uint)c.V1 < 0x5 ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = unchecked((uint)(c.V1 << 2));
        }
        else
        {
            c.V0 = unchecked((uint)(c.V1 << 2));
            c.At = 0x801B0000;
            c.At += c.V0;
            // Table entry address is 0x801B0000 + step*4 - 0x67A0, so step 2 reads the word at
            // 0x801A9868; the word read is a code address matched against the known branch targets
            // below.
            c.V0 = unchecked(a.ReadU32((uint)(c.At - 0x67A0)));
            switch (c.V0)
            {
            case 0x801C6CC0:
                goto case_0;
            case 0x801C6CE8:
                goto case_1;
            case 0x801C6D4C:
                goto case_2;
            case 0x801C6E94:
                goto case_4;
            case 0x801C6EA4:
                goto case_5;
            case 0x801C7498:
                goto case_7;
            case 0x801C74C0:
                goto case_8;
            default:
                // A table word that matches no label is run through the dispatcher and the method
                // returns at once, without the case_6 register restore.
                Dispatcher.Call(c, m, c.V0);
                return;
            }
            case_0:
            c.A0 = 0x80180000;
            c.A0 += 0x66C;
            c.RA = 0x801C6CD0;
            BO0_InitializeEntity(c, m);
            // Byte +0x19 is read after BO0_InitializeEntity, so the OR with 0x4 keeps whatever
            // bits that call wrote.
            c.V0 = a.ReadU8((uint)(c.S0 + 0x19));
            a.WriteU16((uint)(c.S0 + 0x56), 0);
            a.WriteU16((uint)(c.S0 + 0x3C), 0);
            c.V0 = c.V0 | 0x4;
            a.WriteU8((uint)(c.S0 + 0x19), (byte)c.V0);
            goto case_6;
            case_1:
            c.V1 = a.ReadU16((uint)(c.S0 + 0x30));
            // These steps compute ((v*3)<<4 - v)<<2 = 188*v, i.e. 0xBC per unit of +0x30; adding
            // 0x178 (2*0xBC) gives S1 = S0 - 0xBC*(v+2), so v = 0 gives S0 - 0x178 and v = 1 gives
            // S0 - 0x234.
            c.V0 = unchecked((uint)(c.V1 + (c.V1 << 1)));
            c.V0 = unchecked(c.V0 << 4);
            c.V0 = unchecked(c.V0 - c.V1);
            c.V0 = unchecked(c.V0 << 2);
            c.V0 = unchecked(c.V0 + 0x178);
            c.S1 = unchecked(c.S0 - c.V0);
            c.V0 = a.ReadU16((uint)(c.S1 + 0x2));
            c.V1 = a.ReadU16((uint)(c.S0 + 0x30));
            // Copies the halfwords at +0x2 and +0x6 from the record at S1 into this one; +0x84 is
            // set to 0x30 and counted down in case_2.
            a.WriteU16((uint)(c.S0 + 0x2), unchecked((ushort)c.V0));
            c.A0 = a.ReadU16((uint)(c.S1 + 0x6));
            c.V0 = 0x30;
            a.WriteU16((uint)(c.S0 + 0x3C), 0);
            a.WriteU16((uint)(c.S0 + 0x56), 0);
            a.WriteU16((uint)(c.S0 + 0x2E), 0);
            a.WriteU16((uint)(c.S0 + 0x84), unchecked((ushort)c.V0));
            // Byte +0x80, later fed to BO0_AdjustValueWithinThreshold, starts at 0x80 when +0x30
            // is zero and at 0 otherwise.
            if (c.V1 == 0)
            {
                a.WriteU16((uint)(c.S0 + 0x6), unchecked((ushort)c.A0));
            }
            else
            {
                a.WriteU16((uint)(c.S0 + 0x6), unchecked((ushort)c.A0));
                a.WriteU8((uint)(c.S0 + 0x80), 0);
                goto case_6;
            }
            c.V0 = 0x80;
            a.WriteU8((uint)(c.S0 + 0x80), (byte)c.V0);
            goto case_6;
            case_2:
            c.S1 = 0x1;
            // S1 holds 1 here so the same value can be stored into +0x2E below when the countdown
            // is spent.
            a.WriteU16((uint)(c.S0 + 0x3C), unchecked((ushort)c.S1));
            c.RA = 0x801C6D58;
            func_801BF8A8(c, m);
            c.V0 = a.ReadU16((uint)(c.S0 + 0x1E));
            // +0x84 is read sign-extended; while non-zero it is decremented once per call, and
            // when it is zero +0x2E becomes 1 instead, which moves the target record one slot
            // further back in case_3.
            c.V1 = unchecked((uint)(short)a.ReadU16((uint)(c.S0 + 0x84)));
            c.V0 = unchecked((uint)((int)c.V0 + 0x100));
            a.WriteU16((uint)(c.S0 + 0x1E), unchecked((ushort)c.V0));
            if (c.V1 != 0)
            {
                c.V0 = c.V1;
            }
            else
            {
                c.V0 = c.V1;
                a.WriteU16((uint)(c.S0 + 0x2E), unchecked((ushort)c.S1));
                goto case_3;
            }
            c.V0 = unchecked((uint)((int)c.V0 - 1));
            a.WriteU16((uint)(c.S0 + 0x84), unchecked((ushort)c.V0));
            // S1 = S0 - 0xBC*(1 + [+0x30] + [+0x2E]); with +0x30 = 0, +0x2E = 0 targets S0 - 0xBC
            // and +0x2E = 1 targets S0 - 0x178.
            case_3:
            c.A0 = c.S0;
            c.V0 = a.ReadU16((uint)(c.S0 + 0x30));
            c.A1 = a.ReadU16((uint)(c.S0 + 0x2E));
            c.V1 = unchecked(c.V0 << 1);
            c.V1 = unchecked(c.V1 + c.V0);
            c.V1 = unchecked(c.V1 << 4);
            c.V1 = unchecked(c.V1 - c.V0);
            c.V1 = unchecked(c.V1 << 2);
            c.V1 = unchecked(c.V1 + 0xBC);
            c.V1 = unchecked(c.S0 - c.V1);
            c.V0 = unchecked(c.A1 << 1);
            c.V0 = unchecked(c.V0 + c.A1);
            c.V0 = unchecked(c.V0 << 4);
            c.V0 = unchecked(c.V0 - c.A1);
            c.V0 = unchecked(c.V0 << 2);
            c.S1 = unchecked(c.V1 - c.V0);
            c.A1 = c.S1;
            c.RA = 0x801C6DC8;
            BO0_GetAngleBetweenEntitiesShifted(c, m);
            c.V0 = unchecked(c.V0 << 16);
            // Only the low 16 bits of the angle result are kept, sign-extended into A2 as the
            // third argument.
            c.A2 = unchecked((uint)((int)c.V0 >> 16));
            c.A0 = a.ReadU8((uint)(c.S0 + 0x2E));
            c.A1 = a.ReadU8((uint)(c.S0 + 0x80));
            // First argument is the low byte of +0x2E plus 3, masked to 8 bits; the adjusted
            // result replaces byte +0x80 and is reread as the angle for the velocity call with
            // 0x30 as the second argument.
            c.A0 = unchecked(c.A0 + 0x3);
            c.A0 = c.A0 & 0xFF;
            c.RA = 0x801C6DE4;
            BO0_AdjustValueWithinThreshold(c, m);
            a.WriteU8((uint)(c.S0 + 0x80), (byte)c.V0);
            c.A0 = a.ReadU8((uint)(c.S0 + 0x80));
            c.A1 = 0x30;
            c.RA = 0x801C6DF4;
            BO0_SetEntityVelocityFromAngle(c, m);
            c.V0 = a.ReadU16((uint)(c.S1 + 0x2));
            c.A1 = a.ReadU16((uint)(c.S0 + 0x2));
            c.V1 = a.ReadU16((uint)(c.S1 + 0x6));
            c.A0 = a.ReadU16((uint)(c.S0 + 0x6));
            // Differences of the +0x2 and +0x6 halfwords between the target record and this one,
            // each sign-extended from 16 bits and made non-negative.
            c.V0 = unchecked((uint)((int)c.V0 - (int)c.A1));
            c.V1 = unchecked((uint)((int)c.V1 - (int)c.A0));
            c.V0 = unchecked(c.V0 << 16);
            c.V0 = unchecked((uint)((int)c.V0 >> 16));
            if ((int)c.V0 < 0)
            {
                c.V0 = unchecked((uint)(0x0 - c.V0));
            }
            c.V1 = unchecked(c.V1 << 16);
            c.V1 = unchecked((uint)((int)c.V1 >> 16));
            if ((int)c.V1 < 0)
            {
                c.V1 = unchecked((uint)(0x0 - c.V1));
            }
            // The target counts as reached only when both distances are below 6; a difference of
            // exactly -0x8000 negates to 0x8000, which sign-extends back to a negative value and
            // also passes.
            c.V0 = unchecked(c.V0 << 16);
            c.V0 = unchecked((uint)((int)c.V0 >> 16));
            c.V0 = (uint)((int)c.V0 < 0x6 ? 1u : 0u);
            if (c.V0 == 0)
            {
                c.V0 = unchecked(c.V1 << 16);
            }
            else
            {
                c.V0 = unchecked(c.V1 << 16);
                c.V0 = unchecked((uint)((int)c.V0 >> 16));
                c.V0 = (uint)((int)c.V0 < 0x6 ? 1u : 0u);
                if (c.V0 != 0)
                {
                    c.A0 = 0x6BC;
                    c.RA = 0x801C6E60;
                    // On reaching the target, func_801C55AC runs with A0 = 0x6BC and +0x2E
                    // advances, so the next call aims one record further back.
                    func_801C55AC(c, m);
                    c.V0 = a.ReadU16((uint)(c.S0 + 0x2E));
                    c.V0 = c.V0 + 0x1;
                    a.WriteU16((uint)(c.S0 + 0x2E), unchecked((ushort)c.V0));
                }
            }
            c.V1 = a.ReadU16((uint)(c.S0 + 0x2E));
            c.V0 = 0x2;
            // Step +0x2C advances only when +0x2E equals exactly 2; any other value returns
            // through case_6.
            if (c.V1 != c.V0)
            {
                goto case_6;
            }
            c.V0 = a.ReadU16((uint)(c.S0 + 0x2C));
            c.V0 = c.V0 + 0x1;
            a.WriteU16((uint)(c.S0 + 0x2C), unchecked((ushort)c.V0));
            goto case_6;
            case_4:
            c.V0 = 0x200;
            a.WriteU16((uint)(c.S0 + 0x3C), 0);
            // Clears +0x3C and sets +0x1E to 0x200; case_2 instead adds 0x100 to +0x1E each call,
            // wrapping at 16 bits.
            a.WriteU16((uint)(c.S0 + 0x1E), unchecked((ushort)c.V0));
            goto case_6;
            case_5:
            c.A0 = 0x80080000;
            // A0 = 0x8007D858 and A1 = A0 + 0x1780 = 0x8007EFD8 are the two arguments to
            // 0x801BFD64, whose V0 result is kept in S1.
            c.A0 -= 0x27A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801C6EB4;
            Dispatcher.Call(c, m, 0x801BFD64);
            c.S1 = c.V0;
            // A zero result skips the setup call; this record is destroyed either way.
            if (c.S1 == 0)
            {
                c.A0 = 0x2;
            }
            else
            {
                c.A0 = 0x2;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 0x801C6ECC;
                Dispatcher.Call(c, m, 0x801BE7C8);
                c.V0 = 0x1;
                // After the setup call with A0 = 2, A1 = this record and A2 = the new one, the new
                // record's +0x30 is set to 1.
                a.WriteU16((uint)(c.S1 + 0x30), unchecked((ushort)c.V0));
            }
            c.A0 = c.S0;
            c.RA = 0x801C6EDC;
            DestroyEntity_bo0(c, m);
        }
        // Shared exit for the in-range steps: restores RA, S1, S0 and releases the 0x28-byte
        // frame.
        case_6:
        c.RA = a.ReadU32((uint)(c.SP + 0x20));
        c.S1 = a.ReadU32((uint)(c.SP + 0x1C));
        c.S0 = a.ReadU32((uint)(c.SP + 0x18));
        c.SP = unchecked(c.SP + 0x28);
        return;
        // These two labels work on the record in S2, which this method never loads, so they rely
        // on S2 set by the caller, and they leave by dispatching to 0x801C8224 without the case_6
        // restore.
        case_7:
        c.A0 = 0x80180000;
        c.A0 += 0x690;
        c.RA = 0x801C74A8;
        BO0_InitializeEntity(c, m);
        c.V0 = a.ReadU16((uint)(c.S2 + 0x30));
        c.V1 = 0x22;
        a.WriteU16((uint)(c.S2 + 0x56), unchecked((ushort)c.V1));
        // Only the low bit of +0x30, read after BO0_InitializeEntity, is copied into +0x14.
        c.V0 = c.V0 & 0x1;
        a.WriteU16((uint)(c.S2 + 0x14), unchecked((ushort)c.V0));
        Dispatcher.Call(c, m, 0x801C8224);
        return;
        case_8:
        c.V0 = 0x22;
        c.A0 = 0x80180000;
        c.A0 += 0x1F7C;
        a.WriteU16((uint)(c.S2 + 0x56), unchecked((ushort)c.V0));
        c.RA = 0x801C74D4;
        // A0 is set only for the first call; the second call at 0x801BF7F4 receives whatever
        // registers the first leaves behind.
        Dispatcher.Call(c, m, 0x801BF904);
        c.RA = 0x801C74DC;
        Dispatcher.Call(c, m, 0x801BF7F4);
        // Signed compare: results below 0x80 run func_801C0134 with A0 = 3 before the shared
        // 0x801C8224 dispatch; 0x80 and above go straight to it.
        c.V0 = (uint)((int)c.V0 < 0x80 ? 1u : 0u);
        if (c.V0 == 0)
        {
            Dispatcher.Call(c, m, 0x801C8224);
            return;
        }
        c.A0 = 0x3;
        c.RA = 0x801C795C;
        func_801C0134(c, m);
        Dispatcher.Call(c, m, 0x801C8224);
    }

    /// <summary>
    /// Uses a 0x18-byte frame saving S0 and RA; initialises the record only while +0x2C is zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_EntitySkelerangUnknown(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        c.SP    -= 0x18;
        a.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x14, c.RA);
        c.V0 = a.ReadU16((uint)(c.S0 + 0x2C));
        if (c.V0 == 0)
        {
            c.A0 = 0x80180000;
            c.A0 += 0x624;
            c.RA = 0x801C6F24;
            BO0_InitializeEntity(c, m);
        }
        // S0 - 0x96 equals S0 - 0xBC + 0x26, so with the 0xBC-byte spacing used by the boomerang
        // code this is the halfword at +0x26 of the record just before; any value other than 0x16
        // destroys this record.
        c.V1 = a.ReadU16((uint)(c.S0 - 0x96));
        c.V0 = 0x16;
        if (c.V1 != c.V0)
        {
            c.A0 = c.S0;
            c.RA = 0x801C6F3C;
            DestroyEntity_bo0(c, m);
        }
        c.RA = a.ReadU32((uint)(c.SP + 0x14));
        c.S0 = a.ReadU32((uint)(c.SP + 0x10));
        c.SP = unchecked(c.SP + 0x18);
    }

    /// <summary>
    /// A0 points to at least three halfwords (h0, h1, h2). Returns in V0 a flag byte: bit 0 and bit
    /// 1 for hits on the first two probes, bit 4 for a hit in the probe loop.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C6F50(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        c.A3 = c.A0;
        c.A0 = 0x80070000;
        // Loads the record pointer P from the word at 0x8006C3B8; it is reloaded from there before
        // each later write, so all updates go to the same slot.
        c.A0 = a.ReadU32((uint)(c.A0 - 0x3C48));
        c.SP    -= 0x50;
        a.WriteU32(c.SP + 0x40, c.S2);
        c.S2 = 0;
        a.WriteU32(c.SP + 0x4C, c.RA);
        a.WriteU32(c.SP + 0x48, c.S4);
        a.WriteU32(c.SP + 0x44, c.S3);
        a.WriteU32(c.SP + 0x3C, c.S1);
        a.WriteU32(c.SP + 0x38, c.S0);
        c.V0 = a.ReadU32((uint)c.A0);
        c.A1 = a.ReadU32((uint)(c.A0 + 0x8));
        c.V1 = a.ReadU32((uint)(c.A0 + 0x4));
        c.A2 = a.ReadU32((uint)(c.A0 + 0xC));
        // Adds the word at +0x8 into +0x0 and the word at +0xC into +0x4; the halfwords read next
        // at +0x2 and +0x6 overlap these just-updated words.
        c.V0 = unchecked(c.V0 + c.A1);
        c.V1 = unchecked(c.V1 + c.A2);
        a.WriteU32((uint)c.A0, c.V0);
        a.WriteU32((uint)(c.A0 + 0x4), c.V1);
        c.A1 = a.ReadU16((uint)c.A3);
        c.A3 = c.A3 + 0x2;
        c.V1 = a.ReadU16((uint)(c.A0 + 0x6));
        c.V0 = a.ReadU16((uint)c.A3);
        c.A3 = c.A3 + 0x2;
        c.V0 = unchecked(c.V1 + c.V0);
        // S1 = halfword +0x6 + h1 is the second probe's coordinate and the start of the loop's
        // probe series.
        c.S1 = c.V0;
        c.V0 = a.ReadU32((uint)(c.A0 + 0x8));
        c.A0 = a.ReadU16((uint)(c.A0 + 0x2));
        // The sign of word +0x8 picks S3 = h2 or -h2, the offset added to halfword +0x2 in the
        // loop; zero counts as non-positive and gives -h2.
        if ((int)c.V0 <= 0)
        {
            c.V1 = unchecked(c.V1 + c.A1);
            c.V0 = a.ReadU16((uint)c.A3);
            c.S3 = unchecked((uint)(0x0 - c.V0));
            c.V0 = unchecked(c.A0 << 16);
        }
        else
        {
            c.V1 = unchecked(c.V1 + c.A1);
            c.S3 = a.ReadU16((uint)c.A3);
            c.V0 = unchecked(c.A0 << 16);
        }
        c.S0 = unchecked((uint)((int)c.V0 >> 16));
        c.A0 = c.S0;
        c.A1 = unchecked(c.V1 << 16);
        c.A1 = unchecked((uint)((int)c.A1 >> 16));
        c.A2 = unchecked(c.SP + 0x10);
        // The callback address is read from 0x8003C7BC and called with A0, A1 as 16-bit
        // sign-extended values, A2 = a result buffer at SP+0x10 and A3 = 0; bit 0 of the buffer's
        // first word signals a hit.
        c.S4 = 0x80040000;
        c.S4 -= 0x3844;
        c.V0 = a.ReadU32((uint)c.S4);
        c.A3 = 0x0;
        c.RA = 0x801C7010;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32((uint)(c.SP + 0x10));
        c.V0 = c.V0 & 0x1;
        if (c.V0 == 0)
        {
            c.A1 = unchecked(c.S1 << 16);
        }
        else
        {
            c.A1 = unchecked(c.S1 << 16);
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32((uint)(c.V0 - 0x3C48));
            // On a hit, word +0xC is cleared and the buffer halfword at +0x18 is added to halfword
            // +0x6.
            c.A0 = a.ReadU16((uint)(c.SP + 0x28));
            c.V1 = a.ReadU16((uint)(c.V0 + 0x6));
            c.S2 = unchecked(c.S2 | 0x1);
            a.WriteU32((uint)(c.V0 + 0xC), 0);
            c.V1 = unchecked(c.V1 + c.A0);
            a.WriteU16((uint)(c.V0 + 0x6), (ushort)c.V1);
        }
        c.A0 = c.S0;
        c.A1 = unchecked((uint)((int)c.A1 >> 16));
        c.A2 = unchecked(c.SP + 0x10);
        c.V0 = a.ReadU32((uint)c.S4);
        c.A3 = 0x0;
        c.RA = 0x801C7060;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32((uint)(c.SP + 0x10));
        c.V0 = c.V0 & 0x1;
        if (c.V0 == 0)
        {
            // S1 is increased by 2 on both paths before the loop starts.
            c.S1 = c.S1 + 0x2;
        }
        else
        {
            c.S1 = c.S1 + 0x2;
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32((uint)(c.V0 - 0x3C48));
            c.A0 = a.ReadU16((uint)(c.SP + 0x30));
            c.V1 = a.ReadU16((uint)(c.V0 + 0x6));
            c.S2 = unchecked(c.S2 | 0x2);
            a.WriteU32((uint)(c.V0 + 0xC), 0);
            c.V1 = unchecked(c.V1 + c.A0);
            a.WriteU16((uint)(c.V0 + 0x6), (ushort)c.V1);
        }
        c.S0 = 0x0;
        // Up to five probes, each shifting S1 by 5: with halfword +0x6 = 100 and h1 = 10 they use
        // 112, 117, 122, 127 and 132.
        while(true)
        {
            Interrupts.Poll(c, m);
            c.A1 = unchecked(c.S1 << 16);
            c.A1 = unchecked((uint)((int)c.A1 >> 16));
            c.A2 = unchecked(c.SP + 0x10);
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32((uint)(c.V0 - 0x3C48));
            c.A3 = 0x0;
            c.A0 = a.ReadU16((uint)(c.V0 + 0x2));
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32((uint)(c.V0 - 0x3844));
            // The other coordinate is halfword +0x2 (reread every pass) plus S3, sign-extended.
            c.A0 = unchecked(c.S3 + c.A0);
            c.A0 = c.A0 << 16;
            c.A0 = unchecked((uint)((int)c.A0 >> 16));
            c.RA = 0x801C70CC;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = a.ReadU32((uint)(c.SP + 0x10));
            c.V0 = c.V1 & 0x3;
            // A loop hit needs a non-zero value in the buffer's low two bits and bit 0x8000 clear;
            // otherwise the next probe runs.
            if (c.V0 == 0)
            {
                c.V0 = c.V1 & 0x8000;
            }
            else
            {
                c.V0 = c.V1 & 0x8000;
                if (c.V0 == 0)
                {
                    c.A0 = 0x80070000;
                    c.A0 = a.ReadU32((uint)(c.A0 - 0x3C48));
                    c.V0 = a.ReadU32((uint)(c.A0 + 0x8));
                    // The buffer correction is taken from +0x1C when word +0x8 is non-positive and
                    // from +0x14 when positive; it is added to halfword +0x2, word +0x8 is
                    // cleared, and the loop ends early.
                    if ((int)c.V0 <= 0)
                    {
                        c.S2 = unchecked(c.S2 | 0x4);
                        c.V0 = a.ReadU16((uint)(c.A0 + 0x2));
                        c.V1 = a.ReadU16((uint)(c.SP + 0x2C));
                        c.V0 = unchecked(c.V0 + c.V1);
                    }
                    else
                    {
                        c.S2 = unchecked(c.S2 | 0x4);
                        c.V0 = a.ReadU16((uint)(c.A0 + 0x2));
                        c.V1 = a.ReadU16((uint)(c.SP + 0x24));
                        c.V0 = unchecked(c.V0 + c.V1);
                    }
                    a.WriteU16((uint)(c.A0 + 0x2), unchecked((ushort)c.V0));
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU32((uint)(c.V0 - 0x3C48));
                    a.WriteU32((uint)(c.V0 + 0x8), 0);
                    goto case_4;
                }
            }
            c.S0 = unchecked(c.S0 + 0x1);
            // Signed count of loop probes; the fifth miss leaves the loop with only bits 1 and 2
            // possibly set.
            c.V0 = (int)c.S0 < 0x5 ? 1u : 0u;
            if (c.V0 == 0)
            {
                break;
            }
            c.S1 = c.S1 + 0x5;
        }
        c.S1 = unchecked(c.S1 + 0x5);
        case_4:
        c.V0 = unchecked(c.S2 & 0xFF);
        c.RA = a.ReadU32((uint)(c.SP + 0x4C));
        c.S4 = a.ReadU32((uint)(c.SP + 0x48));
        c.S3 = a.ReadU32((uint)(c.SP + 0x44));
        c.S2 = a.ReadU32((uint)(c.SP + 0x40));
        c.S1 = a.ReadU32((uint)(c.SP + 0x3C));
        c.S0 = a.ReadU32((uint)(c.SP + 0x38));
        c.SP = unchecked(c.SP + 0x50);
    }

    /// <summary>
    /// A0 points to a word holding the record pointer E; every field access rereads E through it.
    /// Byte E+0x24 selects the state: 0 and 1 run the probe, 2 skips to the motion step at case_1,
    /// and any other value returns after BO0_UnkPrimHelper only.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C7170(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        c.SP    -= 0x48;
        a.WriteU32(c.SP + 0x3C, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 0x40, c.RA);
        a.WriteU32(c.SP + 0x38, c.S0);
        c.RA = 0x801C7188;
        BO0_UnkPrimHelper(c, m);
        c.V0 = a.ReadU32((uint)c.S1);
        c.V1 = a.ReadU8((uint)(c.V0 + 0x24));
        c.V0 = 0x1;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 0x2 ? 1u : 0u);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 0x2 ? 1u : 0u);
            if (c.V0 != 0)
            {
                if (c.V1 != 0) goto case_0;
            }
            else
            {
                c.V0 = 0x2;
                if (c.V1 != c.V0) goto case_0;
                goto case_1;
            }
            c.RA = 0x801C71D4;
            // State 0 set-up: E+0xC = (rand & 0x1F) << 12 minus 0x10000, so 20 gives 0x4000 and
            // the full range is -0x10000 to 0xF000; E+0x10 = -(rand & 0x1F) << 12, from 0 down to
            // -0x1F000.
            Random_bo0(c, m);
            c.V0 = c.V0 & 0x1F;
            c.V0 = unchecked(c.V0 << 12);
            c.V1 = 0xFFFF0000;
            c.A0 = a.ReadU32((uint)c.S1);
            c.V0 = unchecked(c.V0 + c.V1);
            a.WriteU32((uint)(c.A0 + 0xC), c.V0);
            c.RA = 0x801C71F0;
            Random_bo0(c, m);
            c.V0 = c.V0 & 0x1F;
            c.V0 = unchecked((uint)(0x0 - c.V0));
            c.V1 = a.ReadU32((uint)c.S1);
            c.V0 = unchecked(c.V0 << 12);
            a.WriteU32((uint)(c.V1 + 0x10), c.V0);
            c.A0 = a.ReadU32((uint)c.S1);
            c.V0 = unchecked((uint)(short)a.ReadU16((uint)(c.A0 + 0x1C)));
            c.V1 = unchecked((uint)(short)a.ReadU16((uint)(c.A0 + 0x1E)));
            c.V0 = unchecked(c.V0 + c.V1);
            // When the signed sum of halfwords +0x1C and +0x1E is 0x30 or more, the state becomes
            // 1 with counter +0x2C = 0x100; below 0x30 it becomes 2 with +0x2C = (rand & 0xF)*4 +
            // 8, from 8 to 68.
            c.V0 = (uint)((int)c.V0 < 0x30 ? 1u : 0u);
            if (c.V0 != 0)
            {
                c.V0 = 0x1;
            }
            else
            {
                c.V0 = 0x1;
                a.WriteU8((uint)(c.A0 + 0x24), (byte)c.V0);
                c.V1 = a.ReadU32((uint)c.S1);
                c.V0 = 0x100;
                goto case_2;
            }
            c.V0 = 0x2;
            a.WriteU8((uint)(c.A0 + 0x24), (byte)c.V0);
            c.RA = 0x801C7244;
            Random_bo0(c, m);
            c.V0 = c.V0 & 0xF;
            c.V0 = c.V0 << 2;
            c.V1 = a.ReadU32((uint)c.S1);
            c.V0 = c.V0 + 0x8;
            case_2:
            a.WriteU16((uint)(c.V1 + 0x2C), unchecked((ushort)c.V0));
        }
        // Probes the callback with the signed halfword +0x14 and halfword +0xA plus 4; the state 0
        // set-up falls through to here as well.
        c.A2 = unchecked(c.SP + 0x10);
        c.V0 = a.ReadU32((uint)c.S1);
        c.A3 = 0x0;
        c.A1 = a.ReadU16((uint)(c.V0 + 0xA));
        c.A0 = unchecked((uint)(short)a.ReadU16((uint)(c.V0 + 0x14)));
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32((uint)(c.V0 - 0x3844));
        c.A1 = c.A1 + 0x4;
        c.A1 = c.A1 << 16;
        c.A1 = unchecked((uint)((int)c.A1 >> 16));
        c.RA = 0x801C7284;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32((uint)(c.SP + 0x10));
        c.V0 = c.V0 & 0x1;
        if (c.V0 != 0)
        {
            c.A0 = a.ReadU32((uint)c.S1);
            c.V1 = a.ReadU16((uint)(c.SP + 0x28));
            c.V0 = a.ReadU16((uint)(c.A0 + 0xA));
            c.V0 = unchecked(c.V0 + c.V1);
            // On a hit, the buffer halfword at +0x18 is added to +0xA.
            a.WriteU16((uint)(c.A0 + 0xA), unchecked((ushort)c.V0));
            c.V1 = a.ReadU32((uint)c.S1);
            c.V0 = a.ReadU32((uint)(c.V1 + 0x10));
            // The comparison uses word +0x10 before it is flipped; a signed value below 0x4000
            // sets +0x2C to 1, so the decrement below reaches zero in this same call.
            c.V0 = (uint)((int)c.V0 < 0x4000 ? 1u : 0u);
            if (c.V0 == 0)
            {
                c.V0 = 0x1;
            }
            else
            {
                c.V0 = 0x1;
                a.WriteU16((uint)(c.V1 + 0x2C), unchecked((ushort)c.V0));
                c.V1 = a.ReadU32((uint)c.S1);
            }
            c.V0 = a.ReadU32((uint)(c.V1 + 0x10));
            // Word +0x10 is negated and then reduced by half of itself rounded toward zero,
            // keeping the larger half: 0x3000 becomes -0x1800, and 0x3001 becomes -0x3001 then
            // -0x1801.
            c.V0 = unchecked((uint)(0x0 - c.V0));
            a.WriteU32((uint)(c.V1 + 0x10), c.V0);
            c.A0 = a.ReadU32((uint)c.S1);
            c.V1 = a.ReadU32((uint)(c.A0 + 0x10));
            c.V0 = c.V1 >> 31;
            c.V0 = unchecked(c.V1 + c.V0);
            c.V0 = unchecked((uint)((int)c.V0 >> 1));
            c.V1 = unchecked(c.V1 - c.V0);
            a.WriteU32((uint)(c.A0 + 0x10), c.V1);
        }
        case_1:
        c.V1 = a.ReadU32((uint)c.S1);
        c.V0 = a.ReadU32((uint)(c.V1 + 0xC));
        // Halfword +0x1A moves by 0x20 against the sign of word +0xC: down when it is positive, up
        // when it is zero or negative.
        if ((int)c.V0 > 0)
        {
            c.V0 = a.ReadU16((uint)(c.V1 + 0x1A));
            c.V0 = unchecked(c.V0 - 0x20);
        }
        else
        {
            c.V0 = a.ReadU16((uint)(c.V1 + 0x1A));
            c.V0 = unchecked(c.V0 + 0x20);
        }
        a.WriteU16((uint)(c.V1 + 0x1A), unchecked((ushort)c.V0));
        c.V1 = a.ReadU32((uint)c.S1);
        c.V0 = a.ReadU32((uint)(c.V1 + 0x10));
        // Word +0x10 grows by 0x1800 every call: with the 0x3000 hit above, -0x1800 becomes 0.
        c.V0 = unchecked(c.V0 + 0x1800);
        a.WriteU32((uint)(c.V1 + 0x10), c.V0);
        c.V1 = a.ReadU32((uint)c.S1);
        c.V0 = a.ReadU16((uint)(c.V1 + 0x2C));
        c.V0 = unchecked(c.V0 - 0x1);
        a.WriteU16((uint)(c.V1 + 0x2C), unchecked((ushort)c.V0));
        c.V0 = a.ReadU32((uint)c.S1);
        c.V0 = unchecked((uint)(short)a.ReadU16((uint)(c.V0 + 0x2C)));
        // The counter at +0x2C drops by one per call; reaching exactly zero, read as signed,
        // triggers the hand-off below.
        if (c.V0 == 0)
        {
            c.A0 = 0x80080000;
            c.A0 -= 0x27A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801C7398;
            // Same 0x801BFD64 call and arguments as the boomerang's final step; with a non-zero
            // result, the setup call at 0x801BE754 runs and E's +0x14 and +0xA are copied to the
            // new record's +0x2 and +0x6, with its +0x30 cleared.
            Dispatcher.Call(c, m, 0x801BFD64);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 0x2;
            }
            else
            {
                c.A0 = 0x2;
                c.A1 = c.S0;
                c.RA = 0x801C73AC;
                Dispatcher.Call(c, m, 0x801BE754);
                c.V0 = a.ReadU32((uint)c.S1);
                c.V0 = a.ReadU16((uint)(c.V0 + 0x14));
                a.WriteU16((uint)(c.S0 + 0x2), unchecked((ushort)c.V0));
                c.V0 = a.ReadU32((uint)c.S1);
                c.V0 = a.ReadU16((uint)(c.V0 + 0xA));
                a.WriteU16((uint)(c.S0 + 0x30), 0);
                a.WriteU16((uint)(c.S0 + 0x6), unchecked((ushort)c.V0));
            }
            c.A0 = c.S1;
            c.RA = 0x801C73DC;
            // func_801CD654 receives the pointer-to-pointer in S1, not E itself, and runs whether
            // or not a record was obtained.
            func_801CD654(c, m);
        }
        case_0:
        c.RA = a.ReadU32((uint)(c.SP + 0x40));
        c.S1 = a.ReadU32((uint)(c.SP + 0x3C));
        c.S0 = a.ReadU32((uint)(c.SP + 0x38));
        c.SP = unchecked(c.SP + 0x48);
    }
}
