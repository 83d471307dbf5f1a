/*
 * Runs one update of a dropped pickup entity whose base address arrives in c.A0 and is kept in
 * c.S0 for every field access. Common checks first adjust the step halfword at +44, the kind at
 * +48 and the halfword at +22. Then the step, if below 8, indexes a jump table whose entries are
 * matched to labels. The handlers before L_Return cover placement, landing, timed countdowns,
 * collection by kind and a growing square record. Those after L_Return claim one of 32 halfword
 * slots and show a name before the entity is destroyed. Handlers share the byte timer at +128, the
 * record index at +100 and flag 0x800000 in +52.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static unsafe partial class SoTN_rbo8
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_EntityPrizeDrop(CpuContext c, IMemory m)
    {
        // The cast throws if m is some other IMemory, so callers must pass a PSMemory.
        var mem = (PSMemory)m;
        // Reserves 88 bytes below c.SP and saves c.S0, c.RA and c.S1 into them; L_Return reads
        // them back from the same offsets.
        c.SP -= 88;
        mem.WriteU32(c.SP + 72, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 80, c.RA);
        mem.WriteU32(c.SP + 76, c.S1);
        // Reads the kind (+48) and the step (+44) before any handler runs. c.S1 keeps the kind
        // with bit 15 masked off, so 0x8005 and 5 select the same handlers.
        c.V0 = mem.ReadU16(c.S0 + 48);
        c.V1 = mem.ReadU16(c.S0 + 44);
        if (c.V1 == 0)
        {
            c.S1 = c.V0 & 0x7FFF;
        }
        else
        {
            c.S1 = c.V0 & 0x7FFF;
            c.V0 = c.S1 << 2;
            // Only for a nonzero step: calls 0x8019D2E0 with c.A1 set to the entity and c.A0 set
            // to a word taken from a 4-byte-stride table at 0x80181FA4. For kind 3 that word sits
            // at 0x80181FB0.
            c.At = 0x80180000;
            c.At += c.V0;
            c.A0 = mem.ReadU32(c.At + 0x1FA4);
            c.A1 = c.S0;
            c.RA = 0x8019EC10;
            Dispatcher.Call(c, m, 0x8019D2E0);
        }
        // Steps 2, 3 and 4 pass the unsigned test (step − 2) < 3; step 0 wraps to a huge value and
        // fails it. In that range a nonzero byte at +72 forces the step to 5 before dispatch.
        c.V0 = mem.ReadU16(c.S0 + 44);
        c.V0 -= 2;
        c.V0 = (uint)((c.V0) < (3) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU8(c.S0 + 72);
            if (c.V0 == 0)
            {
                c.V0 = 5;
            }
            else
            {
                c.V0 = 5;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
        }
        // Always clears +22. It writes 33119 there only when byte +109 is 24 or more, bit 1 of the
        // word at 0x8003C8C4 is clear, and the kind is not 1.
        c.V0 = mem.ReadU8(c.S0 + 109);
        c.V0 = (uint)((c.V0) < (24) ? 1 : 0);
        if (c.V0 != 0)
        {
            mem.WriteU16(c.S0 + 22, (ushort)0);
        }
        else
        {
            mem.WriteU16(c.S0 + 22, (ushort)0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x373C);
            c.V0 = c.V0 & 2;
            if (c.V0 != 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.V1 = mem.ReadU16(c.S0 + 48);
                if (c.V1 == c.V0)
                {
                    c.V0 = 33119;
                }
                else
                {
                    c.V0 = 33119;
                    mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                }
            }
        }
        // Steps of 8 or more skip the table and fall through to L_Return, so the entity is left
        // unchanged. Lower steps load a 4-byte entry from the table at 0x801950AC, at step × 4.
        c.V1 = mem.ReadU16(c.S0 + 44);
        c.V0 = (uint)((c.V1) < (8) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x80190000;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At + 0x50AC);
            // Each table entry is a label address mapped to its handler here. An entry not listed
            // is called through Dispatcher, after which the method returns without running
            // L_Return.
            switch (c.V0)
            {
                case 0x8019ECA8: goto L_8019ECA8;
                case 0x8019ED3C: goto L_8019ED3C;
                case 0x8019EDE4: goto L_8019EDE4;
                case 0x8019EF18: goto L_8019EF18;
                case 0x8019EF78: goto L_8019EF78;
                case 0x8019EFB0: goto L_8019EFB0;
                case 0x8019F058: goto L_8019F058;
                case 0x8019F664: goto L_8019F664;
                case 0x8019F6BC: goto L_8019F6BC;
                case 0x8019F8E4: goto L_8019F8E4;
                case 0x8019F9C8: goto L_8019F9C8;
                case 0x8019FA34: goto L_8019FA34;
                case 0x8019FAA4: goto L_8019FAA4;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        // Sets up the entity with InitializeEntity and the block at 0x80180A08, clears byte +24,
        // and sets +36 to the halfword at 0x80097408 minus 20.
        L_8019ECA8:
            c.A0 = 0x80180000;
            c.A0 += 2568;
            c.RA = 0x8019ECB8;
            RBO8_InitializeEntity(c, m);
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU16(c.V0 + 0x7408);
            mem.WriteU8(c.S0 + 24, (byte)0);
            c.V0 -= 20;
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            // A kind of 24 or more is reset to 0 in both +48 and c.S1. For example, kind 30
            // becomes 0, and the test below then writes 4 to byte +70.
            c.V0 = (uint)((c.S1) < (24) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = c.S1 - 14;
            }
            else
            {
                c.V0 = c.S1 - 14;
                mem.WriteU16(c.S0 + 48, (ushort)0);
                c.S1 = 0;
                c.V0 = c.S1 - 14;
            }
            // The unsigned test (kind − 14) < 9 selects kinds 14 to 22. Such a kind is replaced by
            // 1 when it equals the halfword at 0x80181F40 + 2 × (word at 0x80097BFC).
            c.V0 = (uint)((c.V0) < (9) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = c.S1 & 0xFFFF;
            }
            else
            {
                c.A0 = c.S1 & 0xFFFF;
                c.V0 = 0x80090000;
                c.V0 = mem.ReadU32(c.V0 + 0x7BFC);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At += c.V0;
                c.V0 = mem.ReadU16(c.At + 0x1F40);
                if (c.S1 != c.V0)
                {
                    c.S1 = 1;
                }
                else
                {
                    c.S1 = 1;
                    mem.WriteU16(c.S0 + 48, (ushort)c.S1);
                    c.A0 = c.S1 & 0xFFFF;
                }
            }
            // Byte +70 becomes 4 only when the final kind is 0 or 2; any other kind returns
            // without writing it.
            if (c.A0 == 0)
            {
                c.V0 = 2;
            }
            else
            {
                c.V0 = 2;
                if (c.A0 != c.V0) goto L_Return;
            }
            c.V0 = 4;
            mem.WriteU8(c.S0 + 70, (byte)c.V0);
            goto L_Return;
        // Calls the function pointer at 0x8003C7BC with the signed x (+2) and y (+6), c.A3 = 0,
        // and c.A2 pointing at a result area 16 bytes above c.SP. Any of the low 3 bits in the
        // first result word destroys the entity.
        L_8019ED3C:
            c.A2 = c.SP + 16;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3844);
            c.A3 = 0;
            c.RA = 0x8019ED5C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 7;
            if (c.V0 != 0)
            {
                c.A0 = c.S0;
                c.RA = 0x8019ED78;
                DestroyEntity_rbo8(c, m);
            }
            else
            {
                // Otherwise advances the step. A nonzero halfword n at +148 sets bit (n−1)&7 of
                // byte (n−1)>>3 in the array at 0x8003BF9C. For example, n = 10 sets bit 1 of byte
                // 1.
                c.V0 = mem.ReadU16(c.S0 + 44);
                c.V1 = (uint)(short)mem.ReadU16(c.S0 + 148);
                c.V0 = c.V0 + 1;
                c.A2 = c.V1;
                if (c.V1 == 0)
                {
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                }
                else
                {
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    c.A0 = c.A2 - 1;
                    c.A1 = c.A0 << 16;
                    c.A1 = (uint)((int)c.A1 >> 19);
                    c.A0 = c.A0 & 7;
                    c.V0 = 1;
                    c.At = 0x80040000;
                    c.At = c.At + c.A1;
                    c.V1 = mem.ReadU8(c.At - 0x4064);
                    c.V0 = c.V0 << ((int)(c.A0 & 31));
                    c.V1 = c.V1 | c.V0;
                    c.At = 0x80040000;
                    c.At = c.At + c.A1;
                    mem.WriteU8(c.At - 0x4064, (byte)c.V1);
                }
            }
            // Reached after either branch above. For kind 0 it also writes 0xFFFF0000 to +132 and
            // 0x800 to +136.
            if (c.S1 != 0)
            {
                c.V0 = 0xFFFF0000;
                goto L_Return;
            }
            c.V0 = 0xFFFF0000;
            mem.WriteU32(c.S0 + 132, c.V0);
            c.V0 = 0x800;
            mem.WriteU16(c.S0 + 136, (ushort)c.V0);
            goto L_Return;
        // While the word at +12 is negative, the entity is probed 7 units above its y. A hit on
        // mask 5 zeroes +12, so the upward motion stops at a ceiling.
        L_8019EDE4:
            c.V0 = mem.ReadU32(c.S0 + 12);
            if ((int)(c.V0) >= 0)
            {
                c.A2 = c.SP + 16;
            }
            else
            {
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3844);
                c.A1 = c.A1 - 7;
                c.RA = 0x8019EE14;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5;
                if (c.V0 != 0)
                {
                    mem.WriteU32(c.S0 + 12, 0);
                }
            }
            // Calls 0x8019D564, then probes 7 units below y. The result word is checked against
            // mask 5, and the halfword 40 bytes above c.SP serves as the y correction.
            c.RA = 0x8019EE34;
            Dispatcher.Call(c, m, 0x8019D564);
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3844);
            c.A1 = c.A1 + 7;
            c.RA = 0x8019EE58;
            Dispatcher.Call(c, m, c.V0);
            // For a nonzero kind, landing needs both a floor hit and a positive +12. On landing,
            // +8 and +12 are zeroed, y is corrected, timer +128 becomes 240, the step advances and
            // FallEntity is skipped.
            if (c.S1 != 0)
            {
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5;
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU32(c.S0 + 12);
                    if ((int)(c.V0) <= 0)
                    {
                        c.V0 = 240;
                    }
                    else
                    {
                        c.V0 = 240;
                        mem.WriteU32(c.S0 + 8, 0);
                        mem.WriteU32(c.S0 + 12, 0);
                        c.A0 = mem.ReadU16(c.SP + 40);
                        c.V1 = mem.ReadU16(c.S0 + 44);
                        mem.WriteU8(c.S0 + 128, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        c.V1 = c.V1 + 1;
                        c.V0 = c.V0 + c.A0;
                        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                        goto L_Landed;
                    }
                }
                // Not landed: FallEntity moves the entity. Both paths then call
                // CheckFieldCollision with c.A0 = 0x80182004 and c.A1 = 2.
                c.RA = 0x8019EEB8;
                RBO8_FallEntity(c, m);
            L_Landed:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 8196;
                c.A1 = 2;
                c.RA = 0x8019EEC8;
                RBO8_CheckFieldCollision(c, m);
                goto L_Return;
            }
            // Kind 0 lands on any floor hit and sets the timer to 96. It does not test +12 and
            // never calls CheckFieldCollision; while airborne it calls PrizeDropFall instead.
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 == 0)
            {
                c.V0 = 96;
            }
            else
            {
                c.V0 = 96;
                c.A0 = mem.ReadU16(c.SP + 40);
                c.V1 = mem.ReadU16(c.S0 + 44);
                mem.WriteU8(c.S0 + 128, (byte)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 6);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + c.A0;
                mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                goto L_Return;
            }
            c.RA = 0x8019EF10;
            RBO8_PrizeDropFall(c, m);
            goto L_Return;
        // Passes the 16-bit kind to PrizeDropFall2. With bit 15 of +48 set the timer is frozen.
        L_8019EF18:
            c.S1 = c.S1 & 0xFFFF;
            c.A0 = c.S1;
            c.RA = 0x8019EF24;
            RBO8_PrizeDropFall2(c, m);
            c.V0 = mem.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 0x8000;
            if (c.V0 != 0)
            {
                goto L_Return;
            }
            // Counts byte +128 down. At zero it is reloaded with 80 for a nonzero kind or 64 for
            // kind 0, and the step advances.
            c.V0 = mem.ReadU8(c.S0 + 128);
            c.V0 = c.V0 - 1;
            mem.WriteU8(c.S0 + 128, (byte)c.V0);
            c.V0 = c.V0 & 255;
            if (c.V0 != 0)
            {
                goto L_Return;
            }
            if (c.S1 != 0)
            {
                c.V0 = 80;
            }
            else
            {
                c.V0 = 80;
                c.V0 = 64;
            }
            mem.WriteU8(c.S0 + 128, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L_Return;
        // Decrements the timer by adding 255 to the byte, so its low 8 bits equal the old value
        // minus 1. Reaching 0 destroys the entity.
        L_8019EF78:
            c.A0 = c.S1;
            c.RA = 0x8019EF80;
            RBO8_PrizeDropFall2(c, m);
            c.V0 = mem.ReadU8(c.S0 + 128);
            c.V1 = c.V0 + 255;
            c.V0 = c.V1;
            mem.WriteU8(c.S0 + 128, (byte)c.V0);
            c.V0 = c.V0 & 255;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 & 2;
                goto L_Destroy;
            }
            // Bit 1 of the decremented value picks the frames that clear +86. For example, timer 4
            // → 3 clears it and timer 5 → 4 does not, so it toggles every two frames.
            c.V0 = c.V1 & 2;
            if (c.V0 == 0)
            {
                goto L_Return;
            }
            mem.WriteU16(c.S0 + 86, (ushort)0);
            goto L_Return;
        // Chooses a collector by kind range: 0–1 CollectHeart, 2–11 CollectGold, 12
        // CollectHeartVessel, 13 func_8019EBA8, 14–22 CollectSubweapon, 23 CollectLifeVessel.
        L_8019EFB0:
            c.A0 = c.S1 & 0xFFFF;
            c.V0 = (uint)((c.A0) < (2) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = (uint)((c.A0) < (12) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((c.A0) < (12) ? 1 : 0);
                c.RA = 0x8019EFC8;
                RBO8_CollectHeart(c, m);
                goto L_Return;
            }
            if (c.V0 == 0)
            {
                c.V0 = 12;
            }
            else
            {
                c.V0 = 12;
                c.RA = 0x8019EFE0;
                RBO8_CollectGold(c, m);
                goto L_Return;
            }
            if (c.A0 != c.V0)
            {
                c.V0 = (uint)((c.A0) < (14) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((c.A0) < (14) ? 1 : 0);
                c.RA = 0x8019EFF8;
                RBO8_CollectHeartVessel(c, m);
                goto L_Return;
            }
            if (c.V0 == 0)
            {
                c.V0 = (uint)((c.A0) < (23) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((c.A0) < (23) ? 1 : 0);
                c.RA = 0x8019F010;
                func_8019EBA8(c, m);
                goto L_Return;
            }
            if (c.V0 == 0)
            {
                c.V0 = 23;
            }
            else
            {
                c.V0 = 23;
                c.RA = 0x8019F028;
                RBO8_CollectSubweapon(c, m);
                goto L_Return;
            }
            // Kinds above 23 get no collector and fall into L_Destroy. Every collector path
            // returns without destroying the entity here.
            if (c.A0 == c.V0)
            {
                c.RA = 0x8019F040;
                RBO8_CollectLifeVessel(c, m);
                goto L_Return;
            }
        L_Destroy:
            c.A0 = c.S0;
            c.RA = 0x8019F050;
            DestroyEntity_rbo8(c, m);
            goto L_Return;
        // The substep at +46 selects the work. 0 goes to L_GlowInit, 1 to the falling code after
        // this block, and 2 to L_GlowGrow. Any larger value returns at once.
        L_8019F058:
            c.V1 = mem.ReadU16(c.S0 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.V0 = c.S1 - 14;
                        goto L_GlowInit;
                    }
                    c.V0 = c.S1 - 14;
                    goto L_Return;
                }
                c.V0 = 2;
                if (c.V1 != c.V0)
                {
                    goto L_Return;
                }
                goto L_GlowGrow;
            // Clears +86 and applies the same kind-14-to-22 replacement by 1 as the setup handler,
            // writing 1 to +48 when it matches.
            L_GlowInit:
                c.V0 = (uint)((c.V0) < (9) ? 1 : 0);
                if (c.V0 == 0)
                {
                    mem.WriteU16(c.S0 + 86, (ushort)0);
                }
                else
                {
                    mem.WriteU16(c.S0 + 86, (ushort)0);
                    c.V0 = 0x80090000;
                    c.V0 = mem.ReadU32(c.V0 + 0x7BFC);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At += c.V0;
                    c.V0 = mem.ReadU16(c.At + 0x1F40);
                    if (c.S1 != c.V0)
                    {
                        c.A0 = 4;
                        goto L_AllocPrim;
                    }
                    c.A0 = 4;
                    c.S1 = 1;
                    mem.WriteU16(c.S0 + 48, (ushort)c.S1);
                }
                c.A0 = 4;
            // Calls the allocator at 0x8003C7B8 with (4, 1) and sign-extends the low 16 bits of
            // the result. A result of −1 returns with the substep still 0, so the next update
            // tries again.
            L_AllocPrim:
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3848);
                c.A1 = 1;
                c.RA = 0x8019F0E8;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                    goto L_Return;
                }
                // Multiplies the index by 52 through ((3i)·4 + i)·4; index 3 gives 156. The record
                // sits at 0x80086FEC plus that offset.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 28652;
                c.A1 = c.V0 + c.V1;
                // Stores the index in +100 and sets 0x800000 in +52. This flag is cleared again
                // when the square finishes at size 32.
                c.V0 = mem.ReadU32(c.S0 + 52);
                c.V1 = 0x800000;
                mem.WriteU32(c.S0 + 100, c.A0);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S0 + 52, c.V0);
                // Fills the new record: 26 at +26, 368 at +14, 32 in six bytes and 128 in the
                // twelve bytes at 4–6, 16–18, 28–30 and 40–42. Zeros go in four bytes, 8 at +50,
                // and +36 plus 1 at +38; then the substep advances.
                c.V0 = 26;
                mem.WriteU16(c.A1 + 26, (ushort)c.V0);
                c.V0 = 368;
                mem.WriteU16(c.A1 + 14, (ushort)c.V0);
                c.V0 = 32;
                mem.WriteU8(c.A1 + 49, (byte)c.V0);
                mem.WriteU8(c.A1 + 37, (byte)c.V0);
                mem.WriteU8(c.A1 + 48, (byte)c.V0);
                mem.WriteU8(c.A1 + 24, (byte)c.V0);
                c.V0 = 128;
                mem.WriteU8(c.A1 + 42, (byte)c.V0);
                mem.WriteU8(c.A1 + 30, (byte)c.V0);
                mem.WriteU8(c.A1 + 18, (byte)c.V0);
                mem.WriteU8(c.A1 + 6, (byte)c.V0);
                mem.WriteU8(c.A1 + 41, (byte)c.V0);
                mem.WriteU8(c.A1 + 29, (byte)c.V0);
                mem.WriteU8(c.A1 + 17, (byte)c.V0);
                mem.WriteU8(c.A1 + 5, (byte)c.V0);
                mem.WriteU8(c.A1 + 40, (byte)c.V0);
                mem.WriteU8(c.A1 + 28, (byte)c.V0);
                mem.WriteU8(c.A1 + 16, (byte)c.V0);
                mem.WriteU8(c.A1 + 4, (byte)c.V0);
                c.V0 = 8;
                mem.WriteU8(c.A1 + 25, (byte)0);
                mem.WriteU8(c.A1 + 13, (byte)0);
                mem.WriteU8(c.A1 + 36, (byte)0);
                mem.WriteU8(c.A1 + 12, (byte)0);
                mem.WriteU16(c.A1 + 50, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 36);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.A1 + 38, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 46);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                goto L_Return;
            }
            // Substep 1 falls like the handlers above but stays on this substep. On a floor hit
            // with positive +12 it stops motion, corrects y and advances the substep without
            // calling FallEntity.
            c.RA = 0x8019F1C8;
            Dispatcher.Call(c, m, 0x8019D564);
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3844);
            c.A1 = c.A1 + 7;
            c.RA = 0x8019F1EC;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU32(c.S0 + 12);
                if ((int)(c.V0) > 0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 6);
                    c.V1 = mem.ReadU16(c.S0 + 46);
                    mem.WriteU32(c.S0 + 8, 0);
                    mem.WriteU32(c.S0 + 12, 0);
                    c.A0 = mem.ReadU16(c.SP + 40);
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 46, (ushort)c.V1);
                    goto L_GlowLanded;
                }
            }
            c.RA = 0x8019F240;
            RBO8_FallEntity(c, m);
        L_GlowLanded:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 8196;
            c.A1 = 2;
            c.RA = 0x8019F250;
            RBO8_CheckFieldCollision(c, m);
            // While the signed halfword +138 is nonzero it is only decremented. Once it reaches 0,
            // four x/y pairs in the record are set to x±1 and y±1, and +50 is set to 55.
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 138);
            mem.WriteU16(c.S0 + 86, (ushort)0);
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                mem.WriteU16(c.S0 + 138, (ushort)c.V0);
                goto L_Return;
            }
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.A0 = 0x80080000;
            c.A0 = c.A0 + 28652;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = mem.ReadU16(c.S0 + 2);
            c.A1 = c.V0 + c.A0;
            c.V1 = c.V1 - 1;
            mem.WriteU16(c.A1 + 32, (ushort)c.V1);
            mem.WriteU16(c.A1 + 8, (ushort)c.V1);
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.A1 + 44, (ushort)c.V0);
            mem.WriteU16(c.A1 + 20, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.A1 + 22, (ushort)c.V0);
            mem.WriteU16(c.A1 + 10, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V1 = 55;
            mem.WriteU16(c.A1 + 50, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.A1 + 46, (ushort)c.V0);
            mem.WriteU16(c.A1 + 34, (ushort)c.V0);
            goto L_Return;
        // Substep 2 increments +138 as a size counter. Up to 16 the half-size is the counter
        // itself; above 16 it is 32 minus the counter, and the 128 colour bytes drop by 8 per
        // frame.
        L_GlowGrow:
            c.A0 = c.S1;
            c.RA = 0x8019F2EC;
            RBO8_PrizeDropFall2(c, m);
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.A0 = mem.ReadU16(c.S0 + 138);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.A1 = c.V0 + c.V1;
            c.A0 = c.A0 + 1;
            c.V1 = c.A0;
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The shrink starts at counter 17. Sixteen drops of 8 take the bytes starting at 128
            // down to 0 at counter 32, when the half-size is 0 as well.
            c.V0 = (uint)((int)(c.V0) < 17 ? 1 : 0);
            if (c.V0 == 0)
            {
                mem.WriteU16(c.S0 + 138, (ushort)c.V1);
            }
            else
            {
                mem.WriteU16(c.S0 + 138, (ushort)c.V1);
                c.A2 = c.V1;
                mem.WriteU16(c.S0 + 86, (ushort)0);
                goto L_GlowQuad;
            }
            c.V1 = 32;
            c.A2 = c.V1 - c.A0;
            c.V0 = mem.ReadU8(c.A1 + 40);
            c.V1 = mem.ReadU8(c.A1 + 41);
            c.A0 = mem.ReadU8(c.A1 + 42);
            c.V0 = c.V0 - 8;
            c.V1 = c.V1 - 8;
            c.A0 = c.A0 - 8;
            mem.WriteU8(c.A1 + 40, (byte)c.V0);
            mem.WriteU8(c.A1 + 28, (byte)c.V0);
            mem.WriteU8(c.A1 + 16, (byte)c.V0);
            mem.WriteU8(c.A1 + 4, (byte)c.V0);
            mem.WriteU8(c.A1 + 41, (byte)c.V1);
            mem.WriteU8(c.A1 + 29, (byte)c.V1);
            mem.WriteU8(c.A1 + 17, (byte)c.V1);
            mem.WriteU8(c.A1 + 5, (byte)c.V1);
            mem.WriteU8(c.A1 + 42, (byte)c.A0);
            mem.WriteU8(c.A1 + 30, (byte)c.A0);
            mem.WriteU8(c.A1 + 18, (byte)c.A0);
            mem.WriteU8(c.A1 + 6, (byte)c.A0);
        // Writes x − half, x + half, y − half and y + half into the four x/y pairs at +8/+10,
        // +20/+22, +32/+34 and +44/+46. For example, counter 10 gives a square 20 units wide.
        L_GlowQuad:
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.V0 - c.A2;
            mem.WriteU16(c.A1 + 32, (ushort)c.V0);
            mem.WriteU16(c.A1 + 8, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.A2 + c.V0;
            mem.WriteU16(c.A1 + 44, (ushort)c.V0);
            mem.WriteU16(c.A1 + 20, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V0 = c.V0 - c.A2;
            mem.WriteU16(c.A1 + 22, (ushort)c.V0);
            mem.WriteU16(c.A1 + 10, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V0 = c.A2 + c.V0;
            mem.WriteU16(c.A1 + 46, (ushort)c.V0);
            mem.WriteU16(c.A1 + 34, (ushort)c.V0);
            // At counter 32 it calls the function pointer at 0x8003C7B4 with the record index from
            // +100. It then sets timer +128 to 208, the step to 3 and the substep to 0, and clears
            // 0x800000 in +52 using mask 0xFF7FFFFF.
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 138);
            c.V0 = 32;
            if (c.V1 == c.V0)
            {
                c.A0 = mem.ReadU32(c.S0 + 100);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x384C);
                c.RA = 0x8019F404;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0xFF7F0000;
                c.A0 = c.A0 | 0xFFFF;
                c.V1 = mem.ReadU32(c.S0 + 52);
                c.V0 = 208;
                mem.WriteU8(c.S0 + 128, (byte)c.V0);
                c.V0 = 3;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                mem.WriteU16(c.S0 + 46, (ushort)0);
                c.V1 = c.V1 & c.A0;
                mem.WriteU32(c.S0 + 52, c.V1);
            }
        }
    // Restores c.RA, c.S1 and c.S0 from the same offsets used on entry and releases the 88 bytes.
    L_Return:
        c.RA = mem.ReadU32(c.SP + 80);
        c.S1 = mem.ReadU32(c.SP + 76);
        c.S0 = mem.ReadU32(c.SP + 72);
        c.SP += 88;
        return;
    // When the word at 0x8003C9A0 is nonzero, the entity gets +40 = 0x8019EBD0, +48 = 0 and +38 =
    // 3. After func_8019DDF0(0), this method runs again on the same entity before returning.
    L_8019F664:
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3660);
        if (c.V0 == 0)
        {
            c.A0 = 0;
        }
        else
        {
            c.A0 = 0;
            c.V0 = 0x801A0000;
            c.V0 = c.V0 - 5168;
            mem.WriteU32(c.S0 + 40, c.V0);
            c.V0 = 3;
            mem.WriteU16(c.S0 + 48, (ushort)0);
            mem.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.RA = 0x8019F694;
            func_8019DDF0(c, m);
            c.A0 = c.S0;
            c.RA = 0x8019F69C;
            RBO8_EntityPrizeDrop(c, m);
            goto L_EquipReturn;
        }
        // Otherwise the entity is set up from 0x80180A08, +124 is cleared and the common L_Blink
        // code runs.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 2568;
        c.RA = 0x8019F6B4;
        RBO8_InitializeEntity(c, m);
        mem.WriteU16(c.S0 + 124, (ushort)0);
        goto L_Blink;
    // Uses the same probe as the earlier handlers; any of the low 3 bits destroys the entity
    // before a slot is searched.
    L_8019F6BC:
        c.A2 = c.SP + 16;
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3844);
        c.A3 = 0;
        c.RA = 0x8019F6DC;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 7;
        if (c.V0 != 0)
        {
            c.S1 = 0;
            goto L_EquipDestroy;
        }
        c.S1 = 0;
        // Scans the 32 halfwords at 0x801A757C for the first zero, calling Interrupts.Poll on each
        // pass. c.S4 ends as the slot index, or 32 when none is free.
        c.S5 = 0x801A0000;
        c.S5 = c.S5 + 30076;
        c.V0 = c.S1 << 16;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = mem.ReadU16(c.V0);
            if (c.V0 == 0)
            {
                c.V0 = c.S1 + 1;
                goto L_SlotFound;
            }
            c.V0 = c.S1 + 1;
            c.S1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)(c.V0) < 32 ? 1 : 0);
            if (c.V0 == 0)
            {
                break;
            }
            c.V0 = c.S1 << 16;
        }
        c.V0 = c.S1 << 16;
    L_SlotFound:
        c.V0 = c.S1 << 16;
        c.S4 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)(c.S4) < 32 ? 1 : 0);
        // With a free slot it sets the bit for +148 as in the earlier handler and allocates a
        // record with (4, 1). A full table or a −1 result destroys the entity instead.
        if (c.V0 != 0)
        {
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 148);
            if (c.V0 == 0)
            {
                c.A0 = c.V0;
            }
            else
            {
                c.A0 = c.V0;
                c.A0 = c.A0 - 1;
                c.A1 = c.A0 << 16;
                c.A1 = (uint)((int)c.A1 >> 19);
                c.A0 = c.A0 & 7;
                c.V0 = 1;
                c.At = 0x80040000;
                c.At = c.At + c.A1;
                c.V1 = mem.ReadU8(c.At - 0x4064);
                c.V0 = c.V0 << ((int)(c.A0 & 31));
                c.V1 = c.V1 | c.V0;
                c.At = 0x80040000;
                c.At = c.At + c.A1;
                mem.WriteU8(c.At - 0x4064, (byte)c.V1);
            }
            c.A0 = 4;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3848);
            c.A1 = 1;
            c.RA = 0x8019F79C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.S3 != c.V0)
            {
                c.V1 = 0x800000;
                goto L_PrimAllocated;
            }
            c.V1 = 0x800000;
        }
        c.A0 = c.S0;
        c.RA = 0x8019F7B8;
        DestroyEntity_rbo8(c, m);
        goto L_EquipReturn;
    // Keeps the record index in +100, sets 0x800000 in +52, marks the slot with 480 and keeps the
    // slot index in +140, where L_ClearSlot later finds it.
    L_PrimAllocated:
        c.V0 = mem.ReadU32(c.S0 + 52);
        mem.WriteU32(c.S0 + 100, c.S3);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S0 + 52, c.V0);
        c.V0 = c.S4 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 480;
        mem.WriteU16(c.V0, (ushort)c.V1);
        // Ids in c.S2 below 169 read two halfwords at +44/+46 of a 52-byte entry in the table at
        // the word 0x8003C830. Higher ids subtract 169 and read +24/+26 of a 32-byte entry in the
        // table at 0x8003C834.
        c.V1 = c.S2 & 0xFFFF;
        c.V0 = (uint)((c.V1) < (169) ? 1 : 0);
        if (c.V0 == 0)
        {
            mem.WriteU16(c.S0 + 140, (ushort)c.S1);
        }
        else
        {
            mem.WriteU16(c.S0 + 140, (ushort)c.S1);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V1 = 0x80040000;
            c.V1 = mem.ReadU32(c.V1 - 0x37D0);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.A0 = mem.ReadU16(c.V0 + 44);
            c.A1 = mem.ReadU16(c.V0 + 46);
            goto L_LoadIcon;
        }
        c.S2 = c.S2 - 169;
        c.V0 = c.S2 & 0xFFFF;
        c.V1 = 0x80040000;
        c.V1 = mem.ReadU32(c.V1 - 0x37CC);
        c.V0 = c.V0 << 5;
        c.V0 = c.V0 + c.V1;
        c.A0 = mem.ReadU16(c.V0 + 24);
        c.A1 = mem.ReadU16(c.V0 + 26);
    // Calls the pointer at 0x8003C82C with those halfwords and c.A2 set to the slot.
    L_LoadIcon:
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x37D4);
        c.A2 = c.S4;
        c.RA = 0x8019F854;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.A3 = c.V0 + c.V1;
        // Derives byte pairs from the slot: columns (slot&7)·16 + 1 and + 15, rows (slot&24)·2 +
        // 129 and + 143. For example, slot 10 gives 33/47 and 145/159. It also writes slot + 464
        // at +14, 26 at +26, 128 at +38, 6 at +50, and 128 to +124.
        c.V1 = c.S1;
        c.A0 = c.V1 & 7;
        c.A0 = c.A0 << 4;
        c.A1 = c.A0 | 1;
        c.A0 = c.A0 | 15;
        c.V1 = c.V1 & 24;
        c.V1 = c.V1 << 1;
        c.A2 = c.V1 | 129;
        c.V1 = c.V1 | 143;
        c.V0 = 26;
        mem.WriteU16(c.A3 + 26, (ushort)c.V0);
        c.V0 = c.S1 + 464;
        mem.WriteU8(c.A3 + 49, (byte)c.V1);
        mem.WriteU8(c.A3 + 37, (byte)c.V1);
        c.V1 = 128;
        mem.WriteU16(c.A3 + 14, (ushort)c.V0);
        c.V0 = 6;
        mem.WriteU8(c.A3 + 36, (byte)c.A1);
        mem.WriteU8(c.A3 + 12, (byte)c.A1);
        mem.WriteU8(c.A3 + 48, (byte)c.A0);
        mem.WriteU8(c.A3 + 24, (byte)c.A0);
        mem.WriteU8(c.A3 + 25, (byte)c.A2);
        mem.WriteU8(c.A3 + 13, (byte)c.A2);
        mem.WriteU16(c.A3 + 38, (ushort)c.V1);
        mem.WriteU16(c.A3 + 50, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 44);
        mem.WriteU16(c.S0 + 124, (ushort)c.V1);
        goto L_NextStep;
    // Same ceiling and floor handling as the landing handler above, with no kind check. A landing
    // sets the timer to 240 and advances the step, and every path ends at L_Blink.
    L_8019F8E4:
        c.V0 = mem.ReadU32(c.S0 + 12);
        if ((int)(c.V0) >= 0)
        {
            c.A2 = c.SP + 16;
        }
        else
        {
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3844);
            c.A1 = c.A1 - 7;
            c.RA = 0x8019F914;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 != 0)
            {
                mem.WriteU32(c.S0 + 12, 0);
            }
        }
        c.RA = 0x8019F934;
        Dispatcher.Call(c, m, 0x8019D564);
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3844);
        c.A1 = c.A1 + 7;
        c.RA = 0x8019F958;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 5;
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU32(c.S0 + 12);
            if ((int)(c.V0) <= 0)
            {
                c.V0 = 240;
            }
            else
            {
                c.V0 = 240;
                mem.WriteU32(c.S0 + 8, 0);
                mem.WriteU32(c.S0 + 12, 0);
                c.A0 = mem.ReadU16(c.SP + 40);
                c.V1 = mem.ReadU16(c.S0 + 44);
                mem.WriteU8(c.S0 + 128, (byte)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 6);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + c.A0;
                mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                goto L_EquipLanded;
            }
        }
        c.RA = 0x8019F9B0;
        RBO8_FallEntity(c, m);
    L_EquipLanded:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 8196;
        c.A1 = 2;
        c.RA = 0x8019F9C0;
        RBO8_CheckFieldCollision(c, m);
        goto L_Blink;
    // PrizeDropFall2 always gets 1 here. With bit 15 of +48 set, the timer is left alone and the
    // slot named by +140 is set to 16.
    L_8019F9C8:
        c.A0 = 1;
        c.RA = 0x8019F9D0;
        RBO8_PrizeDropFall2(c, m);
        c.V0 = mem.ReadU16(c.S0 + 48);
        c.V0 = c.V0 & 0x8000;
        if (c.V0 != 0)
        {
            c.V1 = 16;
            goto L_ClearSlot;
        }
        c.V1 = 16;
        // Otherwise counts timer +128 down; at zero it reloads 80 and advances the step through
        // L_NextStep.
        c.V0 = mem.ReadU8(c.S0 + 128);
        c.V0 = c.V0 - 1;
        mem.WriteU8(c.S0 + 128, (byte)c.V0);
        c.V0 = c.V0 & 255;
        if (c.V0 != 0)
        {
            c.V1 = 80;
            goto L_Blink;
        }
        c.V1 = 80;
        c.V0 = mem.ReadU16(c.S0 + 44);
        mem.WriteU8(c.S0 + 128, (byte)c.V1);
    L_NextStep:
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
        goto L_Blink;
    L_ClearSlot:
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 140);
        c.V0 = c.V0 << 1;
        c.At = 0x801A0000;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At + 30076, (ushort)c.V1);
        goto L_Blink;
    // Decrements the timer the same way as the earlier countdown; zero destroys the entity.
    // Otherwise bit 1 of the new value writes 8 or 2 to +50 of the record. For example, timer 4 →
    // 3 writes 8 and 5 → 4 writes 2.
    L_8019FA34:
        c.A0 = 1;
        c.RA = 0x8019FA3C;
        RBO8_PrizeDropFall2(c, m);
        c.V0 = mem.ReadU8(c.S0 + 128);
        c.A0 = c.V0 + 255;
        c.V0 = c.A0;
        mem.WriteU8(c.S0 + 128, (byte)c.V0);
        c.V0 = c.V0 & 255;
        if (c.V0 == 0)
        {
            goto L_EquipDestroy;
        }
        c.V1 = mem.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.A3 = c.V0 + c.V1;
        c.V0 = c.A0 & 2;
        if (c.V0 == 0)
        {
            c.V0 = 8;
        }
        else
        {
            c.V0 = 8;
            mem.WriteU16(c.A3 + 50, (ushort)c.V0);
            goto L_Blink;
        }
        c.V0 = 2;
        mem.WriteU16(c.A3 + 50, (ushort)c.V0);
        goto L_Blink;
    // If the word at 0x80097410 is nonzero, the pointer at 0x8003C7B4 is called with the word at
    // 0x80097414, and the first word is cleared. Then the pointer at 0x8003C7DC is called with
    // 1660.
    L_8019FAA4:
        c.S1 = 0x80090000;
        c.S1 = c.S1 + 29712;
        c.V0 = mem.ReadU32(c.S1);
        if (c.V0 != 0)
        {
            c.A0 = 0x80090000;
            c.A0 = mem.ReadU32(c.A0 + 0x7414);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x384C);
            c.RA = 0x8019FAD8;
            Dispatcher.Call(c, m, c.V0);
            mem.WriteU32(c.S1, 0);
        }
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3824);
        c.A0 = 1660;
        c.RA = 0x8019FAF0;
        Dispatcher.Call(c, m, c.V0);
        // Looks up the item's entry by the same id split as the slot handler; the second c.A1
        // argument is 0 below 169 and 2 above. The first word of the entry is kept in c.S1.
        c.A0 = c.S2 & 0xFFFF;
        c.V0 = (uint)((c.A0) < (169) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            c.V0 = c.A0 << 1;
            c.A1 = 0;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V1 = 0x80040000;
            c.V1 = mem.ReadU32(c.V1 - 0x37D0);
            c.V0 = c.V0 << 2;
            goto L_ShowName;
        }
        c.S2 = c.S2 - 169;
        c.A0 = c.S2 & 0xFFFF;
        c.A1 = 2;
        c.V1 = 0x80040000;
        c.V1 = mem.ReadU32(c.V1 - 0x37CC);
        c.V0 = c.A0 << 5;
    L_ShowName:
        c.V0 = c.V0 + c.V1;
        c.V1 = 0x80040000;
        c.V1 = mem.ReadU32(c.V1 - 0x37B4);
        c.S1 = mem.ReadU32(c.V0);
        c.RA = 0x8019FB50;
        Dispatcher.Call(c, m, c.V1);
        // After calling the pointer at 0x8003C84C, it passes the saved word to BottomCornerText
        // with 1, then destroys the entity and still runs L_Blink.
        c.A0 = c.S1;
        c.A1 = 1;
        c.RA = 0x8019FB5C;
        RBO8_BottomCornerText(c, m);
    L_EquipDestroy:
        c.A0 = c.S0;
        c.RA = 0x8019FB64;
        DestroyEntity_rbo8(c, m);
    // From step 2 on, it decrements +124 until it reaches 0 and passes the entity and the current
    // +124 value to 0x8019F540.
    L_Blink:
        c.V0 = mem.ReadU16(c.S0 + 44);
        c.V0 = (uint)((c.V0) < (2) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = mem.ReadU16(c.S0 + 124);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S0 + 124);
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S0 + 124, (ushort)c.V0);
            }
            c.A1 = mem.ReadU16(c.S0 + 124);
            c.A0 = c.S0;
            c.RA = 0x8019FBA4;
            Dispatcher.Call(c, m, 0x8019F540);
        }
    // Restores c.RA and c.S0–c.S5 from their offsets and adds 96 to c.SP.
    L_EquipReturn:
        c.RA = mem.ReadU32(c.SP + 88);
        c.S5 = mem.ReadU32(c.SP + 84);
        c.S4 = mem.ReadU32(c.SP + 80);
        c.S3 = mem.ReadU32(c.SP + 76);
        c.S2 = mem.ReadU32(c.SP + 72);
        c.S1 = mem.ReadU32(c.SP + 68);
        c.S0 = mem.ReadU32(c.SP + 64);
        c.SP += 96;
    }
}
