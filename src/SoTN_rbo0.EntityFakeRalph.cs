/*
 * Runs one frame of behaviour for the entity whose base address arrives in A0. A few global and
 * per-entity flags can first force a new value into the halfword at +0x2C, and that halfword then
 * selects a handler for each value 0 to 21 and for 0xFF. Most handlers branch again on the
 * halfword at +0x2E, advance it themselves, and move on through SetStep_rbo0 or SetSubStep_rbo0. A
 * move is usually made after AnimateEntity_rbo0 returns 0, after a countdown in +0x80 expires, or
 * after bit 0 of func_us_80194338's result is set. Most paths end in a shared tail that copies
 * four bytes from an entry chosen by +0x56 into the entity and keeps +0x2 inside a window offset
 * by the halfword at 0x8007308E. S0–S2 and RA are saved on the emulated stack on entry and read
 * back at the normal exit.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rbo0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityFakeRalph(CpuContext c, IMemory m)
    {
        // m must be a PSMemory, or this cast throws InvalidCastException before any state is
        // touched.
        var memory = (PSMemory)m;
        // Opens a 0x38-byte frame below SP. Only +0x28..+0x37 are used, holding S0, S1, S2 and RA,
        // which the epilogue reads back.
        c.SP -= 0x38;
        memory.WriteU32(c.SP + 0x2C, c.S1);
        // S1 keeps the entity base for the whole call. Every +offset access below is relative to
        // it, so A0 is free to carry arguments.
        c.S1 = c.A0;
        memory.WriteU32(c.SP + 0x34, c.RA);
        memory.WriteU32(c.SP + 0x30, c.S2);
        memory.WriteU32(c.SP + 0x28, c.S0);
        // Prints the +0x2C halfword and then the +0x84 halfword through FntPrint. A0 holds a
        // format address (0x800A35D0, then 0x800A35DC) and A1 holds the value.
        c.A1 = memory.ReadU16(c.S1 + 0x2C);
        c.A0 = 0x800A0000;
        c.A0 = (uint)(c.A0 + 0x35D0);
        // RA is set before each call to the value the callee will find in the context. The C# call
        // itself returns normally, not through RA.
        c.RA = 0x800A47D4;
        SoTN_main.FntPrint(c, m);
        c.A1 = memory.ReadU16(c.S1 + 0x84);
        c.A0 = 0x800A0000;
        c.A0 = (uint)(c.A0 + 0x35DC);
        c.RA = 0x800A47E8;
        SoTN_main.FntPrint(c, m);
        // First override: when bit 0x40000 of the word at 0x80072F2C is set and +0x2C is below 16,
        // SetStep_rbo0(16) is called. Example: +0x2C = 6 with the bit set makes the call, while
        // +0x2C = 21 is left alone.
        c.V0 = 0x80070000;
        c.V0 = memory.ReadU32(c.V0 + 0x2F2C);
        c.V1 = 0x40000;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0)
        {
            c.V0 = memory.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 < 0x10 ? 1U : 0U;
            if (c.V0 != 0)
            {
                c.A0 = 0x10;
                c.RA = 0x800A481C;
                SetStep_rbo0(c, m);
            }
        }
        // Second override: if either low bit of the byte at +0x48 is set and +0x2C, reread after
        // the first check, is below 11, SetStep_rbo0(11) is called.
        c.V0 = memory.ReadU8(c.S1 + 0x48);
        c.V0 = c.V0 & 0x3;
        if (c.V0 != 0)
        {
            c.V0 = memory.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 < 0xB ? 1U : 0U;
            if (c.V0 != 0)
            {
                c.A0 = 0xB;
                c.RA = 0x800A484C;
                SetStep_rbo0(c, m);
            }
        }
        // Third override: bit 0x100 of the word at +0x34 calls SetStep_rbo0(21) unless +0x2C is
        // already 21. S0 is set to 11 on both arms because the dispatch and the step-12 handler
        // compare against it.
        c.V0 = memory.ReadU32(c.S1 + 0x34);
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0)
        {
            c.S0 = 0xB;
        }
        else
        {
            c.S0 = 0xB;
            c.V1 = memory.ReadU16(c.S1 + 0x2C);
            c.V0 = 0x15;
            if (c.V1 == c.V0)
            {
                // V1 already holds 21 on this path, so the reload is skipped.
                goto L_800A487C;
            }
            c.A0 = 0x15;
            c.RA = 0x800A4878;
            SetStep_rbo0(c, m);
        }
        // Read after the three override checks, so the dispatch acts on +0x2C as it stands after
        // any SetStep_rbo0 calls above.
        c.V1 = memory.ReadU16(c.S1 + 0x2C);
    // Dispatch on +0x2C through a signed compare tree. 11 is tested first, then the ranges split
    // at 12, 5, 6, 3, 8, 9, 19, 17, 15 and 21. Values 17 and 18 share a handler, and so do 19 and
    // 20. Any value without a handler goes straight to the shared tail at L_800A5B28.
    L_800A487C:
        if (c.V1 == c.S0)
        {
            // A value of 11 skips the whole else-block and lands on the handler that follows it.
            c.V0 = (int)c.V1 < 12 ? 1U : 0U;
        }
        else
        {
            c.V0 = (int)c.V1 < 12 ? 1U : 0U;
            if (c.V0 == 0)
            {
                c.V0 = 5;
            }
            else
            {
                c.V0 = 5;
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.V1 < 6 ? 1U : 0U;
                    goto L_800A4DC8;
                }
                c.V0 = (int)c.V1 < 6 ? 1U : 0U;
                if (c.V0 == 0)
                {
                    // A1 = 2 is set on both arms and stays live into the step-3 handler, which
                    // compares +0x2E against it.
                    c.A1 = 2;
                }
                else
                {
                    c.A1 = 2;
                    if (c.V1 == c.A1)
                    {
                        c.V0 = (int)c.V1 < 3 ? 1U : 0U;
                        goto L_800A4A20;
                    }
                    c.V0 = (int)c.V1 < 3 ? 1U : 0U;
                    if (c.V0 != 0)
                    {
                        if (c.V1 == 0)
                        {
                            c.V0 = 1;
                            goto L_800A49AC;
                        }
                        c.V0 = 1;
                        if (c.V1 != c.V0)
                        {
                            goto L_800A5B28;
                        }
                        goto L_800A49F8;
                    }
                    c.V0 = 3;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 4;
                        goto L_800A4AB8;
                    }
                    c.V0 = 4;
                    if (c.V1 != c.V0)
                    {
                        goto L_800A5B28;
                    }
                    goto L_800A4D5C;
                }
                // Reached for values 6 to 10. Values 8, 9 and 10 are tested here, and 6 and 7 in
                // the nested block.
                c.V0 = 8;
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.V1 < 9 ? 1U : 0U;
                    goto L_800A52FC;
                }
                c.V0 = (int)c.V1 < 9 ? 1U : 0U;
                if (c.V0 == 0)
                {
                    c.V0 = 6;
                }
                else
                {
                    c.V0 = 6;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 7;
                        goto L_800A4BF4;
                    }
                    c.V0 = 7;
                    if (c.V1 != c.V0)
                    {
                        goto L_800A5B28;
                    }
                    goto L_800A4BC4;
                }
                c.V0 = 9;
                if (c.V1 == c.V0)
                {
                    c.V0 = 10;
                    goto L_800A5544;
                }
                c.V0 = 10;
                if (c.V1 != c.V0)
                {
                    goto L_800A5B28;
                }
                goto L_800A557C;
            }
            // Reached for values 12 and up, taken as signed. Values 12 to 18 are sorted here; 19
            // and higher go further down.
            c.V0 = (int)c.V1 < 19 ? 1U : 0U;
            if (c.V0 == 0)
            {
                c.V0 = (int)c.V1 < 17 ? 1U : 0U;
            }
            else
            {
                c.V0 = (int)c.V1 < 17 ? 1U : 0U;
                if (c.V0 == 0)
                {
                    c.V0 = 14;
                    goto L_800A4F90;
                }
                c.V0 = 14;
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.V1 < 15 ? 1U : 0U;
                    goto L_800A54A0;
                }
                c.V0 = (int)c.V1 < 15 ? 1U : 0U;
                if (c.V0 == 0)
                {
                    c.V0 = 12;
                }
                else
                {
                    c.V0 = 12;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 13;
                        goto L_800A4EC8;
                    }
                    c.V0 = 13;
                    if (c.V1 != c.V0)
                    {
                        goto L_800A5B28;
                    }
                    goto L_800A4F3C;
                }
                c.V0 = 15;
                if (c.V1 == c.V0)
                {
                    c.V0 = 16;
                    goto L_800A5628;
                }
                c.V0 = 16;
                if (c.V1 != c.V0)
                {
                    goto L_800A5B28;
                }
                goto L_800A5780;
            }
            // 19 and 20 share the jump-table handler at L_800A5110, and 21 and 0xFF have their own
            // handlers. Anything else goes to the tail.
            c.V0 = 0x15;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 21 ? 1U : 0U;
                goto L_800A58E4;
            }
            c.V0 = (int)c.V1 < 21 ? 1U : 0U;
            if (c.V0 != 0)
            {
                c.V0 = 0xFF;
                goto L_800A5110;
            }
            c.V0 = 0xFF;
            if (c.V1 != c.V0)
            {
                goto L_800A5B28;
            }
            goto L_800A5A94;
        // +0x2C == 0, one-time setup. InitializeEntity_rbo0 gets 0x801804AC, then
        // CreateEntityFromCurrentEntity_rbo0 runs with kind 0x19 and A1 0xBC below the base, and
        // with kind 0x27 and A1 0xBC above it. +0x84 becomes 0x1E, SetStep_rbo0(1) is called, and
        // control falls into the step-1 code in the same frame.
        L_800A49AC:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x4AC;
            c.RA = 0x800A49B8;
            InitializeEntity_rbo0(c, m);
            c.A0 = 0x19;
            c.A1 = c.S1 - 0xBC;
            memory.WriteU16(c.S1 + 0x3C, (ushort)0);
            c.RA = 0x800A49C8;
            CreateEntityFromCurrentEntity_rbo0(c, m);
            c.A0 = 0x27;
            c.A1 = c.S1 + 0xBC;
            c.V0 = 0x80070000;
            // Between the two creations, the halfword at S1-0xB6 (offset 6 of the slot 0xBC below)
            // is set to 0xBA minus the halfword at 0x80073092. Example: 0xBA - 0x20 = 0x9A.
            c.V0 = memory.ReadU16(c.V0 + 0x3092);
            c.V1 = 0xBA;
            c.V1 = (uint)(c.V1 - c.V0);
            memory.WriteU16(c.S1 - 0xB6, (ushort)c.V1);
            c.RA = 0x800A49E8;
            CreateEntityFromCurrentEntity_rbo0(c, m);
            c.A0 = 1;
            c.V0 = 0x1E;
            memory.WriteU16(c.S1 + 0x84, (ushort)c.V0);
            c.RA = 0x800A49F8;
            SetStep_rbo0(c, m);
        // +0x2C == 1 sets +0x56 to 1 every frame and waits for bit 0 of the word at 0x801806B0.
        // Once that bit is set, SetStep_rbo0(2) is called.
        L_800A49F8:
            c.V0 = 0x80180000;
            c.V0 = memory.ReadU32(c.V0 + 0x6B0);
            c.V1 = 1;
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                memory.WriteU16(c.S1 + 0x56, (ushort)c.V1);
                goto L_800A5B28;
            }
            memory.WriteU16(c.S1 + 0x56, (ushort)c.V1);
            c.A0 = 2;
            c.RA = 0x800A4A18;
            SetStep_rbo0(c, m);
            goto L_800A5B28;
        // +0x2C == 2, branching on +0x2E. Substep 0 waits for the word 0x30 bytes below the entity
        // base to become nonzero, then clears +0x56 and advances to 1. Substep 1 waits for that
        // word to be zero, then sets +0x56 to 2 and advances to 2. Substep 2 continues at
        // L_800A4A90.
        L_800A4A20:
            c.A0 = memory.ReadU16(c.S1 + 0x2E);
            c.V0 = 1;
            if (c.A0 == c.V0)
            {
                c.V0 = (int)c.A0 < 2 ? 1U : 0U;
            }
            else
            {
                c.V0 = (int)c.A0 < 2 ? 1U : 0U;
                if (c.V0 != 0)
                {
                    if (c.A0 != 0)
                    {
                        goto L_800A5B28;
                    }
                }
                else
                {
                    // V1 still holds 2 from the dispatch, so this matches substep 2.
                    if (c.A0 != c.V1)
                    {
                        goto L_800A5B28;
                    }
                    goto L_800A4A90;
                }
                c.V0 = memory.ReadU32(c.S1 - 0x30);
                if (c.V0 != 0)
                {
                    goto L_800A5A80;
                }
                goto L_800A5B28;
            }
            c.V0 = memory.ReadU32(c.S1 - 0x30);
            if (c.V0 != 0)
            {
                c.V1 = 2;
                goto L_800A5B28;
            }
            c.V1 = 2;
            // L_800A5A88 adds 1 to V0 (the substep just read) and stores it, so substep 1 becomes
            // 2.
            c.V0 = memory.ReadU16(c.S1 + 0x2E);
            memory.WriteU16(c.S1 + 0x56, (ushort)c.V1);
            goto L_800A5A88;
        // Substep 2 of step 2 waits for bit 1 of the word at 0x801806B0, then sets +0x3C to 3 and
        // calls SetStep_rbo0(3).
        L_800A4A90:
            c.V0 = 0x80180000;
            c.V0 = memory.ReadU32(c.V0 + 0x6B0);
            c.V0 = c.V0 & 2;
            if (c.V0 == 0)
            {
                c.V0 = 3;
                goto L_800A5B28;
            }
            c.V0 = 3;
            memory.WriteU16(c.S1 + 0x3C, (ushort)c.V0);
            c.A0 = 3;
            c.RA = 0x800A4AB0;
            SetStep_rbo0(c, m);
            goto L_800A5B28;
        // +0x2C == 3, branching on +0x2E. Substep 0 calls UnkCollisionFunc3_rbo0 with 0x80180958
        // and advances when bit 0 of its result is set. Substep 1 chooses a direction and runs
        // substep 2 in the same frame. Substep 2 moves until a crossing is passed, and substep 3
        // calls SetStep_rbo0(4). A1 (2) and V1 (3), both left from the dispatch, are the
        // comparands for substeps 2 and 3.
        L_800A4AB8:
            c.A0 = memory.ReadU16(c.S1 + 0x2E);
            c.V0 = 1;
            if (c.A0 == c.V0)
            {
                c.V0 = (int)c.A0 < 2 ? 1U : 0U;
            }
            else
            {
                c.V0 = (int)c.A0 < 2 ? 1U : 0U;
                if (c.V0 != 0)
                {
                    if (c.A0 != 0)
                    {
                        goto L_800A5B28;
                    }
                }
                else
                {
                    if (c.A0 == c.A1)
                    {
                        goto L_800A4B74;
                    }
                    if (c.A0 != c.V1)
                    {
                        goto L_800A5B28;
                    }
                    goto L_800A5814;
                }
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x958;
                c.RA = 0x800A4B08;
                UnkCollisionFunc3_rbo0(c, m);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    goto L_800A5B28;
                }
                c.V0 = memory.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 + 1;
                goto L_800A5A8C;
            }
            // Substep 1: S0 = 0x100 minus the signed halfword at 0x8007308E. +0x14 becomes 1 when
            // S0 is less than the signed +0x2, else 0. Example: 0x8007308E = 0x40 and +0x2 = 0xD0
            // give S0 = 0xC0 < 0xD0, so +0x14 = 1.
            c.A0 = 0x100;
            c.V1 = 0x80070000;
            c.V1 = (uint)(short)memory.ReadU16(c.V1 + 0x308E);
            c.V0 = (uint)(short)memory.ReadU16(c.S1 + 0x2);
            c.S0 = c.A0 - c.V1;
            c.V0 = (int)c.S0 < (int)c.V0 ? 1U : 0U;
            if (c.V0 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                memory.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                goto L_800A4B50;
            }
            memory.WriteU16(c.S1 + 0x14, (ushort)0);
        // +0x8 becomes 0x10000 when +0x14 is 0 and 0xFFFF0000 otherwise. On the nonzero arm, the
        // first store is overwritten at once.
        L_800A4B50:
            c.V1 = memory.ReadU16(c.S1 + 0x14);
            c.V0 = 0x10000;
            if (c.V1 == 0)
            {
                memory.WriteU32(c.S1 + 0x8, c.V0);
            }
            else
            {
                memory.WriteU32(c.S1 + 0x8, c.V0);
                c.V0 = 0xFFFF0000;
                memory.WriteU32(c.S1 + 0x8, c.V0);
            }
            // Advances to substep 2 and falls into its code in this frame.
            c.V0 = memory.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 + 1;
            memory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        // Substep 2 calls MoveEntity_rbo0, then AnimateEntity_rbo0 with 0x8018097C. S0 = 0x100 -
        // h(0x8007308E) - +0x2, negated when +0x14 is set. A negative S0 leads to
        // SetSubStep_rbo0(3) through L_800A50B0. Example: +0x14 = 0, halfword 0x40 and +0x2 = 0xD0
        // give -0x10, so the substep changes.
        L_800A4B74:
            c.RA = 0x800A4B7C;
            MoveEntity_rbo0(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x97C;
            c.A1 = c.S1;
            c.RA = 0x800A4B8C;
            AnimateEntity_rbo0(c, m);
            c.V1 = 0x80070000;
            c.V1 = (uint)(short)memory.ReadU16(c.V1 + 0x308E);
            c.V0 = 0x100;
            c.S0 = c.V0 - c.V1;
            c.V0 = (uint)(short)memory.ReadU16(c.S1 + 0x2);
            c.V1 = memory.ReadU16(c.S1 + 0x14);
            if (c.V1 == 0)
            {
                c.S0 = c.S0 - c.V0;
            }
            else
            {
                c.S0 = c.S0 - c.V0;
                c.S0 = 0U - c.S0;
            }
            if ((int)c.S0 >= 0)
            {
                goto L_800A5B28;
            }
            goto L_800A50B0;
        // +0x2C == 7 calls SetStep_rbo0(4). It then calls SetStep_rbo0(5) as well when the signed
        // word at 0x801806B4 is 2 or more, so in that case the call with 5 is made last.
        L_800A4BC4:
            c.A0 = 4;
            c.RA = 0x800A4BCC;
            SetStep_rbo0(c, m);
            c.V0 = 0x80180000;
            c.V0 = memory.ReadU32(c.V0 + 0x6B4);
            c.V0 = (int)c.V0 < 2 ? 1U : 0U;
            if (c.V0 != 0)
            {
                goto L_800A5B28;
            }
            c.A0 = 5;
            c.RA = 0x800A4BEC;
            SetStep_rbo0(c, m);
            goto L_800A5B28;
        // +0x2C == 6 chooses the next step. SetStep_rbo0(12) is called first, and later tests may
        // call it again in the same frame, in order: 14 when Random_rbo0's low three bits are
        // zero, 13 for bit 0x800 or bit 4 of the word at 0x80072F2C, 14 when
        // GetDistanceToPlayerX_rbo0 returns 81 or more, and 10 when Random_rbo0's low four bits
        // are zero.
        L_800A4BF4:
            c.A0 = 0xC;
            c.RA = 0x800A4BFC;
            SetStep_rbo0(c, m);
            c.RA = 0x800A4C04;
            Random_rbo0(c, m);
            c.V0 = c.V0 & 7;
            if (c.V0 == 0)
            {
                c.A0 = 0xE;
                c.RA = 0x800A4C18;
                SetStep_rbo0(c, m);
            }
            // S0 holds the address 0x80072F2C, so the flag word is reread after each call.
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 0x2F2C;
            c.V0 = memory.ReadU32(c.S0);
            c.V0 = c.V0 & 0x800;
            if (c.V0 != 0)
            {
                c.A0 = 0xD;
                c.RA = 0x800A4C3C;
                SetStep_rbo0(c, m);
            }
            c.V0 = memory.ReadU32(c.S0);
            c.V0 = c.V0 & 4;
            if (c.V0 != 0)
            {
                c.A0 = 0xD;
                c.RA = 0x800A4C58;
                SetStep_rbo0(c, m);
            }
            c.RA = 0x800A4C60;
            GetDistanceToPlayerX_rbo0(c, m);
            c.V0 = (int)c.V0 < 81 ? 1U : 0U;
            if (c.V0 == 0)
            {
                c.A0 = 0xE;
                c.RA = 0x800A4C74;
                SetStep_rbo0(c, m);
            }
            c.RA = 0x800A4C7C;
            Random_rbo0(c, m);
            c.V0 = c.V0 & 0xF;
            if (c.V0 == 0)
            {
                c.A0 = 0xA;
                c.RA = 0x800A4C90;
                SetStep_rbo0(c, m);
            }
            // The remaining tests run only while the signed word at 0x801806B4 is positive.
            c.V0 = 0x80180000;
            c.V0 = memory.ReadU32(c.V0 + 0x6B4);
            if ((int)c.V0 <= 0)
            {
                goto L_800A5B28;
            }
            // Bit 0x2000 of the flag word calls SetStep_rbo0(20), then SetStep_rbo0(8) too when
            // the distance is 81 or more.
            c.V0 = memory.ReadU32(c.S0);
            c.V0 = c.V0 & 0x2000;
            if (c.V0 != 0)
            {
                c.A0 = 0x14;
                c.RA = 0x800A4CC0;
                SetStep_rbo0(c, m);
                c.RA = 0x800A4CC8;
                GetDistanceToPlayerX_rbo0(c, m);
                c.V0 = (int)c.V0 < 81 ? 1U : 0U;
                if (c.V0 == 0)
                {
                    c.A0 = 8;
                    c.RA = 0x800A4CDC;
                    SetStep_rbo0(c, m);
                }
            }
            // Bit 0 of the same word calls SetStep_rbo0(19).
            c.V0 = 0x80070000;
            c.V0 = memory.ReadU32(c.V0 + 0x2F2C);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                c.A0 = 0x13;
                c.RA = 0x800A4CFC;
                SetStep_rbo0(c, m);
            }
            // The last choice needs 0x801806B4 at 2 or more, a distance of 81 or more, +0x84 equal
            // to 0x21 and zero low two bits from Random_rbo0; when all hold, SetStep_rbo0(15) is
            // called.
            c.V0 = 0x80180000;
            c.V0 = memory.ReadU32(c.V0 + 0x6B4);
            c.V0 = (int)c.V0 < 2 ? 1U : 0U;
            if (c.V0 != 0)
            {
                goto L_800A5B28;
            }
            c.RA = 0x800A4D1C;
            GetDistanceToPlayerX_rbo0(c, m);
            c.V0 = (int)c.V0 < 81 ? 1U : 0U;
            if (c.V0 != 0)
            {
                c.V0 = 0x21;
                goto L_800A5B28;
            }
            c.V0 = 0x21;
            c.V1 = memory.ReadU16(c.S1 + 0x84);
            if (c.V1 != c.V0)
            {
                goto L_800A5B28;
            }
            c.RA = 0x800A4D40;
            Random_rbo0(c, m);
            c.V0 = c.V0 & 3;
            if (c.V0 != 0)
            {
                goto L_800A5B28;
            }
            c.A0 = 0xF;
            c.RA = 0x800A4D54;
            SetStep_rbo0(c, m);
            goto L_800A5B28;
        // +0x2C == 4. Substep 0 loads the countdown +0x80 with 0x40 and becomes 1. Each frame
        // AnimateEntity_rbo0 runs with 0x80180968; when it returns 0, +0x14 is reset from bit 0 of
        // GetSideToPlayer_rbo0. Then +0x80 is decremented, and SetStep_rbo0(5) is called when its
        // low 16 bits reach 0. Example: 0x40 is decremented to 0x3F on the first frame, so the
        // change comes 64 frames after entry.
        L_800A4D5C:
            c.V0 = memory.ReadU16(c.S1 + 0x2E);
            if (c.V0 != 0)
            {
                c.V1 = 0x40;
            }
            else
            {
                c.V1 = 0x40;
                c.V0 = memory.ReadU16(c.S1 + 0x2E);
                memory.WriteU16(c.S1 + 0x80, (ushort)c.V1);
                c.V0 = (uint)(c.V0 + 1);
                memory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x968;
            c.A1 = c.S1;
            c.RA = 0x800A4D8C;
            AnimateEntity_rbo0(c, m);
            if (c.V0 == 0)
            {
                c.RA = 0x800A4D9C;
                GetSideToPlayer_rbo0(c, m);
                c.V0 = c.V0 & 1;
                memory.WriteU16(c.S1 + 0x14, (ushort)c.V0);
            }
            c.V0 = memory.ReadU16(c.S1 + 0x80);
            c.V0 = (uint)(c.V0 - 1);
            memory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            // Shifting left by 16 tests only the low halfword. A value that wraps from 0 to
            // 0xFFFFFFFF still counts as nonzero.
            c.V0 = (uint)(c.V0 << 16);
            if (c.V0 != 0)
            {
                c.A0 = 5;
                goto L_800A4EA4;
            }
            c.A0 = 5;
            goto L_800A4E9C;
        // +0x2C == 5. Substep 0 loads +0x80 with 0x80 and sets +0x14 from bit 0 of
        // GetSideToPlayer_rbo0, flipped when GetDistanceToPlayerX_rbo0 returns under 80. Example:
        // side bit 1 at distance 50 gives +0x14 = 0, and at distance 90 it stays 1.
        L_800A4DC8:
            c.V0 = memory.ReadU16(c.S1 + 0x2E);
            if (c.V0 != 0)
            {
                c.V0 = 0x80;
            }
            else
            {
                c.V0 = 0x80;
                memory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                c.RA = 0x800A4DE0;
                GetDistanceToPlayerX_rbo0(c, m);
                c.S0 = c.V0;
                c.RA = 0x800A4DE8;
                GetSideToPlayer_rbo0(c, m);
                c.S2 = c.V0 & 1;
                c.V0 = (int)c.S0 < 80 ? 1U : 0U;
                if (c.V0 == 0)
                {
                    c.V0 = c.S2 ^ 1;
                }
                else
                {
                    c.V0 = c.S2 ^ 1;
                    memory.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                    goto L_800A4E04;
                }
                memory.WriteU16(c.S1 + 0x14, (ushort)c.S2);
            L_800A4E04:
                c.V0 = memory.ReadU16(c.S1 + 0x2E);
                c.V0 = (uint)(c.V0 + 1);
                memory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            }
            // Every frame: animate with 0x8018097C, set +0x8 to 0xFFFF0000 when +0x14 is nonzero
            // or 0x10000 when it is zero, then MoveEntity_rbo0.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x97C;
            c.A1 = c.S1;
            c.RA = 0x800A4E24;
            AnimateEntity_rbo0(c, m);
            c.V0 = memory.ReadU16(c.S1 + 0x14);
            if (c.V0 != 0)
            {
                c.V0 = 0xFFFF0000;
            }
            else
            {
                c.V0 = 0xFFFF0000;
                c.V0 = 0x10000;
            }
            memory.WriteU32(c.S1 + 0x8, c.V0);
            c.RA = 0x800A4E40;
            MoveEntity_rbo0(c, m);
            // Leaves for step 6 through L_800A58C8 in two cases: +0x14 equals the fresh side bit
            // and distance is under 80, or they differ and distance is 81 or more. Otherwise +0x80
            // counts down, and step 6 is also set when it reaches 0.
            c.RA = 0x800A4E48;
            GetSideToPlayer_rbo0(c, m);
            c.S2 = c.V0 & 1;
            c.RA = 0x800A4E50;
            GetDistanceToPlayerX_rbo0(c, m);
            c.V1 = memory.ReadU16(c.S1 + 0x14);
            if (c.V1 != c.S2)
            {
                c.S0 = c.V0;
            }
            else
            {
                c.S0 = c.V0;
                c.V0 = (int)c.S0 < 80 ? 1U : 0U;
                if (c.V0 != 0)
                {
                    goto L_800A58C8;
                }
                goto L_800A4E84;
            }
            c.V0 = (int)c.S0 < 81 ? 1U : 0U;
            if (c.V0 == 0)
            {
                goto L_800A58C8;
            }
        L_800A4E84:
            c.V0 = memory.ReadU16(c.S1 + 0x80);
            c.V0 = (uint)(c.V0 - 1);
            memory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            c.V0 = (uint)(c.V0 << 16);
            if (c.V0 != 0)
            {
                c.A0 = 6;
                goto L_800A4EA4;
            }
            c.A0 = 6;
        L_800A4E9C:
            c.RA = 0x800A4EA4;
            SetStep_rbo0(c, m);
        // Shared by steps 4 and 5: func_us_801946F4 is called only while the signed word at
        // 0x801806B4 is positive.
        L_800A4EA4:
            c.V0 = 0x80180000;
            c.V0 = memory.ReadU32(c.V0 + 0x6B4);
            if ((int)c.V0 <= 0)
            {
                goto L_800A5B28;
            }
            c.RA = 0x800A4EC0;
            func_us_801946F4(c, m);
            goto L_800A5B28;
        // +0x2C == 12. Substep 0 sets +0x14 from the side bit and advances. AnimateEntity_rbo0
        // with 0x80180A08 returning 0 calls SetStep_rbo0(7). S0 still holds 11 from the override
        // section, so sounds 0x82C and 0x825 play on any frame when the word at +0x50 equals 11.
        L_800A4EC8:
            c.V0 = memory.ReadU16(c.S1 + 0x2E);
            if (c.V0 == 0)
            {
                c.RA = 0x800A4EE0;
                GetSideToPlayer_rbo0(c, m);
                c.V1 = memory.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 & 1;
                memory.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                c.V1 = (uint)(c.V1 + 1);
                memory.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xA08;
            c.A1 = c.S1;
            c.RA = 0x800A4F04;
            AnimateEntity_rbo0(c, m);
            if (c.V0 == 0)
            {
                c.A0 = 7;
                c.RA = 0x800A4F14;
                SetStep_rbo0(c, m);
            }
            c.V0 = memory.ReadU32(c.S1 + 0x50);
            if (c.V0 != c.S0)
            {
                goto L_800A5B28;
            }
            c.A0 = 0x82C;
            c.RA = 0x800A4F2C;
            PlaySfxPositional_rbo0(c, m);
            c.A0 = 0x825;
            c.RA = 0x800A4F34;
            PlaySfxPositional_rbo0(c, m);
            goto L_800A5B28;
        // +0x2C == 13. Substep 0 plays sound 0x82C, sets +0x14 from the side bit and advances.
        // When AnimateEntity_rbo0 with 0x80180A3C returns 0, SetStep_rbo0(7) is called through
        // L_800A56E4.
        L_800A4F3C:
            c.V0 = memory.ReadU16(c.S1 + 0x2E);
            if (c.V0 == 0)
            {
                c.A0 = 0x82C;
                c.RA = 0x800A4F54;
                PlaySfxPositional_rbo0(c, m);
                c.RA = 0x800A4F5C;
                GetSideToPlayer_rbo0(c, m);
                c.V1 = memory.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 & 1;
                memory.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                c.V1 = (uint)(c.V1 + 1);
                memory.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xA3C;
            c.A1 = c.S1;
            c.RA = 0x800A4F80;
            AnimateEntity_rbo0(c, m);
            if (c.V0 != 0)
            {
                goto L_800A5B28;
            }
            goto L_800A56E4;
        // +0x2C == 17 or 18, branching on +0x2E. V1 still holds the step value, which picks
        // between the two variants below.
        L_800A4F90:
            c.A0 = memory.ReadU16(c.S1 + 0x2E);
            c.V0 = 1;
            if (c.A0 == c.V0)
            {
                c.V0 = (int)c.A0 < 2 ? 1U : 0U;
            }
            else
            {
                c.V0 = (int)c.A0 < 2 ? 1U : 0U;
                if (c.V0 != 0)
                {
                    if (c.A0 == 0)
                    {
                        c.V0 = 0xFFFB0000;
                        goto L_800A4FE8;
                    }
                    c.V0 = 0xFFFB0000;
                    goto L_800A5B28;
                }
                c.V0 = 2;
                if (c.A0 == c.V0)
                {
                    c.V0 = 3;
                    goto L_800A507C;
                }
                c.V0 = 3;
                if (c.A0 == c.V0)
                {
                    c.V0 = 0x12;
                    goto L_800A50C0;
                }
                c.V0 = 0x12;
                goto L_800A5B28;
            // Substep 0 sets +0xC to 0xFFFB4000 (-0x4C000 signed). Value 18 sets +0x8 to
            // 0xFFFF0000 or 0x10000 by +0x14, and value 17 sets it to 0. The substep then becomes
            // 1 and its code runs this frame.
            L_800A4FE8:
                c.V1 = memory.ReadU16(c.S1 + 0x2C);
                c.V0 = c.V0 | 0x4000;
                memory.WriteU32(c.S1 + 0xC, c.V0);
                c.V0 = 0x12;
                if (c.V1 == c.V0)
                {
                    c.V0 = memory.ReadU16(c.S1 + 0x14);
                    if (c.V0 == 0)
                    {
                        c.V0 = 0xFFFF0000;
                    }
                    else
                    {
                        c.V0 = 0xFFFF0000;
                        memory.WriteU32(c.S1 + 0x8, c.V0);
                        goto L_800A501C;
                    }
                    c.V0 = 0x10000;
                    memory.WriteU32(c.S1 + 0x8, c.V0);
                }
                else
                {
                    memory.WriteU32(c.S1 + 0x8, 0);
                }
            L_800A501C:
                c.V0 = memory.ReadU16(c.S1 + 0x2E);
                c.V0 = (uint)(c.V0 + 1);
                memory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            }
            // Substep 1 passes 0x801809F8 to AnimateEntity_rbo0 for value 18 and 0x801809DC
            // otherwise. After MoveEntity_rbo0, 0x3000 is added to +0xC. The substep advances
            // while the new +0xC is below 0xFFFF0000 as signed; otherwise the frame ends.
            c.V1 = memory.ReadU16(c.S1 + 0x2C);
            c.V0 = 0x12;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x9DC;
            if (c.V1 == c.V0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x9F8;
            }
            c.A1 = c.S1;
            c.RA = 0x800A504C;
            AnimateEntity_rbo0(c, m);
            c.RA = 0x800A5054;
            MoveEntity_rbo0(c, m);
            c.V0 = memory.ReadU32(c.S1 + 0xC);
            c.V1 = 0xFFFF0000;
            c.V0 = c.V0 + 0x3000;
            memory.WriteU32(c.S1 + 0xC, c.V0);
            c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0U;
            if (c.V0 == 0)
            {
                goto L_800A5B28;
            }
            c.V0 = memory.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 + 1;
            goto L_800A5A8C;
        // Substep 2 sets +0x56 to 0x21, moves, and calls func_us_80194338 with 0x80180958. +0xC
        // gains 0x3000 on both arms. Once the sum is above 0xFFFF0000 as signed,
        // SetSubStep_rbo0(3) is called via L_800A50B0.
        L_800A507C:
            c.V0 = 0x21;
            memory.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            c.RA = 0x800A5088;
            MoveEntity_rbo0(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x958;
            c.RA = 0x800A5098;
            func_us_80194338(c, m);
            c.V1 = memory.ReadU32(c.S1 + 0xC);
            c.V0 = 0xFFFF0000;
            c.V1 = c.V1 + 0x3000;
            c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0U;
            if (c.V0 == 0)
            {
                memory.WriteU32(c.S1 + 0xC, c.V1);
                goto L_800A5B28;
            }
            memory.WriteU32(c.S1 + 0xC, c.V1);
        // Also the exit from substep 2 of step 3.
        L_800A50B0:
            c.A0 = 3;
            c.RA = 0x800A50B8;
            SetSubStep_rbo0(c, m);
            goto L_800A5B28;
        // Substep 3 uses 0x80180A00 for value 18 and 0x801809E4 otherwise (V0 is still 0x12 from
        // above). It animates, moves, adds 0x3000 to +0xC and calls func_us_80194338. Bit 0 of
        // that result leads to SetStep_rbo0(6) through L_800A58C0.
        L_800A50C0:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x9E4;
            if (c.V1 == c.V0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xA00;
            }
            c.A1 = c.S1;
            c.RA = 0x800A50E0;
            AnimateEntity_rbo0(c, m);
            c.RA = 0x800A50E8;
            MoveEntity_rbo0(c, m);
            c.V0 = memory.ReadU32(c.S1 + 0xC);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x958;
            c.V0 = (uint)(c.V0 + 0x3000);
            memory.WriteU32(c.S1 + 0xC, c.V0);
            c.RA = 0x800A5100;
            func_us_80194338(c, m);
            c.V0 = c.V0 & 1;
            goto L_800A58C0;
        // +0x2C == 19 or 20, branching on +0x2E through five words at 0x800A35F8 indexed by +0x2E
        // × 4. Example: +0x2E = 2 reads 0x800A3600. A +0x2E of 5 or more ends the frame at the
        // tail. A table word equal to one of the five labels below jumps to that label.
        L_800A5110:
            c.V1 = memory.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V1 < 5 ? 1U : 0U;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L_800A5B28;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x800A0000;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU32(c.At + 0x35F8);
            uint b = c.V0;
            if (b <= 0x800A51B0U)
            {
                if (b == 0x800A5134U)
                {
                    goto L_800A5134;
                }
                if (b == 0x800A51B0U)
                {
                    goto L_800A51B0;
                }
            }
            else
            {
                if (b == 0x800A5208U)
                {
                    goto L_800A5208;
                }
                if (b == 0x800A5244U)
                {
                    goto L_800A5244;
                }
                if (b == 0x800A527CU)
                {
                    goto L_800A527C;
                }
            }
            // Any other table word is handed to Dispatcher.Call, and this method returns right
            // after without running anything below.
            Dispatcher.Call(c, m, c.V0);
            return;
        // Handler at 0x800A5134 sets +0x14 from the side bit. At distance 113 or more, +0x2C
        // itself is rewritten to 19. +0xC becomes 0xFFFB4000, and +0x8 is ±0x10000 by +0x14 for
        // value 19, or 0 otherwise. The substep then advances and the next handler runs in the
        // same frame.
        L_800A5134:
            c.RA = 0x800A513C;
            GetSideToPlayer_rbo0(c, m);
            c.V0 = c.V0 & 1;
            memory.WriteU16(c.S1 + 0x14, (ushort)c.V0);
            c.RA = 0x800A5148;
            GetDistanceToPlayerX_rbo0(c, m);
            c.V0 = (int)c.V0 < 113 ? 1U : 0U;
            if (c.V0 != 0)
            {
                c.V0 = 0xFFFB0000;
            }
            else
            {
                c.V0 = 0xFFFB0000;
                c.V0 = 0x13;
                memory.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                c.V0 = 0xFFFB0000;
            }
            c.V1 = memory.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 | 0x4000;
            memory.WriteU32(c.S1 + 0xC, c.V0);
            c.V0 = 0x13;
            if (c.V1 == c.V0)
            {
                c.V0 = memory.ReadU16(c.S1 + 0x14);
                if (c.V0 == 0)
                {
                    c.V0 = 0xFFFF0000;
                }
                else
                {
                    c.V0 = 0xFFFF0000;
                    memory.WriteU32(c.S1 + 0x8, c.V0);
                    goto L_800A51A4;
                }
                c.V0 = 0x10000;
                memory.WriteU32(c.S1 + 0x8, c.V0);
            }
            else
            {
                memory.WriteU32(c.S1 + 0x8, 0);
            }
        L_800A51A4:
            c.V0 = memory.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 + 1;
            memory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        // Handler at 0x800A51B0 follows the same animate, move and +0xC rule as substep 1 of steps
        // 17 and 18.
        L_800A51B0:
            c.V1 = memory.ReadU16(c.S1 + 0x2C);
            c.V0 = 0x12;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x9DC;
            if (c.V1 == c.V0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x9F8;
            }
            c.A1 = c.S1;
            c.RA = 0x800A51D8;
            AnimateEntity_rbo0(c, m);
            c.RA = 0x800A51E0;
            MoveEntity_rbo0(c, m);
            c.V0 = memory.ReadU32(c.S1 + 0xC);
            c.V1 = 0xFFFF0000;
            c.V0 = c.V0 + 0x3000;
            memory.WriteU32(c.S1 + 0xC, c.V0);
            c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0U;
            if (c.V0 == 0)
            {
                goto L_800A5B28;
            }
            c.V0 = memory.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 + 1;
            goto L_800A5A8C;
        // Handler at 0x800A5208 sets +0x56 to 0x21, moves, calls func_us_80194338 and adds 0x3000
        // to +0xC. The substep advances once +0xC turns positive. Example: -0x4000 becomes -0x1000
        // and waits, then -0x1000 becomes 0x2000 and advances.
        L_800A5208:
            c.V0 = 0x21;
            memory.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            c.RA = 0x800A5214;
            MoveEntity_rbo0(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x958;
            c.RA = 0x800A5224;
            func_us_80194338(c, m);
            c.V0 = memory.ReadU32(c.S1 + 0xC);
            c.V0 = c.V0 + 0x3000;
            if ((int)c.V0 <= 0)
            {
                memory.WriteU32(c.S1 + 0xC, c.V0);
                goto L_800A5B28;
            }
            memory.WriteU32(c.S1 + 0xC, c.V0);
            c.V0 = memory.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 + 1;
            goto L_800A5A8C;
        // Handler at 0x800A5244 animates with 0x80180A68 and calls SetSubStep_rbo0(4) when that
        // returns 0. It plays sound 0x825 while +0x50 equals 5, then continues into the next
        // handler.
        L_800A5244:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xA68;
            c.A1 = c.S1;
            c.RA = 0x800A5254;
            AnimateEntity_rbo0(c, m);
            if (c.V0 == 0)
            {
                c.A0 = 4;
                c.RA = 0x800A5264;
                SetSubStep_rbo0(c, m);
            }
            c.V1 = memory.ReadU32(c.S1 + 0x50);
            c.V0 = 5;
            if (c.V1 == c.V0)
            {
                c.A0 = 0x825;
                c.RA = 0x800A527C;
                PlaySfxPositional_rbo0(c, m);
            }
        // Handler at 0x800A527C animates, when +0x2E is 4, with 0x80180A00 if +0x8 is nonzero,
        // else 0x801809E4. Every frame it moves, adds 0x3000 to +0xC and calls func_us_80194338.
        // Bit 0 of that result with +0x2E at 4 leads to SetStep_rbo0(7).
        L_800A527C:
            c.V1 = memory.ReadU16(c.S1 + 0x2E);
            c.V0 = 4;
            if (c.V1 == c.V0)
            {
                c.V0 = memory.ReadU32(c.S1 + 0x8);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x9E4;
                if (c.V0 != 0)
                {
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0xA00;
                }
                c.A1 = c.S1;
                c.RA = 0x800A52B0;
                AnimateEntity_rbo0(c, m);
            }
            c.RA = 0x800A52B8;
            MoveEntity_rbo0(c, m);
            c.V0 = memory.ReadU32(c.S1 + 0xC);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x958;
            c.V0 = (uint)(c.V0 + 0x3000);
            memory.WriteU32(c.S1 + 0xC, c.V0);
            c.RA = 0x800A52D0;
            func_us_80194338(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                c.V0 = 4;
                goto L_800A5B28;
            }
            c.V0 = 4;
            c.V1 = memory.ReadU16(c.S1 + 0x2E);
            if (c.V1 != c.V0)
            {
                goto L_800A5B28;
            }
            goto L_800A56E4;
        // +0x2C == 8 uses the same five-entry table scheme as steps 19 and 20, with its table at
        // 0x800A3610.
        L_800A52FC:
            c.V1 = memory.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V1 < 5 ? 1U : 0U;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L_800A5B28;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x800A0000;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU32(c.At + 0x3610);
            b = c.V0;
            if (b <= 0x800A534CU)
            {
                if (b == 0x800A5320U)
                {
                    goto L_800A5320;
                }
                if (b == 0x800A534CU)
                {
                    goto L_800A534C;
                }
            }
            else
            {
                if (b == 0x800A538CU)
                {
                    goto L_800A538C;
                }
                if (b == 0x800A53D0U)
                {
                    goto L_800A53D0;
                }
                if (b == 0x800A543CU)
                {
                    goto L_800A543C;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        // Handler at 0x800A5320 sets +0x14 from the side bit, +0xC to 0xFFFB4000 and +0x8 to 0,
        // advances the substep, then runs the next handler.
        L_800A5320:
            c.RA = 0x800A5328;
            GetSideToPlayer_rbo0(c, m);
            c.A0 = 0xFFFB0000;
            c.A0 = c.A0 | 0x4000;
            c.V1 = memory.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 & 1;
            memory.WriteU16(c.S1 + 0x14, (ushort)c.V0);
            memory.WriteU32(c.S1 + 0xC, c.A0);
            memory.WriteU32(c.S1 + 0x8, 0);
            c.V1 = c.V1 + 1;
            memory.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
        // Handler at 0x800A534C animates with 0x801809DC and applies the same +0xC rule as substep
        // 1 of steps 17 and 18.
        L_800A534C:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x9DC;
            c.A1 = c.S1;
            c.RA = 0x800A535C;
            AnimateEntity_rbo0(c, m);
            c.RA = 0x800A5364;
            MoveEntity_rbo0(c, m);
            c.V0 = memory.ReadU32(c.S1 + 0xC);
            c.V1 = 0xFFFF0000;
            c.V0 = c.V0 + 0x3000;
            memory.WriteU32(c.S1 + 0xC, c.V0);
            c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0U;
            if (c.V0 == 0)
            {
                goto L_800A5B28;
            }
            c.V0 = memory.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 + 1;
            goto L_800A5A8C;
        // Handler at 0x800A538C works like the 0x800A5208 handler, and also plays sound 0x82D when
        // +0xC turns positive.
        L_800A538C:
            c.V0 = 0x21;
            memory.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            c.RA = 0x800A5398;
            MoveEntity_rbo0(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x958;
            c.RA = 0x800A53A8;
            func_us_80194338(c, m);
            c.V0 = memory.ReadU32(c.S1 + 0xC);
            c.V0 = c.V0 + 0x3000;
            if ((int)c.V0 <= 0)
            {
                memory.WriteU32(c.S1 + 0xC, c.V0);
                goto L_800A5B28;
            }
            memory.WriteU32(c.S1 + 0xC, c.V0);
            c.A0 = 0x82D;
            c.RA = 0x800A53C4;
            PlaySfxPositional_rbo0(c, m);
            c.V0 = memory.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 + 1;
            goto L_800A5A8C;
        // Handler at 0x800A53D0 animates with 0x80180AA4 and calls SetSubStep_rbo0(4) when that
        // returns 0. While +0x50 equals 5 it asks AllocEntity_rbo0 for a slot in
        // 0x8007A958..0x8007C0D8; 0x1780 is 32 × 0xBC, the stride used for the neighbours in step
        // 0. A nonzero slot goes to CreateEntityFromEntity_rbo0 with kind +0x84, then gets this
        // entity's +0x14 and its own +0x6 minus 12.
        L_800A53D0:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xAA4;
            c.A1 = c.S1;
            c.RA = 0x800A53E0;
            AnimateEntity_rbo0(c, m);
            if (c.V0 == 0)
            {
                c.A0 = 4;
                c.RA = 0x800A53F0;
                SetSubStep_rbo0(c, m);
            }
            c.V1 = memory.ReadU32(c.S1 + 0x50);
            c.V0 = 5;
            if (c.V1 == c.V0)
            {
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 0x56A8;
                c.A1 = c.A0 + 0x1780;
                c.RA = 0x800A5410;
                AllocEntity_rbo0(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A1 = c.S1;
                }
                else
                {
                    c.A1 = c.S1;
                    c.A0 = memory.ReadU16(c.S1 + 0x84);
                    c.A2 = c.S0;
                    c.RA = 0x800A5428;
                    CreateEntityFromEntity_rbo0(c, m);
                    c.V0 = memory.ReadU16(c.S0 + 0x6);
                    c.V1 = memory.ReadU16(c.S1 + 0x14);
                    c.V0 = c.V0 - 12;
                    memory.WriteU16(c.S0 + 0x14, (ushort)c.V1);
                    memory.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                }
            }
        // Handler at 0x800A543C, also reached from the previous handler. S0 = 4 is the comparand
        // for the final check. It animates with 0x801809E4 only at substep 4, moves, and adds
        // 0x3000 to +0xC. SetStep_rbo0(7) is called when func_us_80194338 sets bit 0 while the
        // substep is 4.
        L_800A543C:
            c.V0 = memory.ReadU16(c.S1 + 0x2E);
            c.S0 = 4;
            if (c.V0 == c.S0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x9E4;
                c.A1 = c.S1;
                c.RA = 0x800A545C;
                AnimateEntity_rbo0(c, m);
            }
            c.RA = 0x800A5464;
            MoveEntity_rbo0(c, m);
            c.V0 = memory.ReadU32(c.S1 + 0xC);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x958;
            c.V0 = (uint)(c.V0 + 0x3000);
            memory.WriteU32(c.S1 + 0xC, c.V0);
            c.RA = 0x800A547C;
            func_us_80194338(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                goto L_800A5B28;
            }
            c.V0 = memory.ReadU16(c.S1 + 0x2E);
            if (c.V0 != c.S0)
            {
                goto L_800A5B28;
            }
            goto L_800A56E4;
        // +0x2C == 14. Substep 0 sets +0x14 from the side bit and advances. AnimateEntity_rbo0
        // with 0x80180A94 returning 0 calls SetStep_rbo0(7). When +0x50 is 5, sound 0x82D plays
        // and one kind-+0x84 entity is spawned from the 0x8007A958 range, as in the step-8
        // handler. A zero slot ends the frame.
        L_800A54A0:
            c.V0 = memory.ReadU16(c.S1 + 0x2E);
            if (c.V0 == 0)
            {
                c.RA = 0x800A54B8;
                GetSideToPlayer_rbo0(c, m);
                c.V1 = memory.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 & 1;
                memory.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                c.V1 = (uint)(c.V1 + 1);
                memory.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xA94;
            c.A1 = c.S1;
            c.RA = 0x800A54DC;
            AnimateEntity_rbo0(c, m);
            if (c.V0 == 0)
            {
                c.A0 = 7;
                c.RA = 0x800A54EC;
                SetStep_rbo0(c, m);
            }
            c.V1 = memory.ReadU32(c.S1 + 0x50);
            c.V0 = 5;
            if (c.V1 != c.V0)
            {
                goto L_800A5B28;
            }
            c.A0 = 0x82D;
            c.RA = 0x800A5504;
            PlaySfxPositional_rbo0(c, m);
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x56A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x800A5514;
            AllocEntity_rbo0(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A1 = c.S1;
                goto L_800A5B28;
            }
            c.A1 = c.S1;
            c.A0 = memory.ReadU16(c.S1 + 0x84);
            c.A2 = c.S0;
            c.RA = 0x800A552C;
            CreateEntityFromEntity_rbo0(c, m);
            c.V0 = memory.ReadU16(c.S0 + 0x6);
            c.V1 = memory.ReadU16(c.S1 + 0x14);
            c.V0 = c.V0 - 12;
            memory.WriteU16(c.S0 + 0x14, (ushort)c.V1);
            memory.WriteU16(c.S0 + 0x6, (ushort)c.V0);
            goto L_800A5B28;
        // +0x2C == 9 waits for AnimateEntity_rbo0 with 0x801809C4 to return 0. Bit 0 of
        // Random_rbo0 then chooses SetStep_rbo0(7) when set or SetStep_rbo0(6) when clear.
        L_800A5544:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x9C4;
            c.A1 = c.S1;
            c.RA = 0x800A5554;
            AnimateEntity_rbo0(c, m);
            if (c.V0 != 0)
            {
                goto L_800A5B28;
            }
            c.RA = 0x800A5564;
            Random_rbo0(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                goto L_800A56E4;
            }
            goto L_800A58C8;
        // +0x2C == 10. Substep 0 sets +0x14 and advances. When AnimateEntity_rbo0 with 0x80180AE0
        // returns 0, S2 = Random_rbo0 & 3 indexes halfwords at 0x80180B48 to set +0x84, and
        // SetStep_rbo0(14) is called. Index 3 is kept only when the word at 0x801806B4 is 2 or
        // more; otherwise it becomes 0. Example: S2 = 3 reads 0x80180B48 with that word at 1, and
        // 0x80180B4E with it at 2.
        L_800A557C:
            c.V0 = memory.ReadU16(c.S1 + 0x2E);
            if (c.V0 == 0)
            {
                c.RA = 0x800A5590;
                GetSideToPlayer_rbo0(c, m);
                c.V1 = memory.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 & 1;
                memory.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                c.V1 = (uint)(c.V1 + 1);
                memory.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xAE0;
            c.A1 = c.S1;
            c.RA = 0x800A55B4;
            AnimateEntity_rbo0(c, m);
            if (c.V0 == 0)
            {
                c.RA = 0x800A55C4;
                Random_rbo0(c, m);
                c.S2 = c.V0 & 3;
                c.V0 = 3;
                if (c.S2 != c.V0)
                {
                    c.A0 = 0xE;
                }
                else
                {
                    c.A0 = 0xE;
                    c.V0 = 0x80180000;
                    c.V0 = memory.ReadU32(c.V0 + 0x6B4);
                    c.V0 = (int)c.V0 < 2 ? 1U : 0U;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S2 << 1;
                        goto L_800A55F0;
                    }
                    c.V0 = c.S2 << 1;
                    c.S2 = 0;
                }
                c.V0 = c.S2 << 1;
            L_800A55F0:
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU16(c.At + 0xB48);
                memory.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                c.RA = 0x800A5608;
                SetStep_rbo0(c, m);
            }
            // Sound 0x6A4 plays on any frame when +0x50 equals 3.
            c.V1 = memory.ReadU32(c.S1 + 0x50);
            c.V0 = 3;
            if (c.V1 != c.V0)
            {
                goto L_800A5B28;
            }
            c.A0 = 0x6A4;
            c.RA = 0x800A5620;
            PlaySfxPositional_rbo0(c, m);
            goto L_800A5B28;
        // +0x2C == 15. Substep 0 sets +0x14 and loads 8 into +0x80. Substep 1 animates with
        // 0x80180AC4 and calls SetSubStep_rbo0(2) when that returns 0.
        L_800A5628:
            c.V1 = memory.ReadU16(c.S1 + 0x2E);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 2 ? 1U : 0U;
            }
            else
            {
                c.V0 = (int)c.V1 < 2 ? 1U : 0U;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto L_800A5B28;
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 != c.V0)
                    {
                        goto L_800A5B28;
                    }
                    goto L_800A56B0;
                }
                c.RA = 0x800A566C;
                GetSideToPlayer_rbo0(c, m);
                c.V0 = c.V0 & 1;
                memory.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S1 + 0x2E);
                c.V1 = 8;
                memory.WriteU16(c.S1 + 0x80, (ushort)c.V1);
                c.V0 = (uint)(c.V0 + 1);
                memory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xAC4;
            c.A1 = c.S1;
            c.RA = 0x800A5698;
            AnimateEntity_rbo0(c, m);
            if (c.V0 != 0)
            {
                goto L_800A5B28;
            }
            c.A0 = 2;
            c.RA = 0x800A56A8;
            SetSubStep_rbo0(c, m);
            goto L_800A5B28;
        // Substep 2 decrements +0x80 each time AnimateEntity_rbo0 with 0x80180ACC returns 0. At
        // zero, SetStep_rbo0(7) is called via L_800A56E4, so from 8 the eighth such return ends
        // the step.
        L_800A56B0:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xACC;
            c.A1 = c.S1;
            c.RA = 0x800A56C0;
            AnimateEntity_rbo0(c, m);
            if (c.V0 != 0)
            {
                goto L_800A56F4;
            }
            c.V0 = memory.ReadU16(c.S1 + 0x80);
            c.V0 = (uint)(c.V0 - 1);
            memory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            c.V0 = (uint)(c.V0 << 16);
            if (c.V0 != 0)
            {
                goto L_800A56F4;
            }
        // Shared exit to SetStep_rbo0(7), used by steps 8, 9, 13 and 15 and by the table handlers
        // of steps 19 and 20.
        L_800A56E4:
            c.A0 = 7;
            c.RA = 0x800A56EC;
            SetStep_rbo0(c, m);
            goto L_800A5B28;
        // While the signed halfword +0x52 is zero and +0x50 is 2 or 6, one kind-0x21 entity is
        // spawned from the 0x8007A958 range. Its +0x6 is shifted by -9 for 2 and +9 for 6, and it
        // takes this entity's +0x14.
        L_800A56F4:
            c.V0 = (uint)(short)memory.ReadU16(c.S1 + 0x52);
            if (c.V0 != 0)
            {
                c.S2 = 2;
                goto L_800A5B28;
            }
            c.S2 = 2;
            c.V1 = memory.ReadU16(c.S1 + 0x50);
            if (c.V1 == c.S2)
            {
                c.V0 = 6;
            }
            else
            {
                c.V0 = 6;
                if (c.V1 != c.V0)
                {
                    goto L_800A5B28;
                }
            }
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x56A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x800A572C;
            AllocEntity_rbo0(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 0x21;
                goto L_800A5B28;
            }
            c.A0 = 0x21;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x800A5744;
            CreateEntityFromEntity_rbo0(c, m);
            c.V0 = memory.ReadU16(c.S1 + 0x50);
            if (c.V0 == c.S2)
            {
                c.V0 = memory.ReadU16(c.S0 + 0x6);
                c.V0 = c.V0 - 9;
            }
            else
            {
                c.V0 = memory.ReadU16(c.S0 + 0x6);
                c.V0 = c.V0 + 9;
            }
            memory.WriteU16(c.S0 + 0x6, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S1 + 0x14);
            memory.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            goto L_800A5B28;
        // +0x2C == 16. Substep 0 moves, clears +0x8 and adds 0x3000 to +0xC. When func_us_80194338
        // sets bit 0, it takes +0x14 from the side bit and advances. Substep 1 animates with
        // 0x80180AB4 and calls SetStep_rbo0(4) once bit 0x40000 of the word at 0x80072F2C is
        // clear, the same bit that forces step 16 at the top.
        L_800A5780:
            c.V1 = memory.ReadU16(c.S1 + 0x2E);
            if (c.V1 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                if (c.V1 != c.V0)
                {
                    goto L_800A5B28;
                }
                goto L_800A57EC;
            }
            c.RA = 0x800A57A4;
            MoveEntity_rbo0(c, m);
            c.V0 = memory.ReadU32(c.S1 + 0xC);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x958;
            memory.WriteU32(c.S1 + 0x8, 0);
            c.V0 = c.V0 + 0x3000;
            memory.WriteU32(c.S1 + 0xC, c.V0);
            c.RA = 0x800A57C0;
            func_us_80194338(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                goto L_800A5B28;
            }
            c.RA = 0x800A57D4;
            GetSideToPlayer_rbo0(c, m);
            c.V1 = memory.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 & 1;
            memory.WriteU16(c.S1 + 0x14, (ushort)c.V0);
            c.V1 = (uint)(c.V1 + 1);
            memory.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
            goto L_800A5B28;
        L_800A57EC:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xAB4;
            c.A1 = c.S1;
            c.RA = 0x800A57FC;
            AnimateEntity_rbo0(c, m);
            c.V0 = 0x80070000;
            c.V0 = memory.ReadU32(c.V0 + 0x2F2C);
            c.V1 = 0x40000;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0)
            {
                goto L_800A5B28;
            }
        L_800A5814:
            c.A0 = 4;
            c.RA = 0x800A581C;
            SetStep_rbo0(c, m);
            goto L_800A5B28;
        }
        // +0x2C == 11. Substep 0 sets +0x8 to 0x20000 when the side bit is 1, or 0xFFFE0000 when
        // it is 0. It also sets +0xC to 0xFFFE0000, +0x80 to 16 and +0x56 to 34, then advances.
        c.V0 = memory.ReadU16(c.S1 + 0x2E);
        if (c.V0 == 0)
        {
            c.RA = 0x800A583C;
            GetSideToPlayer_rbo0(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                c.V0 = 0x20000;
            }
            else
            {
                c.V0 = 0xFFFE0000;
            }
            memory.WriteU32(c.S1 + 0x8, c.V0);
            c.V0 = 0xFFFE0000;
            memory.WriteU32(c.S1 + 0xC, c.V0);
            c.V0 = 16;
            memory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S1 + 0x2E);
            c.V1 = 34;
            memory.WriteU16(c.S1 + 0x56, (ushort)c.V1);
            c.V0 = (uint)(c.V0 + 1);
            memory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        }
        // Every frame: move, then +0x8 loses 1/32 of itself by arithmetic shift and +0xC gains
        // 0x3000. Example: 0x20000 becomes 0x1F000, and -0x20000 becomes -0x1F000. While +0x80 is
        // nonzero it is decremented and the frame ends; only at zero does bit 0 of
        // func_us_80194338 lead to SetStep_rbo0(6).
        c.RA = 0x800A5884;
        MoveEntity_rbo0(c, m);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x958;
        c.V0 = memory.ReadU32(c.S1 + 0x8);
        c.V1 = memory.ReadU32(c.S1 + 0xC);
        c.A1 = (uint)((int)c.V0 >> 5);
        c.V0 = (uint)(c.V0 - c.A1);
        c.V1 = (uint)(c.V1 + 0x3000);
        memory.WriteU32(c.S1 + 0x8, c.V0);
        memory.WriteU32(c.S1 + 0xC, c.V1);
        c.RA = 0x800A58AC;
        func_us_80194338(c, m);
        c.V1 = (uint)(short)memory.ReadU16(c.S1 + 0x80);
        c.S2 = c.V0;
        if (c.V1 != 0)
        {
            c.V0 = c.V1;
            goto L_800A58D8;
        }
        c.V0 = c.V1;
        c.V0 = c.S2 & 1;
    // Shared test, also used by substep 3 of steps 17 and 18: a nonzero V0 leads to
    // SetStep_rbo0(6), and zero ends the frame.
    L_800A58C0:
        if (c.V0 == 0)
        {
            goto L_800A5B28;
        }
    // Shared exit to SetStep_rbo0(6) for steps 5, 9, 11, 17 and 18.
    L_800A58C8:
        c.A0 = 6;
        c.RA = 0x800A58D0;
        SetStep_rbo0(c, m);
        goto L_800A5B28;
    L_800A58D8:
        c.V0 = (uint)(c.V0 - 1);
        memory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        goto L_800A5B28;
    // +0x2C == 21. Substep 0 adds 1 to the word at 0x801806B4 and clears +0x3C. It sets +0x8,
    // +0x80 and +0x56 as step 11 does, but leaves +0xC unchanged.
    L_800A58E4:
        c.V1 = memory.ReadU16(c.S1 + 0x2E);
        c.V0 = 1;
        if (c.V1 != c.V0)
        {
            c.V0 = (int)c.V1 < 2 ? 1U : 0U;
            if (c.V0 != 0)
            {
                if (c.V1 != 0)
                {
                    goto L_800A5B28;
                }
            }
            else
            {
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3;
                    goto L_800A5A08;
                }
                c.V0 = 3;
                if (c.V1 != c.V0)
                {
                    goto L_800A5B28;
                }
                // Substep 3 jumps straight to the register restore, skipping the shared tail and
                // the position clamp.
                goto L_800A5BC0;
            }
            c.V0 = 0x80180000;
            c.V0 = memory.ReadU32(c.V0 + 0x6B4);
            memory.WriteU16(c.S1 + 0x3C, (ushort)0);
            c.V0 = c.V0 + 1;
            c.At = 0x80180000;
            memory.WriteU32(c.At + 0x6B4, c.V0);
            c.RA = 0x800A594C;
            GetSideToPlayer_rbo0(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                c.V0 = 0x20000;
            }
            else
            {
                c.V0 = 0xFFFE0000;
            }
            memory.WriteU32(c.S1 + 0x8, c.V0);
            c.V0 = 16;
            memory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S1 + 0x2E);
            c.V1 = 34;
            memory.WriteU16(c.S1 + 0x56, (ushort)c.V1);
            c.V0 = (uint)(c.V0 + 1);
            memory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        }
        // Substep 1 every frame: the same 1/32 decay of +0x8 and 0x3000 gain on +0xC, with +0x80
        // decremented while nonzero. Here the countdown runs before func_us_80194338 is called.
        c.RA = 0x800A598C;
        MoveEntity_rbo0(c, m);
        c.V0 = memory.ReadU32(c.S1 + 0x8);
        c.V1 = (uint)((int)c.V0 >> 5);
        c.V0 = c.V0 - c.V1;
        memory.WriteU32(c.S1 + 0x8, c.V0);
        c.V0 = memory.ReadU32(c.S1 + 0xC);
        c.V1 = (uint)(short)memory.ReadU16(c.S1 + 0x80);
        c.V0 = c.V0 + 0x3000;
        memory.WriteU32(c.S1 + 0xC, c.V0);
        if (c.V1 == 0)
        {
            c.V0 = c.V1;
        }
        else
        {
            c.V0 = c.V1;
            c.V0 = c.V0 - 1;
            memory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x958;
        c.RA = 0x800A59D0;
        func_us_80194338(c, m);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0)
        {
            goto L_800A5B28;
        }
        // +0x80 was already decremented this frame. Once it is zero and bit 0 is set, +0x80 is
        // reloaded with 0x40, sound 0x7C5 plays and the substep becomes 2.
        c.V0 = (uint)(short)memory.ReadU16(c.S1 + 0x80);
        if (c.V0 != 0)
        {
            c.A0 = 0x7C5;
            goto L_800A5B28;
        }
        c.A0 = 0x7C5;
        c.V0 = 0x40;
        memory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        c.RA = 0x800A59F8;
        PlaySfxPositional_rbo0(c, m);
        c.V0 = memory.ReadU16(c.S1 + 0x2E);
        c.V0 = c.V0 + 1;
        goto L_800A5A8C;
    // Substep 2 spawns an entity when the low two bits of the word at 0x8003C998 are zero. It is
    // kind 0x28, from the slot range 0x8007D858..0x8007EFD8, with +0x30 = 7, +0x24 one above this
    // entity's and +0x6 raised by 12. +0x80 counts down from 0x40; at zero, +0x56 is cleared and
    // the substep becomes 3.
    L_800A5A08:
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32(c.V0 - 0x3668);
        c.V0 = c.V0 & 3;
        if (c.V0 == 0)
        {
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x27A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x800A5A2C;
            AllocEntity_rbo0(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 0x28;
            }
            else
            {
                c.A0 = 0x28;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x800A5A44;
                CreateEntityFromEntity_rbo0(c, m);
                c.V0 = memory.ReadU16(c.S1 + 0x24);
                c.V1 = 7;
                memory.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                c.V1 = memory.ReadU16(c.S0 + 0x6);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 + 12;
                memory.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                memory.WriteU16(c.S0 + 0x6, (ushort)c.V1);
            }
        }
        c.V0 = memory.ReadU16(c.S1 + 0x80);
        c.V0 = (uint)(c.V0 - 1);
        memory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        c.V0 = (uint)(c.V0 << 16);
        if (c.V0 != 0)
        {
            goto L_800A5B28;
        }
    // Shared substep advance. This entry clears +0x56 first. L_800A5A88 adds 1 to V0, and
    // L_800A5A8C stores V0 as given, so callers of the latter put the new substep in V0
    // beforehand.
    L_800A5A80:
        c.V0 = memory.ReadU16(c.S1 + 0x2E);
        memory.WriteU16(c.S1 + 0x56, (ushort)0);
    L_800A5A88:
        c.V0 = (uint)(c.V0 + 1);
    L_800A5A8C:
        memory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        goto L_800A5B28;
    // +0x2C == 0xFF prints the signed +0x56 with the format at 0x800A35E8, then edits +0x56 from
    // two bits of the halfword at 0x80097498. Bit 0x80 adds 1 and bit 0x20 subtracts 1, each once
    // per set period. +0x30 and +0x2E latch to 1 while their bit stays set and clear when it
    // drops. Example: bit 0x80 held three frames raises +0x56 by 1.
    L_800A5A94:
        c.A1 = (uint)(short)memory.ReadU16(c.S1 + 0x56);
        c.A0 = 0x800A0000;
        c.A0 = (uint)(c.A0 + 0x35E8);
        c.RA = 0x800A5AA8;
        SoTN_main.FntPrint(c, m);
        c.V0 = 0x80090000;
        c.V0 = memory.ReadU16(c.V0 + 0x7498);
        c.V0 = c.V0 & 0x80;
        if (c.V0 != 0)
        {
            c.V0 = memory.ReadU16(c.S1 + 0x30);
            if (c.V0 != 0)
            {
                goto L_800A5B28;
            }
            c.V0 = memory.ReadU16(c.S1 + 0x56);
            c.V1 = memory.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 | 1;
            memory.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            memory.WriteU16(c.S1 + 0x30, (ushort)c.V1);
        }
        else
        {
            memory.WriteU16(c.S1 + 0x30, (ushort)0);
        }
        c.V0 = 0x80090000;
        c.V0 = memory.ReadU16(c.V0 + 0x7498);
        c.V0 = c.V0 & 0x20;
        if (c.V0 != 0)
        {
            c.V0 = memory.ReadU16(c.S1 + 0x2E);
            if (c.V0 == 0)
            {
                c.V0 = memory.ReadU16(c.S1 + 0x56);
                c.V1 = memory.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 - 1;
                c.V1 = c.V1 | 1;
                memory.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                memory.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
            }
        }
        else
        {
            memory.WriteU16(c.S1 + 0x2E, (ushort)0);
        }
    // Shared tail: the signed +0x56 indexes a byte table at 0x80180718, and that byte × 4 selects
    // a 4-byte entry at 0x801806B8. Bytes 0 and 1 are sign-extended into +0x10 and +0x12, and
    // bytes 2 and 3 are copied to +0x46 and +0x47. Example: +0x56 = 34 reads 0x8018073A; a 5 there
    // selects 0x801806CC, and an entry byte 0xF8 stores 0xFFF8 in +0x10.
    L_800A5B28:
        c.V0 = (uint)(short)memory.ReadU16(c.S1 + 0x56);
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V0 = memory.ReadU8(c.At + 0x718);
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 0x6B8;
        c.V0 = c.V0 << 2;
        c.V1 = c.V0 + c.V1;
        c.V0 = memory.ReadU8(c.V1);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        memory.WriteU16(c.S1 + 0x10, (ushort)c.V0);
        c.V0 = memory.ReadU8(c.V1);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        memory.WriteU16(c.S1 + 0x12, (ushort)c.V0);
        c.V0 = memory.ReadU8(c.V1);
        memory.WriteU8(c.S1 + 0x46, (byte)c.V0);
        c.V0 = memory.ReadU8(c.V1 + 1);
        memory.WriteU8(c.S1 + 0x47, (byte)c.V0);
        // Clamp: S0 = signed +0x2 plus the signed halfword at 0x8007308E. Only the side +0x8 moves
        // toward is checked. With +0x8 at or above 0, a sum of 433 or more sets +0x2 so the sum is
        // 432; with +0x8 negative, a sum under 80 sets it so the sum is 80. Example: +0x2 = 400
        // with 50 gives 450, so +0x2 becomes 382.
        c.V0 = (uint)(short)memory.ReadU16(c.S1 + 0x2);
        c.V1 = 0x80070000;
        c.V1 = (uint)(short)memory.ReadU16(c.V1 + 0x308E);
        c.S0 = c.V0 + c.V1;
        c.V0 = memory.ReadU32(c.S1 + 0x8);
        if ((int)c.V0 >= 0)
        {
            c.V0 = (int)c.S0 < 433 ? 1U : 0U;
        }
        else
        {
            c.V0 = (int)c.S0 < 433 ? 1U : 0U;
            c.V0 = (int)c.S0 < 80 ? 1U : 0U;
            if (c.V0 == 0)
            {
                c.V0 = 80;
                goto L_800A5BC0;
            }
            c.V0 = 80;
            c.V0 = c.V0 - c.V1;
            goto L_800A5BBC;
        }
        if (c.V0 != 0)
        {
            c.V0 = 432;
            goto L_800A5BC0;
        }
        c.V0 = 432;
        c.V0 = c.V0 - c.V1;
    L_800A5BBC:
        memory.WriteU16(c.S1 + 0x2, (ushort)c.V0);
    L_800A5BC0:
        c.RA = memory.ReadU32(c.SP + 0x34);
        c.S2 = memory.ReadU32(c.SP + 0x30);
        c.S1 = memory.ReadU32(c.SP + 0x2C);
        c.S0 = memory.ReadU32(c.SP + 0x28);
        c.SP += 0x38;
    }
}
