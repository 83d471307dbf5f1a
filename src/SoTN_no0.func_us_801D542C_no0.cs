/*
 * Runs one update of a state-driven entity on an emulated MIPS-style register context. The
 * entity's base address arrives in A0 and stays in S1, and the halfword at S1+44 picks a handler
 * through a 20-entry table. Handlers move the entity using 16.16 fixed-point position and
 * increment words at S1+752..767, call a shared group of func_us_801D4E30..801D5384 helpers, and
 * write new values to S1+44 to move to later states. States 9 and 11 then share a tail that builds
 * a rotation matrix for each of ten segments, projects one point per segment and writes a small
 * box into each node of the chain set up by the L0 handler. S0–S7, FP and RA are saved in a
 * 192-byte frame, and the common exit restores them.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

#pragma warning disable CS0219, CS8632

public static partial class SoTN_no0
{
    /// <summary>
    /// Takes the register file c and memory m. A0 must hold the entity's base address on entry, and
    /// all results are left in memory and registers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D542C_no0(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if m is any other IMemory.
        PSMemory ps = (PSMemory)m;

        // SP+152..SP+188 hold the saved registers. SP+16..SP+144 are scratch: a call result block,
        // the matrix and vector buffers, and the per-segment values at SP+136 and SP+144.
        c.SP -= 192;
        ps.WriteU32(c.SP + 156, c.S1);
        // Every offset below is relative to S1, including the negative ones such as S1-920 and
        // S1-376.
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 188, c.RA);
        ps.WriteU32(c.SP + 184, c.FP);
        ps.WriteU32(c.SP + 180, c.S7);
        ps.WriteU32(c.SP + 176, c.S6);
        ps.WriteU32(c.SP + 172, c.S5);
        ps.WriteU32(c.SP + 168, c.S4);
        ps.WriteU32(c.SP + 164, c.S3);
        ps.WriteU32(c.SP + 160, c.S2);
        ps.WriteU32(c.SP + 152, c.S0);
        // The halfword 920 bytes before the entity is copied into S1+20 on every call, before any
        // handler reads it. That field later chooses signs and an extra half-turn.
        c.V0 = ps.ReadU16(c.S1 - 920);
        c.A0 = ps.ReadU16(c.S1 + 44);
        c.V1 = 1;
        // S1+816 is reset to 1 on every call. L6, L14 and L15 overwrite it with a computed value.
        ps.WriteU16(c.S1 + 816, (ushort)(c.V1>>0));
        ps.WriteU16(c.S1 + 20, (ushort)(c.V0>>0));
        // States 20 and above skip the table and go to L16, which exits unless the state is 9 or
        // 11. State 25, for example, goes straight to the exit.
        c.V0 = (uint)((c.A0 < 20) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.A0 << 2;
            goto L16;
        }
        else
        {
            c.V0 = c.A0 << 2;
            // Table entries are four bytes each, starting at 0x801C16A0 (0x801C0000+5792). State
            // 3, for example, reads the word at 0x801C16AC.
            c.At = 2149318656; // 0x801C0000
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU32(c.At + 5792);
            // Each entry is matched against the values that map to labels in this method. Any
            // other value is passed to Dispatcher.Call as a call target, and the method returns
            // right after it.
            switch (c.V0)
            {
                case 2149405844u: goto L0;
                case 2149406156u: goto L1;
                case 2149406180u: goto L2;
                case 2149406248u: goto L4;
                case 2149406500u: goto L7;
                case 2149406752u: goto L9;
                case 2149406940u: goto L10;
                case 2149406956u: goto L11;
                case 2149407076u: goto L12;
                case 2149407096u: goto L13;
                case 2149407144u: goto L14;
                case 2149407632u: goto L15;
                case 2149407736u: goto L16;
                case 2149410716u: goto L21;
                case 2149410756u: goto L22;
                default: Dispatcher.Call(c, m, c.V0); return;
            }
        }
        // L0 passes 0x80180B84 to InitializeEntity_no0. It then writes 7 to +86 and 180 to +36,
        // and sets bit 2 of the byte at +25.
        L0:
        c.A0 = 2149056512; // 0x80180000
        c.A0 = c.A0 + 2948;
        // RA is loaded before each call with the address the call returns to, so a callee that
        // saves or reads RA sees a consistent value.
        c.RA = 2149405860; // 0x801D54A4
        InitializeEntity_no0(c, m);
        c.A0 = 4;
        c.V0 = 7;
        ps.WriteU16(c.S1 + 86, (ushort)(c.V0>>0));
        c.V0 = ps.ReadU8(c.S1 + 25);
        c.V1 = 180;
        ps.WriteU16(c.S1 + 36, (ushort)(c.V1>>0));
        c.V0 |= 4;
        ps.WriteU8(c.S1 + 25, (byte)(c.V0>>0));
        // Calls through the pointer stored at 0x80040000-14408 with A0 = 4 and A1 = 10.
        c.V0 = 2147745792; // 0x80040000
        c.V0 = ps.ReadU32(c.V0 - 14408);
        c.A1 = 10;
        c.RA = 2149405912; // 0x801D54D8
        Dispatcher.Call(c, m, c.V0);
        // The shift pair sign-extends the low halfword, so a result of 0xFFFF equals
        // uint.MaxValue. That case destroys the entity and exits.
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A0 != c.V0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            c.V0 = c.A0 << 1;
            c.A0 = c.S1;
            c.RA = 2149405940; // 0x801D54F4
            DestroyEntity_no0(c, m);
            goto L20;
        }
        // Multiplies the index by 52 using shifts and adds: 2n, 3n, 12n, 13n, 52n. Index 2 gives
        // node address 0x80086FEC + 104 = 0x80087054.
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936; // 0x80080000
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        c.V0 = ps.ReadU32(c.S1 + 52);
        c.V1 = 8388608;
        // The index is stored at +100 and the first node's address at +124. The segment loop later
        // starts its walk from +124.
        ps.WriteU32(c.S1 + 100, c.A0);
        ps.WriteU32(c.S1 + 124, c.S0);
        // Bit 23 of the flags word at +52 is set on both paths. A zero node address skips filling
        // the chain.
        c.V0 |= c.V1;
        if (c.S0 == 0)
        {
            ps.WriteU32(c.S1 + 52, c.V0);
            goto L16;
        }
        ps.WriteU32(c.S1 + 52, c.V0);
        // These constants are written into every node. T4 (19) goes to +26 of the first node
        // before the loop, and to +26 of each later node at the bottom of the loop.
        c.T4 = 19;
        c.T3 = 556;
        c.T1 = 104;
        c.T0 = 110;
        c.A3 = 72;
        c.A2 = 78;
        c.T2 = 128;
        ps.WriteU16(c.S0 + 26, (ushort)(c.T4>>0));
        // Follows the pointer in each node's first word until it reaches zero. Interrupts.Poll
        // runs once per pass, as it does in the segment loop.
        while (true)
        {
            Interrupts.Poll(c, m);
            ps.WriteU16(c.S0 + 14, (ushort)(c.T3>>0));
            ps.WriteU8(c.S0 + 36, (byte)(c.T1>>0));
            ps.WriteU8(c.S0 + 12, (byte)(c.T1>>0));
            ps.WriteU8(c.S0 + 48, (byte)(c.T0>>0));
            ps.WriteU8(c.S0 + 24, (byte)(c.T0>>0));
            ps.WriteU8(c.S0 + 25, (byte)(c.A3>>0));
            ps.WriteU8(c.S0 + 13, (byte)(c.A3>>0));
            ps.WriteU8(c.S0 + 49, (byte)(c.A2>>0));
            ps.WriteU8(c.S0 + 37, (byte)(c.A2>>0));
            ps.WriteU8(c.S0 + 31, (byte)c.ZERO);
            // The entity's +2 becomes the node's +8, and +10 gets 128. Reading the word at +8
            // picks up both halfwords, which are then copied to +20, +32 and +44, so all four
            // coordinate pairs start out equal.
            c.V1 = ps.ReadU16(c.S1 + 2);
            c.V0 = 182;
            ps.WriteU16(c.S0 + 10, (ushort)(c.T2>>0));
            ps.WriteU16(c.S0 + 38, (ushort)(c.V0>>0));
            ps.WriteU16(c.S0 + 8, (ushort)(c.V1>>0));
            c.V1 = ps.ReadU32(c.S0 + 8);
            c.A0 = ps.ReadU32(c.S0 + 8);
            c.A1 = ps.ReadU32(c.S0 + 8);
            c.V0 = 2;
            ps.WriteU16(c.S0 + 50, (ushort)(c.V0>>0));
            ps.WriteU32(c.S0 + 20, c.V1);
            ps.WriteU32(c.S0 + 32, c.A0);
            ps.WriteU32(c.S0 + 44, c.A1);
            // S1+160 is overwritten with each node in turn, so after the walk it holds the last
            // node. L4 reads it back.
            ps.WriteU32(c.S1 + 160, c.S0);
            c.S0 = ps.ReadU32(c.S0);
            if (c.S0 == 0)
            {
                goto L16;
            }
            ps.WriteU16(c.S0 + 26, (ushort)(c.T4>>0));
        }
        // L1 and L2 share the tail at L3. They differ in L2's extra func_us_801D5250_no0 call, the
        // A0 for func_us_801D4E94_no0 (256 or 2048) and the A0 for func_us_801D5074_no0 (256 or
        // 512).
        L1:
        c.RA = 2149406164; // 0x801D55D4
        func_us_801D4E30_no0(c, m);
        c.A0 = 256;
        c.RA = 2149406172; // 0x801D55DC
        func_us_801D4E94_no0(c, m);
        c.A0 = 256;
        goto L3;
        L2:
        c.RA = 2149406188; // 0x801D55EC
        func_us_801D4E30_no0(c, m);
        c.RA = 2149406196; // 0x801D55F4
        func_us_801D5250_no0(c, m);
        c.A0 = 2048;
        c.RA = 2149406204; // 0x801D55FC
        func_us_801D4E94_no0(c, m);
        c.A0 = 512;
        L3:
        c.RA = 2149406216; // 0x801D5608
        func_us_801D5074_no0(c, m);
        c.RA = 2149406224; // 0x801D5610
        func_us_801D5250_no0(c, m);
        c.RA = 2149406232; // 0x801D5618
        func_us_801D51EC_no0(c, m);
        c.RA = 2149406240; // 0x801D5620
        func_us_801D5384_no0(c, m);
        goto L20;
        // S2 points at the position block. Words +752 and +756 are 16.16 X and Y, with integer
        // halves at +754 and +758. Words +760 and +764 are the X and Y amounts added per call.
        L4:
        c.S2 = c.S1 + 752;
        c.RA = 2149406256; // 0x801D5630
        func_us_801D4E30_no0(c, m);
        c.RA = 2149406264; // 0x801D5638
        func_us_801D4FCC_no0(c, m);
        c.RA = 2149406272; // 0x801D5640
        func_us_801D5250_no0(c, m);
        c.A2 = c.SP + 16;
        c.A3 = 0;
        // Calls the pointer stored at 0x80040000-14404. A0 is the last node's signed +8, A1 is its
        // +10 plus 10, A2 is the result block at SP+16 and A3 is zero.
        c.S0 = ps.ReadU32(c.S1 + 160);
        c.V0 = 2147745792; // 0x80040000
        c.V0 = ps.ReadU32(c.V0 - 14404);
        c.S5 = (uint)(short)ps.ReadU16(c.S0 + 8);
        c.S4 = (uint)(short)ps.ReadU16(c.S0 + 10);
        c.A0 = c.S5;
        c.A1 = c.S4 + 10;
        c.RA = 2149406312; // 0x801D5668
        Dispatcher.Call(c, m, c.V0);
        // Bit 0 of the first result word picks the branch. When it is set, the halfword at SP+40
        // is added to Y in S4.
        c.V0 = ps.ReadU32(c.SP + 16);
        c.V0 &= 1;
        if (c.V0 == 0)
        {
            c.V1 = 4294705152; // 0xFFFC0000
        }
        else
        {
            // The Y increment becomes 0xFFFC0000 (-4.0), and the X increment becomes -0x6000 or
            // 0x6000 (±0.375) depending on +20. The counter at +156 is cleared and the state
            // becomes 13.
            c.V1 = 4294705152; // 0xFFFC0000
            c.V0 = ps.ReadU32(c.SP + 40);
            ps.WriteU32(c.S1 + 764, c.V1);
            c.V1 = ps.ReadU16(c.S1 + 20);
            if (c.V1 == 0)
            {
                c.S4 = c.S4 + c.V0;
            }
            else
            {
                c.S4 = c.S4 + c.V0;
                c.V0 = 4294942720; // 0xFFFFA000
                goto L5;
            }
            c.V0 = 24576;
            L5:
            ps.WriteU32(c.S1 + 760, c.V0);
            c.A0 = 1889;
            ps.WriteU8(c.S1 + 156, (byte)c.ZERO);
            c.RA = 2149406384; // 0x801D56B0
            // A fixed target is called with A0 = 1889 just before this, then the pointer stored at
            // 0x80040000-14400 is called with A0 = 1.
            Dispatcher.Call(c, m, 2149369432u);
            c.V0 = 2147745792; // 0x80040000
            c.V0 = ps.ReadU32(c.V0 - 14400);
            c.A0 = 1;
            c.RA = 2149406404; // 0x801D56C4
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 13;
            ps.WriteU16(c.S1 + 44, (ushort)(c.V0>>0));
            goto L6;
        }
        // With bit 0 clear, the halfword at +132 moves by 128 per call: up when +20 is nonzero,
        // down when it is zero.
        c.V0 = ps.ReadU16(c.S1 + 20);
        if (c.V0 != 0)
        {
            c.V0 = ps.ReadU16(c.S1 + 132);
            c.V0 = c.V0 + 128;
        }
        else
        {
            c.V0 = ps.ReadU16(c.S1 + 132);
            c.V0 = c.V0 - 128;
        }
        ps.WriteU16(c.S1 + 132, (ushort)(c.V0>>0));
        // Seeds the integer halves of the position from the probe point and leaves the fraction
        // halves untouched. It also copies the halfword at offset 3926 of the pointer at
        // 0x80040000-14328 into +816.
        L6:
        ps.WriteU16(c.S2 + 2, (ushort)(c.S5>>0));
        ps.WriteU16(c.S2 + 6, (ushort)(c.S4>>0));
        c.V0 = 2147745792; // 0x80040000
        c.V0 = ps.ReadU32(c.V0 - 14328);
        c.V0 = ps.ReadU16(c.V0 + 3926);
        ps.WriteU16(c.S2 + 64, (ushort)(c.V0>>0));
        c.RA = 2149406492; // 0x801D571C
        func_us_801D51EC_no0(c, m);
        goto L20;
        // Adds +760 to X and the old +764 to Y, then raises +764 by 0x4000 (0.25). Starting from
        // -4.0, the Y increment reaches zero after 16 calls.
        L7:
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.V0 = ps.ReadU32(c.S1 + 752);
        c.V1 = ps.ReadU32(c.S1 + 760);
        c.A1 = ps.ReadU32(c.S1 + 764);
        c.V0 = c.V0 + c.V1;
        ps.WriteU32(c.S1 + 752, c.V0);
        c.A0 = (uint)(short)ps.ReadU16(c.S1 + 754);
        c.V0 = ps.ReadU32(c.S1 + 756);
        c.V1 = ps.ReadU32(c.S1 + 764);
        c.V0 = c.V0 + c.A1;
        ps.WriteU32(c.S1 + 756, c.V0);
        c.A1 = (uint)(short)ps.ReadU16(c.S1 + 758);
        c.V1 = c.V1 + 16384;
        ps.WriteU32(c.S1 + 764, c.V1);
        c.V0 = 2147745792; // 0x80040000
        c.V0 = ps.ReadU32(c.V0 - 14404);
        c.A1 = c.A1 + 10;
        c.RA = 2149406580; // 0x801D5774
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ps.ReadU32(c.SP + 16);
        c.V0 &= 1;
        if (c.V0 != 0)
        {
            c.A0 = 1889;
            c.RA = 2149406608; // 0x801D5790
            Dispatcher.Call(c, m, 2149369432u);
            c.V0 = ps.ReadU16(c.S1 + 758);
            c.V1 = ps.ReadU16(c.SP + 40);
            // The byte at +156 counts hits. On the first hit the Y increment is negated and
            // halved. On a later hit the state becomes 14.
            c.A0 = ps.ReadU8(c.S1 + 156);
            c.V0 = c.V0 + c.V1;
            if (c.A0 != 0)
            {
                ps.WriteU16(c.S1 + 758, (ushort)(c.V0>>0));
            }
            else
            {
                ps.WriteU16(c.S1 + 758, (ushort)(c.V0>>0));
                c.V0 = ps.ReadU8(c.S1 + 156);
                c.V1 = ps.ReadU32(c.S1 + 764);
                c.V0 = c.V0 + 1;
                // Negating, adding the sign bit and shifting right by one divides by two, rounding
                // toward zero. So 0x30000 becomes -0x18000, and 0x10001 becomes -0x8000.
                c.V1 = (uint)(-c.V1);
                c.A0 = c.V1 >> 31;
                c.V1 = c.V1 + c.A0;
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU32(c.S1 + 764, c.V1);
                ps.WriteU8(c.S1 + 156, (byte)c.V0);
                goto L8;
            }
            // State 14 is written to both +44 and S1-896, S1-894 is cleared, and the counter
            // resets.
            c.V0 = 14;
            ps.WriteU16(c.S1 - 894, (ushort)c.ZERO);
            ps.WriteU16(c.S1 - 896, (ushort)(c.V0>>0));
            ps.WriteU16(c.S1 + 44, (ushort)(c.V0>>0));
            ps.WriteU8(c.S1 + 156, (byte)c.ZERO);
        }
        L8:
        c.RA = 2149406700; // 0x801D57EC
        func_us_801D4E30_no0(c, m);
        // The counter is read after this call's update. Once any hit has been counted, 384 is
        // passed to func_us_801D5074_no0; otherwise 0 is passed.
        c.V0 = ps.ReadU8(c.S1 + 156);
        if (c.V0 == 0)
        {
            c.A0 = c.ZERO;
        }
        else
        {
            c.A0 = c.ZERO;
            c.A0 = 384;
        }
        c.RA = 2149406728; // 0x801D5808
        func_us_801D5074_no0(c, m);
        c.RA = 2149406736; // 0x801D5810
        func_us_801D5250_no0(c, m);
        c.RA = 2149406744; // 0x801D5818
        func_us_801D51EC_no0(c, m);
        goto L20;
        L9:
        c.RA = 2149406760; // 0x801D5828
        func_us_801D4E30_no0(c, m);
        c.RA = 2149406768; // 0x801D5830
        func_us_801D52E0_no0(c, m);
        // A nonzero result from func_us_801D52E0_no0 is stored at +132 and followed by a
        // func_us_801D4FCC_no0 call.
        if (c.V0 != 0)
        {
            ps.WriteU16(c.S1 + 132, (ushort)(c.V0>>0));
            c.RA = 2149406784; // 0x801D5840
            func_us_801D4FCC_no0(c, m);
        }
        c.A0 = 384;
        c.RA = 2149406792; // 0x801D5848
        func_us_801D4E94_no0(c, m);
        c.A0 = 256;
        c.RA = 2149406800; // 0x801D5850
        func_us_801D5074_no0(c, m);
        c.RA = 2149406808; // 0x801D5858
        func_us_801D5250_no0(c, m);
        c.RA = 2149406816; // 0x801D5860
        func_us_801D51EC_no0(c, m);
        c.RA = 2149406824; // 0x801D5868
        func_us_801D5384_no0(c, m);
        // The +156 byte is ANDed with the word at 0x80040000-13928. A nonzero result exits without
        // changing the counter. A zero result increments the counter and tries to spawn a new
        // entity.
        c.V0 = ps.ReadU8(c.S1 + 156);
        c.V1 = 2147745792; // 0x80040000
        c.V1 = ps.ReadU32(c.V1 - 13928);
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0)
        {
            c.S2 = c.S1 + 752;
            goto L20;
        }
        c.S2 = c.S1 + 752;
        // AllocEntity_no0 gets 0x8007D858 in A0 and 0x8007EFD8 in A1. A zero return ends the call.
        c.A0 = 2148007936; // 0x80080000
        c.A0 = (uint)(c.A0 + -10152);
        c.V0 = ps.ReadU8(c.S1 + 156);
        c.A1 = c.A0 + 6016;
        c.V0 = c.V0 + 1;
        ps.WriteU8(c.S1 + 156, (byte)c.V0);
        c.RA = 2149406880; // 0x801D58A0
        AllocEntity_no0(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            c.A0 = 6;
            goto L20;
        }
        // CreateEntityFromEntity_no0 gets 6, the block at S1+752 and the new entity. The new
        // entity's +48 is then set to 16, its +36 to this entity's +788 plus 2, and its +6 grows
        // by 10.
        c.A0 = 6;
        c.A1 = c.S2;
        c.A2 = c.S0;
        c.RA = 2149406904; // 0x801D58B8
        CreateEntityFromEntity_no0(c, m);
        c.V0 = ps.ReadU16(c.S1 + 788);
        c.V1 = 16;
        ps.WriteU16(c.S0 + 48, (ushort)(c.V1>>0));
        c.V1 = ps.ReadU16(c.S0 + 6);
        c.V0 = c.V0 + 2;
        c.V1 = c.V1 + 10;
        ps.WriteU16(c.S0 + 36, (ushort)(c.V0>>0));
        ps.WriteU16(c.S0 + 6, (ushort)(c.V1>>0));
        goto L20;
        // Sets the Y increment to 0xFFF40000 (-12.0) and the state to 17, then falls into L11.
        L10:
        c.V0 = 4294180864; // 0xFFF40000
        ps.WriteU32(c.S1 + 764, c.V0);
        c.V0 = 17;
        ps.WriteU16(c.S1 + 44, (ushort)(c.V0>>0));
        L11:
        c.V0 = ps.ReadU32(c.S1 + 756);
        c.V1 = ps.ReadU32(c.S1 + 764);
        c.A0 = (uint)(short)ps.ReadU16(c.S1 + 6);
        c.V0 = c.V0 + c.V1;
        ps.WriteU32(c.S1 + 756, c.V0);
        c.V0 = ps.ReadU32(c.S1 + 764);
        c.V1 = (uint)(short)ps.ReadU16(c.S1 + 758);
        c.V0 = c.V0 + 8192;
        ps.WriteU32(c.S1 + 764, c.V0);
        // Compares the entity's +6 with the new integer Y. A difference of 57 or more sets the
        // byte at S1-805 to 1 and the state to 18. With +6 = 200, Y = 150 keeps the state
        // (difference 50) and Y = 140 changes it (difference 60).
        c.V0 = c.A0 - c.V1;
        c.V0 = (uint)(((int)c.V0 < 57) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            ps.WriteU8(c.S1 - 805, (byte)c.V0);
            c.V0 = 18;
            ps.WriteU16(c.S1 + 44, (ushort)(c.V0>>0));
        }
        c.RA = 2149407028; // 0x801D5934
        func_us_801D4E30_no0(c, m);
        c.A0 = c.ZERO;
        c.RA = 2149407036; // 0x801D593C
        func_us_801D5074_no0(c, m);
        c.A0 = c.ZERO;
        c.RA = 2149407044; // 0x801D5944
        func_us_801D5074_no0(c, m);
        c.A0 = 4294966272; // 0xFFFFFC00
        c.RA = 2149407052; // 0x801D594C
        func_us_801D4E94_no0(c, m);
        c.RA = 2149407060; // 0x801D5954
        func_us_801D51EC_no0(c, m);
        c.RA = 2149407068; // 0x801D595C
        func_us_801D5384_no0(c, m);
        goto L16;
        // Runs once: +796 gets 16, the Y increment is cleared and the state becomes 19. Later
        // calls enter at L13.
        L12:
        c.V0 = 16;
        ps.WriteU16(c.S1 + 796, (ushort)(c.V0>>0));
        c.V0 = 19;
        ps.WriteU32(c.S1 + 764, c.ZERO);
        ps.WriteU16(c.S1 + 44, (ushort)(c.V0>>0));
        L13:
        c.RA = 2149407104; // 0x801D5980
        func_us_801D4E30_no0(c, m);
        c.A0 = 512;
        c.RA = 2149407112; // 0x801D5988
        func_us_801D5074_no0(c, m);
        c.A0 = c.ZERO;
        c.RA = 2149407120; // 0x801D5990
        func_us_801D4E94_no0(c, m);
        c.RA = 2149407128; // 0x801D5998
        func_us_801D5250_no0(c, m);
        c.RA = 2149407136; // 0x801D59A0
        func_us_801D51EC_no0(c, m);
        goto L16;
        // S2 points 376 bytes before the entity, so S2+130 and S2+132 are S1-246 and S1-244. When
        // the substate at +46 is zero, the angle fields are set up once and +46 becomes 1.
        L14:
        c.V0 = ps.ReadU16(c.S1 + 46);
        if (c.V0 != 0)
        {
            c.S2 = (uint)(c.S1 + -376);
        }
        else
        {
            c.S2 = (uint)(c.S1 + -376);
            // 0xFFFFFF00 stored as a halfword is -256. +144 starts at 16 and is the step for the
            // swing at +140.
            c.V0 = 4294967040; // 0xFFFFFF00
            ps.WriteU16(c.S1 + 136, (ushort)(c.V0>>0));
            c.V0 = 3072;
            ps.WriteU16(c.S1 + 130, (ushort)(c.V0>>0));
            c.V0 = ps.ReadU16(c.S1 + 46);
            c.V1 = 16;
            ps.WriteU16(c.S1 + 138, (ushort)c.ZERO);
            ps.WriteU16(c.S1 + 140, (ushort)c.ZERO);
            ps.WriteU16(c.S1 + 128, (ushort)c.ZERO);
            ps.WriteU16(c.S1 + 144, (ushort)(c.V1>>0));
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S1 + 46, (ushort)(c.V0>>0));
        }
        // +157 alternates. When it is zero and any of the top four bits of S1-246 are set, a fixed
        // target is called with A0 = 1735, those bits are cleared and +157 becomes 1. For example,
        // 0x1234 becomes 0x0234. The next call only clears +157.
        c.V0 = ps.ReadU8(c.S1 + 157);
        if (c.V0 == 0)
        {
            c.V0 = (uint)(short)ps.ReadU16(c.S1 - 246);
            c.V0 &= 61440;
            if (c.V0 != 0)
            {
                c.A0 = 1735;
                c.RA = 2149407252; // 0x801D5A14
                Dispatcher.Call(c, m, 2149369432u);
                c.V0 = ps.ReadU16(c.S1 - 246);
                c.V1 = 1;
                ps.WriteU8(c.S1 + 157, (byte)(c.V1>>0));
                c.V0 &= 4095;
                ps.WriteU16(c.S1 - 246, (ushort)(c.V0>>0));
            }
        }
        else
        {
            ps.WriteU8(c.S1 + 157, (byte)c.ZERO);
        }
        // +816 gets S1-244 times the global halfword, divided by 256 and capped at that global.
        // With a global of 100, an S1-244 of 128 gives 50, and 512 gives 200, which is capped to
        // 100.
        c.V0 = 2147745792; // 0x80040000
        c.V0 = ps.ReadU32(c.V0 - 14328);
        c.V1 = (uint)(short)ps.ReadU16(c.S2 + 132);
        c.A0 = (uint)(short)ps.ReadU16(c.V0 + 3926);
        long _mult_result = (long)(int)c.V1 * (long)(int)c.A0;
        c.LO = (uint)_mult_result;
        c.HI = (uint)(_mult_result >> 32);
        c.V0 = c.LO;
        c.V1 = (uint)((int)c.V0 >> 8);
        c.V0 = (uint)(((int)c.A0 < (int)c.V1) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.S2 = (uint)(c.S1 + -376);
        }
        else
        {
            c.S2 = (uint)(c.S1 + -376);
            c.V1 = c.A0;
        }
        // +128 = 8×(S1-244) + 256, capped at 1024. So 64 gives 768, and 100 gives 1056, which
        // becomes 1024.
        c.V0 = (uint)(short)ps.ReadU16(c.S1 - 244);
        ps.WriteU16(c.S1 + 816, (ushort)(c.V1>>0));
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 + 256;
        ps.WriteU16(c.S1 + 128, (ushort)(c.V0>>0));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)(((int)c.V0 < 1025) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = 1024;
        }
        else
        {
            c.V0 = 1024;
            ps.WriteU16(c.S1 + 128, (ushort)(c.V0>>0));
        }
        // SP+136 = 32×(S1-244), capped at 4096. The segment loop uses it as a 4.12 scale: 100
        // gives 3200.
        c.V0 = (uint)(short)ps.ReadU16(c.S1 - 244);
        c.V0 = c.V0 << 5;
        ps.WriteU32(c.SP + 136, c.V0);
        c.V0 = (uint)(((int)c.V0 < 4097) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V1 = 4096;
        }
        else
        {
            c.V1 = 4096;
            c.T5 = 4096;
            ps.WriteU32(c.SP + 136, c.T5);
        }
        // SP+144 = (4096 − 13×(S1-244)) >> 4, floored at zero. For example, 100 gives 2796 >> 4 =
        // 174, and any value of 316 or more gives 0.
        c.A0 = (uint)(short)ps.ReadU16(c.S1 - 244);
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 - c.V0;
        c.V0 = ps.ReadU16(c.S1 - 246);
        c.V1 = (uint)((int)c.V1 >> 4);
        ps.WriteU32(c.SP + 144, c.V1);
        if ((int)c.V1 >= 0)
        {
            ps.WriteU16(c.S1 + 130, (ushort)(c.V0>>0));
        }
        else
        {
            ps.WriteU16(c.S1 + 130, (ushort)(c.V0>>0));
            ps.WriteU32(c.SP + 144, c.ZERO);
        }
        // +140 only swings when S1-244 is 161 or more. It moves by +144 each call, and the step is
        // negated once +140 leaves -256..256. For example, 250 + 16 = 266 gives 522 ≥ 513, so the
        // step becomes -16.
        c.V0 = (uint)(((int)c.A0 < 161) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = ps.ReadU16(c.S1 + 140);
            c.V1 = ps.ReadU16(c.S1 + 144);
            c.V0 = c.V0 + c.V1;
            c.V1 = c.V0 + 256;
            c.V1 &= 65535;
            c.V1 = (uint)(c.V1 < 513 ? 1 : 0);
            if (c.V1 != 0)
            {
                ps.WriteU16(c.S1 + 140, (ushort)(c.V0>>0));
            }
            else
            {
                ps.WriteU16(c.S1 + 140, (ushort)(c.V0>>0));
                c.V0 = ps.ReadU16(c.S1 + 144);
                c.V0 = (uint)(-c.V0);
                ps.WriteU16(c.S1 + 144, (ushort)(c.V0>>0));
            }
        }
        // The unsigned test accepts only 3329..3839 in the low 12 bits. A value of 3300 wraps
        // around to a large number and exits.
        c.V0 = ps.ReadU16(c.S1 + 130);
        c.V0 &= 4095;
        c.V0 = c.V0 - 3329;
        c.V0 = (uint)(c.V0 < 511 ? 1 : 0);
        if (c.V0 == 0)
        {
            goto L16;
        }
        // When S1-244 is 257 or more, S1-246 and +142 get its low 12 bits minus 4096. Two fixed
        // targets are then called with A0 = 1548 and 1886, and state 11 is written to +44 and
        // S1-896.
        c.V0 = (uint)(short)ps.ReadU16(c.S2 + 132);
        c.V0 = (uint)(((int)c.V0 < 257) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = 1548;
            goto L16;
        }
        c.A0 = 1548;
        c.V0 = ps.ReadU16(c.S2 + 130);
        c.V0 &= 4095;
        c.V0 = c.V0 - 4096;
        ps.WriteU16(c.S2 + 130, (ushort)(c.V0>>0));
        ps.WriteU16(c.S1 + 142, (ushort)(c.V0>>0));
        c.RA = 2149407600; // 0x801D5B70
        Dispatcher.Call(c, m, 2149369432u);
        c.A0 = 1886;
        c.RA = 2149407608; // 0x801D5B78
        Dispatcher.Call(c, m, 2149369432u);
        c.V0 = 11;
        ps.WriteU16(c.S1 - 896, (ushort)(c.V0>>0));
        ps.WriteU16(c.S1 - 894, (ushort)c.ZERO);
        ps.WriteU16(c.S1 + 44, (ushort)(c.V0>>0));
        ps.WriteU16(c.S1 + 46, (ushort)c.ZERO);
        goto L16;
        // Prepares state 11. S1-244 becomes 240, +140 and S1-242 are cleared, S1-246 is capped at
        // 3584, SP+144 becomes 96 and +142 gets S1-246.
        L15:
        c.V0 = (uint)(short)ps.ReadU16(c.S1 - 246);
        c.V1 = 240;
        ps.WriteU16(c.S1 + 140, (ushort)c.ZERO);
        ps.WriteU16(c.S1 - 242, (ushort)c.ZERO);
        c.V0 = (uint)(((int)c.V0 < 3585) ? 1 : 0);
        if (c.V0 != 0)
        {
            ps.WriteU16(c.S1 - 244, (ushort)(c.V1>>0));
        }
        else
        {
            ps.WriteU16(c.S1 - 244, (ushort)(c.V1>>0));
            c.V0 = 3584;
            ps.WriteU16(c.S1 - 246, (ushort)(c.V0>>0));
        }
        c.V0 = ps.ReadU16(c.S1 - 246);
        c.T5 = 96;
        ps.WriteU32(c.SP + 144, c.T5);
        ps.WriteU16(c.S1 + 142, (ushort)(c.V0>>0));
        // +130 gets the same value, capped at 2048 by a signed compare.
        ps.WriteU16(c.S1 + 130, (ushort)(c.V0>>0));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)(((int)c.V0 < 2049) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = 2048;
        }
        else
        {
            c.V0 = 2048;
            ps.WriteU16(c.S1 + 130, (ushort)(c.V0>>0));
        }
        c.V0 = 2147745792; // 0x80040000
        c.V0 = ps.ReadU32(c.V0 - 14328);
        c.V0 = ps.ReadU16(c.V0 + 3926);
        ps.WriteU16(c.S1 + 816, (ushort)(c.V0>>0));
        // Only states 9 and 11 go on to the projection. S7 counts the ten segments.
        L16:
        c.V1 = ps.ReadU16(c.S1 + 44);
        c.V0 = 9;
        if (c.V1 == c.V0)
        {
            c.S7 = c.ZERO;
        }
        else
        {
            c.S7 = c.ZERO;
            c.V0 = 11;
            if (c.V1 != c.V0)
            {
                goto L20;
            }
        }
        // The projection distance of 1024 and a screen offset from the entity's +2 and +6 are set
        // once. S2 becomes the matrix buffer at SP+88.
        c.A0 = 1024;
        c.RA = 2149407772; // 0x801D5C1C
        SoTN_main.SetGeomScreen(c, m);
        c.A0 = (uint)(short)ps.ReadU16(c.S1 + 2);
        c.A1 = (uint)(short)ps.ReadU16(c.S1 + 6);
        c.S2 = c.SP + 88;
        c.RA = 2149407788; // 0x801D5C2C
        SoTN_main.SetGeomOffset(c, m);
        // S6 is the Z angle, S3 is subtracted from +138 to give the Y angle, FP is state 11's
        // running angle and S0 is the node to fill next.
        c.S6 = (uint)(short)ps.ReadU16(c.S1 + 128);
        c.S3 = (uint)(short)ps.ReadU16(c.S1 + 130);
        c.FP = (uint)(short)ps.ReadU16(c.S1 + 142);
        c.S0 = ps.ReadU32(c.S1 + 124);
        do
        {
            Interrupts.Poll(c, m);
            // The state is reread on each pass. Any value other than 9 or 11 leaves S6 and S3
            // unchanged.
            c.V1 = ps.ReadU16(c.S1 + 44);
            c.V0 = 9;
            if (c.V1 == c.V0)
            {
                c.V0 = 11;
            }
            else
            {
                c.V0 = 11;
                if (c.V1 != c.V0)
                {
                    goto L18;
                }
                goto L17;
            }
            // State 9 scales S6 by SP+136 in 4.12 and lowers S3 by SP+144 per segment. With a
            // scale of 3200, S6 runs 800, 625, and so on.
            c.T5 = ps.ReadU32(c.SP + 136);
            long _loop_mult_result = (long)(int)c.S6 * (long)(int)c.T5;
            c.LO = (uint)_loop_mult_result;
            c.HI = (uint)(_loop_mult_result >> 32);
            c.T5 = ps.ReadU32(c.SP + 144);
            c.S3 = c.S3 - c.T5;
            c.V0 = c.LO;
            c.S6 = (uint)((int)c.V0 >> 12);
            goto L18;
            // State 11 keeps S6 at 1024 and lowers FP by SP+144 per segment, with S3 capped at
            // 2048. Starting from FP = 3584 with a step of 96, FP runs 3488, 3392 while S3 stays
            // at 2048.
            L17:
            c.T5 = ps.ReadU32(c.SP + 144);
            c.S6 = 1024;
            c.S3 = c.FP - c.T5;
            c.V0 = (uint)(((int)c.S3 < 2049) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.FP = c.S3;
            }
            else
            {
                c.FP = c.S3;
                c.S3 = 2048;
            }
            L18:
            c.V0 = ps.ReadU16(c.S1 + 136);
            c.A0 = 2149056512; // 0x80180000
            c.A0 = c.A0 + 8128;
            ps.WriteU16(c.SP + 64, (ushort)(c.V0>>0));
            c.V0 = ps.ReadU16(c.S1 + 138);
            c.A1 = c.S2;
            ps.WriteU16(c.SP + 68, (ushort)(c.S6>>0));
            c.V0 = c.V0 - c.S3;
            ps.WriteU16(c.SP + 66, (ushort)(c.V0>>0));
            c.RA = 2149407940; // 0x801D5CC4
            SoTN_main.RotMatrix(c, m);
            c.A0 = (uint)(short)ps.ReadU16(c.SP + 68);
            c.A1 = c.S2;
            c.RA = 2149407952; // 0x801D5CD0
            SoTN_main.RotMatrixZ(c, m);
            c.A0 = (uint)(short)ps.ReadU16(c.SP + 66);
            c.A1 = c.S2;
            c.RA = 2149407964; // 0x801D5CDC
            SoTN_main.RotMatrixY(c, m);
            c.A0 = (uint)(short)ps.ReadU16(c.SP + 64);
            c.A1 = c.S2;
            c.RA = 2149407976; // 0x801D5CE8
            SoTN_main.RotMatrixX(c, m);
            c.A0 = (uint)(short)ps.ReadU16(c.S1 + 140);
            c.A1 = c.S2;
            c.RA = 2149407988; // 0x801D5CF4
            SoTN_main.RotMatrixZ(c, m);
            // When +20 is zero, an extra Y rotation of 2048 is applied, which is half of the
            // 4096-unit turn.
            c.V0 = ps.ReadU16(c.S1 + 20);
            if (c.V0 == 0)
            {
                c.A0 = 2048;
                c.A1 = c.S2;
                c.RA = 2149408016; // 0x801D5D10
                SoTN_main.RotMatrixY(c, m);
            }
            // Sets translation (0, 0, 1024), then loads the matrix as both the rotation and the
            // translation.
            c.A0 = c.S2;
            c.A1 = c.SP + 72;
            c.V0 = 1024;
            ps.WriteU32(c.SP + 72, c.ZERO);
            ps.WriteU32(c.SP + 76, c.ZERO);
            ps.WriteU32(c.SP + 80, c.V0);
            c.RA = 2149408044; // 0x801D5D2C
            SoTN_main.TransMatrix(c, m);
            c.A0 = c.S2;
            c.RA = 2149408052; // 0x801D5D34
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S2;
            c.RA = 2149408060; // 0x801D5D3C
            SoTN_main.SetTransMatrix(c, m);
            // Projects the point (0, 8×S7, 0) and stores the screen position at SP+120. V0 returns
            // the depth used below.
            c.A0 = c.SP + 56;
            c.A1 = c.SP + 120;
            c.A2 = c.SP + 124;
            c.A3 = c.SP + 128;
            c.V0 = c.S7 << 3;
            ps.WriteU16(c.SP + 56, (ushort)c.ZERO);
            ps.WriteU16(c.SP + 58, (ushort)(c.V0>>0));
            ps.WriteU16(c.SP + 60, (ushort)c.ZERO);
            c.RA = 2149408096; // 0x801D5D60
            SoTN_main.RotTransPers(c, m);
            c.S7 = c.S7 + 1;
            // Adding 65296 and keeping 16 bits subtracts 240. So with +36 = 180 and a depth of
            // 300, the node's +38 becomes 240.
            c.A0 = 65296;
            c.A0 = c.V0 + c.A0;
            c.V1 = ps.ReadU32(c.SP + 120);
            c.V0 = (uint)(((int)c.S7 < 10) ? 1 : 0);
            // Screen X is the low half of SP+120 and Y is the arithmetic high half. The node gets
            // a 6×6 box around that point, then S0 advances to the next node.
            c.S5 = c.V1 & 65535;
            c.S4 = (uint)((int)c.V1 >> 16);
            c.A1 = c.S5 - 3;
            c.A2 = c.S5 + 3;
            c.A3 = c.S4 - 3;
            c.V1 = ps.ReadU16(c.S1 + 36);
            c.T0 = c.S4 + 3;
            ps.WriteU16(c.S0 + 32, (ushort)(c.A1>>0));
            ps.WriteU16(c.S0 + 8, (ushort)(c.A1>>0));
            ps.WriteU16(c.S0 + 44, (ushort)(c.A2>>0));
            ps.WriteU16(c.S0 + 20, (ushort)(c.A2>>0));
            ps.WriteU16(c.S0 + 22, (ushort)(c.A3>>0));
            ps.WriteU16(c.S0 + 10, (ushort)(c.A3>>0));
            ps.WriteU16(c.S0 + 46, (ushort)(c.T0>>0));
            ps.WriteU16(c.S0 + 34, (ushort)(c.T0>>0));
            c.V1 = c.V1 + c.A0;
            ps.WriteU16(c.S0 + 38, (ushort)(c.V1>>0));
            c.S0 = ps.ReadU32(c.S0);
        } while (c.V0 != 0);
        // The last point's coordinates go to +754 and +758, and +36 plus the last adjusted depth
        // goes to +788, which L9 reads.
        c.V0 = ps.ReadU16(c.S1 + 36);
        c.V1 = ps.ReadU16(c.S1 + 44);
        ps.WriteU16(c.S1 + 754, (ushort)(c.S5>>0));
        ps.WriteU16(c.S1 + 758, (ushort)(c.S4>>0));
        c.V0 = c.V0 + c.A0;
        ps.WriteU16(c.S1 + 788, (ushort)(c.V0>>0));
        // In state 11, once S3 hits the 2048 cap, S1-332 gets 3 and +132 gets ±1024 depending on
        // +20. The state then becomes 12.
        c.V0 = 11;
        if (c.V1 != c.V0)
        {
            c.V0 = 2048;
        }
        else
        {
            c.V0 = 2048;
            if (c.S3 != c.V0)
            {
                c.V0 = 3;
            }
            else
            {
                c.V0 = 3;
                c.V1 = ps.ReadU16(c.S1 + 20);
                if (c.V1 == 0)
                {
                    ps.WriteU16(c.S1 - 332, (ushort)(c.V0>>0));
                }
                else
                {
                    ps.WriteU16(c.S1 - 332, (ushort)(c.V0>>0));
                    c.V0 = 4294966272; // 0xFFFFFC00
                    goto L19;
                }
                c.V0 = 1024;
                L19:
                ps.WriteU16(c.S1 + 132, (ushort)(c.V0>>0));
                c.V0 = 12;
                ps.WriteU16(c.S1 + 44, (ushort)(c.V0>>0));
            }
        }
        // Restores every saved register and releases the frame.
        L20:
        c.RA = ps.ReadU32(c.SP + 188);
        c.FP = ps.ReadU32(c.SP + 184);
        c.S7 = ps.ReadU32(c.SP + 180);
        c.S6 = ps.ReadU32(c.SP + 176);
        c.S5 = ps.ReadU32(c.SP + 172);
        c.S4 = ps.ReadU32(c.SP + 168);
        c.S3 = ps.ReadU32(c.SP + 164);
        c.S2 = ps.ReadU32(c.SP + 160);
        c.S1 = ps.ReadU32(c.SP + 156);
        c.S0 = ps.ReadU32(c.SP + 152);
        c.SP += 192;
        return;
        // Passes 0x80180BA8 to InitializeEntity_no0, writes 34 to S2+86 and copies bit 0 of S2+48
        // into S2+20. It then continues in func_801D7528.
        L21:
        c.A0 = 2149056512; // 0x80180000
        c.A0 = c.A0 + 2984;
        c.RA = 2149410732; // 0x801D67AC
        InitializeEntity_no0(c, m);
        c.V0 = ps.ReadU16(c.S2 + 48);
        c.V1 = 34;
        ps.WriteU16(c.S2 + 86, (ushort)(c.V1>>0));
        c.V0 &= 1;
        ps.WriteU16(c.S2 + 20, (ushort)(c.V0>>0));
        func_801D7528(c, m);
        return;
        // Passes 0x80181FF0 to UnkCollisionFunc3_no0. SetStep_no0 is called with 3 only when
        // GetDistanceToPlayerX_no0 returns a signed value below 128, and func_801D7528 follows
        // either way.
        L22:
        c.V0 = 34;
        c.A0 = 2149056512; // 0x80180000
        c.A0 = c.A0 + 8176;
        ps.WriteU16(c.S2 + 86, (ushort)(c.V0>>0));
        c.RA = 2149410776; // 0x801D67D8
        UnkCollisionFunc3_no0(c, m);
        c.RA = 2149410784; // 0x801D67E0
        GetDistanceToPlayerX_no0(c, m);
        c.V0 = (uint)(((int)c.V0 < 128) ? 1 : 0);
        if (c.V0 == 0)
        {
            func_801D7528(c, m);
            return;
        }
        c.A0 = 3;
        c.RA = 2149411936; // 0x801D6C60
        SetStep_no0(c, m);
        func_801D7528(c, m);
    }
}
