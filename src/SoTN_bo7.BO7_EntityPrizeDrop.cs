/*
 * Runs one per-frame update of a dropped-prize entity whose base address arrives in A0 and stays
 * in S0 for the whole method, with entity fields read as offsets from it. The halfword at +0x2C is
 * a step number: values below 8 index a word table at 0x80192EE0, and a switch matches each word
 * against known code addresses to pick a label. Handlers move the entity on by rewriting +0x2C or
 * its sub-step at +0x2E. They share one emulated stack frame, a scratch buffer at SP+0x10 that
 * dispatched probe calls fill, a timer byte at +0x80 and a record index at +0x64 into an array at
 * 0x80086FEC. Labels up to L_0012 leave through L_0014; labels from L_0015 on also use a slot
 * table at 0x801A3420 and leave through L_0029 or L_0030.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_bo7
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_EntityPrizeDrop(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if m is some other IMemory implementation; the
        // uncast m is still what gets passed to callees.
        var mem = (PSMemory)m;
        // Reserves 0x58 bytes of emulated stack. S0, S1 and RA are saved at +0x48, +0x4C and +0x50
        // and reloaded at L_0014, so code that leaves there hands the caller back its own S0, S1
        // and RA.
        c.SP -= 0x58u;
        mem.WriteU32(c.SP + 0x48u, c.S0);
        // From here on S0 is the entity base; A0 is reused as an argument register by later calls.
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x50u, c.RA);
        mem.WriteU32(c.SP + 0x4Cu, c.S1);
        // The low 15 bits of +0x30 are the id that handlers use through S1; bit 15 is tested
        // separately by several handlers.
        c.V0 = mem.ReadU16((c.S0 + 0x30u));
        c.V1 = mem.ReadU16((c.S0 + 0x2Cu));
        // Step 0 skips animation. For any other step the id picks a word from a table at
        // 0x801810B0, id*4 bytes in: for +0x30 = 0x8003 the mask gives S1 = 3, and the word at
        // 0x801810BC is passed in A0 with the entity in A1.
        if (c.V1 == 0)
        {
            // Both branches set S1 the same way, so the masked id is ready for every handler.
            c.S1 = c.V0 & 0x7FFF;
        }
        else
        {
            c.S1 = c.V0 & 0x7FFF;
            c.V0 = c.S1 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU32((c.At + 0x10B0u));
            c.A1 = c.S0;
            c.RA = 0x8019B4C0u;
            BO7_AnimateEntity(c, m);
        }
        // The unsigned compare on step-2 accepts only steps 2, 3 and 4: step 3 gives 1, which is
        // below 3, while step 1 wraps to 0xFFFFFFFF and fails.
        c.V0 = mem.ReadU16((c.S0 + 0x2Cu));
        c.V0 = c.V0 - 2;
        c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
        if (c.V0 != 0)
        {
            // When byte +0x48 is nonzero during those steps, the step is forced to 5 before the
            // dispatch below, so the step-5 handler runs in this same call.
            c.V0 = mem.ReadU8((c.S0 + 0x48u));
            if (c.V0 == 0)
            {
                c.V0 = 5;
            }
            else
            {
                c.V0 = 5;
                mem.WriteU16((c.S0 + 0x2Cu), (ushort)(c.V0));
            }
        }
        // If byte +0x6D is below 0x18, halfword +0x16 is only cleared. At 0x18 or above it is
        // cleared too, and then 0x815F is written there only when bit 1 of the word at 0x8003C8C4
        // is clear and the full halfword at +0x30 is not 1.
        c.V0 = mem.ReadU8((c.S0 + 0x6Du));
        c.V0 = (uint)(c.V0 < 0x18u ? 1 : 0);
        if (c.V0 != 0)
        {
            mem.WriteU16((c.S0 + 0x16u), (ushort)(0));
        }
        else
        {
            mem.WriteU16((c.S0 + 0x16u), (ushort)(0));
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((c.V0 - 0x373Cu));
            c.V0 = c.V0 & 0x2;
            if (c.V0 != 0)
            {
                c.V0 = 0x1;
            }
            else
            {
                c.V0 = 0x1;
                // This compares the raw halfword with its flag bit included, so 0x8001 does not
                // count as 1.
                c.V1 = mem.ReadU16((c.S0 + 0x30u));
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x815F;
                }
                else
                {
                    c.V0 = 0x815F;
                    mem.WriteU16((c.S0 + 0x16u), (ushort)(c.V0));
                }
            }
        }
        // Steps 8 and above skip the table and leave at L_0014 with no handler run.
        c.V1 = mem.ReadU16((c.S0 + 0x2Cu));
        c.V0 = (uint)(c.V1 < 0x8u ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // The table word's address is 0x80192EE0 + step*4; for example, step 2 reads
            // 0x80192EE8.
            c.At = 0x80190000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32((c.At + 0x2EE0u));
            switch (c.V0)
            {
                case 0x8019B558u: goto L_0000;
                case 0x8019B5ECu: goto L_0001;
                case 0x8019B694u: goto L_0002;
                case 0x8019B7C8u: goto L_0004;
                case 0x8019B828u: goto L_0005;
                case 0x8019B860u: goto L_0006;
                case 0x8019B908u: goto L_0008;
                case 0x8019BF14u: goto L_0015;
                case 0x8019BF6Cu: goto L_0016;
                case 0x8019C194u: goto L_0020;
                case 0x8019C278u: goto L_0022;
                case 0x8019C2E4u: goto L_0025;
                case 0x8019C354u: goto L_0026;
            }
            // A table word that matches none of the listed addresses is called through
            // Dispatcher.Call, and the method returns directly after it.
            Dispatcher.Call(c, m, c.V0);
            return;
        // Set-up step: initialises the entity from the data at 0x801803F4, clears byte +0x18, and
        // stores the halfword at 0x80097408 minus 0x14 in +0x24. That value wraps to 16 bits if
        // the source is below 0x14.
        L_0000:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x3F4u;
            c.RA = 0x8019B568u;
            BO7_InitializeEntity(c, m);
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU16((c.V0 + 0x7408u));
            mem.WriteU8((c.S0 + 0x18u), (byte)(0));
            c.V0 = c.V0 - 0x14;
            mem.WriteU16((c.S0 + 0x24u), (ushort)(c.V0));
            // Ids 0x18 and up are reset to 0, both in +0x30 and in S1.
            c.V0 = (uint)(c.S1 < 0x18u ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = c.S1 - 0xE;
            }
            else
            {
                c.V0 = c.S1 - 0xE;
                mem.WriteU16((c.S0 + 0x30u), (ushort)(0));
                c.S1 = 0;
                c.V0 = c.S1 - 0xE;
            }
            // The unsigned compare on id-0xE passes only ids 0xE through 0x16: id 0x10 gives 2,
            // while id 3 wraps to a huge value and fails.
            c.V0 = (uint)(c.V0 < 0x9u ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = c.S1 & 0xFFFF;
            }
            else
            {
                c.A0 = c.S1 & 0xFFFF;
                c.V0 = 0x80090000u;
                // For those ids, the word at 0x80097BFC times 2 indexes a halfword table at
                // 0x8018104C. If that entry equals the id, the id in +0x30 becomes 1.
                c.V0 = mem.ReadU32((c.V0 + 0x7BFCu));
                c.V0 = c.V0 << 1;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16((c.At + 0x104Cu));
                // Only A0 carries the id onward from here. S1 is set to 1 on both sides, but it is
                // reloaded from the stack at L_0014 before anything else reads it.
                if (c.S1 != c.V0)
                {
                    c.S1 = 0x1;
                }
                else
                {
                    c.S1 = 0x1;
                    mem.WriteU16((c.S0 + 0x30u), (ushort)(c.S1));
                    c.A0 = c.S1 & 0xFFFF;
                }
            }
            // Ids 0 and 2, after any reset above, set byte +0x46 to 4; other ids leave it
            // unchanged.
            if (c.A0 == 0)
            {
                c.V0 = 0x2;
            }
            else
            {
                c.V0 = 0x2;
                if (c.A0 != c.V0)
                {
                    goto L_0014;
                }
            }
            c.V0 = 0x4;
            mem.WriteU8((c.S0 + 0x46u), (byte)(c.V0));
            goto L_0014;
        // Calls the function whose address is stored at 0x8003C7BC. It gets the signed halfwords
        // at +0x2 and +0x6 in A0 and A1, the scratch buffer at SP+0x10 in A2 and 0 in A3; the low
        // three bits of the first buffer word are then tested.
        L_0001:
            c.A2 = c.SP + 0x10u;
            c.A0 = (uint)((short)mem.ReadU16((c.S0 + 0x2u)));
            c.A1 = (uint)((short)mem.ReadU16((c.S0 + 0x6u)));
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((c.V0 - 0x3844u));
            c.A3 = 0;
            c.RA = 0x8019B60Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32((c.SP + 0x10u));
            c.V0 = c.V0 & 0x7;
            // If any of those bits is set, the entity is destroyed, and execution still continues
            // to the id-0 check below afterwards.
            if (c.V0 != 0)
            {
                c.A0 = c.S0;
                c.RA = 0x8019B628u;
                DestroyEntity_bo7(c, m);
            }
            else
            {
                // Otherwise the step advances. A nonzero signed halfword n at +0x94 sets bit
                // (n-1)&7 of byte (n-1)>>3 in the array at 0x8003BF9C: n = 10 gives n-1 = 9, so
                // bit 1 of byte 1, at 0x8003BF9D, is ORed in.
                c.V0 = mem.ReadU16((c.S0 + 0x2Cu));
                c.V1 = (uint)((short)mem.ReadU16((c.S0 + 0x94u)));
                c.V0 = c.V0 + 0x1;
                c.A2 = c.V1;
                if (c.V1 == 0)
                {
                    mem.WriteU16((c.S0 + 0x2Cu), (ushort)(c.V0));
                }
                else
                {
                    mem.WriteU16((c.S0 + 0x2Cu), (ushort)(c.V0));
                    c.A0 = c.A2 - 0x1;
                    // Shifting left by 16 and then arithmetically right by 19 takes bits 3 to 15
                    // of n-1 as a signed byte offset, so a negative n yields a negative offset
                    // from 0x8003BF9C.
                    c.A1 = c.A0 << 16;
                    c.A1 = (uint)((int)c.A1 >> 19);
                    c.A0 = c.A0 & 0x7;
                    c.V0 = 0x1;
                    c.At = 0x80040000u;
                    c.At = c.At + c.A1;
                    c.V1 = mem.ReadU8((c.At - 0x4064u));
                    c.V0 = c.V0 << ((int)c.A0 & 0x1F);
                    c.V1 = c.V1 | c.V0;
                    c.At = 0x80040000u;
                    c.At = c.At + c.A1;
                    mem.WriteU8((c.At - 0x4064u), (byte)(c.V1));
                }
            }
            // Only id 0 gets word +0x84 = 0xFFFF0000 and halfword +0x88 = 0x800. This runs after
            // either branch above, including after DestroyEntity_bo7.
            if (c.S1 != 0)
            {
                c.V0 = 0xFFFF0000u;
                goto L_0014;
            }
            c.V0 = 0xFFFF0000u;
            mem.WriteU32((c.S0 + 0x84u), (uint)(c.V0));
            c.V0 = 0x800;
            mem.WriteU16((c.S0 + 0x88u), (ushort)(c.V0));
            goto L_0014;
        // Falling step. While the signed word at +0xC is negative, the same probe runs at +0x6
        // minus 7, and a hit in bit 0 or bit 2 of the result zeroes +0xC.
        L_0002:
            c.V0 = mem.ReadU32((c.S0 + 0xCu));
            if ((int)(c.V0) >= 0)
            {
                c.A2 = c.SP + 0x10u;
            }
            else
            {
                c.A2 = c.SP + 0x10u;
                c.A3 = 0;
                c.A0 = (uint)((short)mem.ReadU16((c.S0 + 0x2u)));
                c.A1 = (uint)((short)mem.ReadU16((c.S0 + 0x6u)));
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32((c.V0 - 0x3844u));
                c.A1 = c.A1 - 0x7;
                c.RA = 0x8019B6C4u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32((c.SP + 0x10u));
                c.V0 = c.V0 & 0x5;
                if (c.V0 != 0)
                {
                    mem.WriteU32((c.S0 + 0xCu), (uint)(0));
                }
            }
            // After func_80199E14, the probe runs again at +0x6 plus 7; its buffer result drives
            // both branches below.
            c.RA = 0x8019B6E4u;
            func_80199E14(c, m);
            c.A2 = c.SP + 0x10u;
            c.A3 = 0;
            c.A0 = (uint)((short)mem.ReadU16((c.S0 + 0x2u)));
            c.A1 = (uint)((short)mem.ReadU16((c.S0 + 0x6u)));
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((c.V0 - 0x3844u));
            c.A1 = c.A1 + 0x7;
            c.RA = 0x8019B708u;
            Dispatcher.Call(c, m, c.V0);
            // A nonzero id lands only when the probe hits (mask 0x5) while +0xC is positive.
            // Landing zeroes +0x8 and +0xC, sets the timer byte +0x80 to 0xF0, adds the halfword
            // at SP+0x28 in the scratch area to +0x6 and advances the step. Any other case calls
            // BO7_FallEntity instead.
            if (c.S1 != 0)
            {
                c.V0 = mem.ReadU32((c.SP + 0x10u));
                c.V0 = c.V0 & 0x5;
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU32((c.S0 + 0xCu));
                    if ((int)(c.V0) <= 0)
                    {
                        c.V0 = 0xF0;
                    }
                    else
                    {
                        c.V0 = 0xF0;
                        mem.WriteU32((c.S0 + 0x8u), (uint)(0));
                        mem.WriteU32((c.S0 + 0xCu), (uint)(0));
                        c.A0 = mem.ReadU16((c.SP + 0x28u));
                        c.V1 = mem.ReadU16((c.S0 + 0x2Cu));
                        mem.WriteU8((c.S0 + 0x80u), (byte)(c.V0));
                        c.V0 = mem.ReadU16((c.S0 + 0x6u));
                        c.V1 = c.V1 + 0x1;
                        c.V0 = c.V0 + c.A0;
                        mem.WriteU16((c.S0 + 0x6u), (ushort)(c.V0));
                        mem.WriteU16((c.S0 + 0x2Cu), (ushort)(c.V1));
                        goto L_0003;
                    }
                }
                c.RA = 0x8019B768u;
                BO7_FallEntity(c, m);
            // Both nonzero-id paths end with BO7_CheckFieldCollision, given 0x80181110 and 2.
            L_0003:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x1110u;
                c.A1 = 0x2u;
                c.RA = 0x8019B778u;
                BO7_CheckFieldCollision(c, m);
                goto L_0014;
            }
            // Id 0 lands on any probe hit, whatever +0xC holds, with timer 0x60 and no zeroing of
            // +0x8 or +0xC. Otherwise it calls BO7_PrizeDropFall; it never runs the collision
            // check.
            c.V0 = mem.ReadU32((c.SP + 0x10u));
            c.V0 = c.V0 & 0x5;
            if (c.V0 == 0)
            {
                c.V0 = 0x60;
            }
            else
            {
                c.V0 = 0x60;
                c.A0 = mem.ReadU16((c.SP + 0x28u));
                c.V1 = mem.ReadU16((c.S0 + 0x2Cu));
                mem.WriteU8((c.S0 + 0x80u), (byte)(c.V0));
                c.V0 = mem.ReadU16((c.S0 + 0x6u));
                c.V1 = c.V1 + 0x1;
                c.V0 = c.V0 + c.A0;
                mem.WriteU16((c.S0 + 0x6u), (ushort)(c.V0));
                mem.WriteU16((c.S0 + 0x2Cu), (ushort)(c.V1));
                goto L_0014;
            }
            c.RA = 0x8019B7C0u;
            BO7_PrizeDropFall(c, m);
            goto L_0014;
        // Resting step: BO7_PrizeDropFall2 gets the id. While bit 15 of +0x30 is set, the timer is
        // left alone, so the entity stays in this step.
        L_0004:
            c.S1 = c.S1 & 0xFFFF;
            c.A0 = c.S1;
            c.RA = 0x8019B7D4u;
            BO7_PrizeDropFall2(c, m);
            c.V0 = mem.ReadU16((c.S0 + 0x30u));
            c.V0 = c.V0 & 0x8000;
            if (c.V0 != 0)
            {
                goto L_0014;
            }
            // The timer byte counts down once per call; a timer of 0 wraps to 0xFF, giving 255
            // more calls. When it reaches 0, it is reloaded with 0x50 for a nonzero id or 0x40 for
            // id 0, and the step advances.
            c.V0 = mem.ReadU8((c.S0 + 0x80u));
            c.V0 = c.V0 - 0x1;
            mem.WriteU8((c.S0 + 0x80u), (byte)(c.V0));
            c.V0 = c.V0 & 0xFF;
            if (c.V0 != 0)
            {
                goto L_0014;
            }
            if (c.S1 != 0)
            {
                c.V0 = 0x50;
            }
            else
            {
                c.V0 = 0x50;
                c.V0 = 0x40;
            }
            mem.WriteU8((c.S0 + 0x80u), (byte)(c.V0));
            c.V0 = mem.ReadU16((c.S0 + 0x2Cu));
            c.V0 = c.V0 + 0x1;
            mem.WriteU16((c.S0 + 0x2Cu), (ushort)(c.V0));
            goto L_0014;
        // Expiry step: adding 0xFF to the timer byte decrements it, while V1 keeps the full 9-bit
        // sum. When the byte reaches 0, the entity is destroyed through L_0007.
        L_0005:
            c.A0 = c.S1;
            c.RA = 0x8019B830u;
            BO7_PrizeDropFall2(c, m);
            c.V0 = mem.ReadU8((c.S0 + 0x80u));
            c.V1 = c.V0 + 0xFF;
            c.V0 = c.V1;
            mem.WriteU8((c.S0 + 0x80u), (byte)(c.V0));
            c.V0 = c.V0 & 0xFF;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 & 0x2;
                goto L_0007;
            }
            // Otherwise +0x56 is cleared when bit 1 of that sum is set. Timer 4 gives 0x103, bit 1
            // set, so it is cleared; timer 5 gives 0x104, so it is left alone. Overall, +0x56 is
            // cleared on two of every four calls.
            c.V0 = c.V1 & 0x2;
            if (c.V0 == 0)
            {
                goto L_0014;
            }
            mem.WriteU16((c.S0 + 0x56u), (ushort)(0));
            goto L_0014;
        // Collection step, chosen by id: below 2 calls BO7_CollectHeart, 2 to 0xB BO7_CollectGold,
        // 0xC BO7_CollectHeartVessel, 0xD func_8019B458, 0xE to 0x16 BO7_CollectSubweapon, and
        // 0x17 BO7_CollectLifeVessel. Any larger id falls through to L_0007 and is destroyed; the
        // collect paths leave without destroying here.
        L_0006:
            c.A0 = c.S1 & 0xFFFF;
            c.V0 = (uint)(c.A0 < 0x2u ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = (uint)(c.A0 < 0xCu ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(c.A0 < 0xCu ? 1 : 0);
                c.RA = 0x8019B878u;
                BO7_CollectHeart(c, m);
                goto L_0014;
            }
            if (c.V0 == 0)
            {
                c.V0 = 0xC;
            }
            else
            {
                c.V0 = 0xC;
                c.RA = 0x8019B890u;
                BO7_CollectGold(c, m);
                goto L_0014;
            }
            if (c.A0 != c.V0)
            {
                c.V0 = (uint)(c.A0 < 0xEu ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(c.A0 < 0xEu ? 1 : 0);
                c.RA = 0x8019B8A8u;
                BO7_CollectHeartVessel(c, m);
                goto L_0014;
            }
            if (c.V0 == 0)
            {
                c.V0 = (uint)(c.A0 < 0x17u ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(c.A0 < 0x17u ? 1 : 0);
                c.RA = 0x8019B8C0u;
                func_8019B458(c, m);
                goto L_0014;
            }
            if (c.V0 == 0)
            {
                c.V0 = 0x17;
            }
            else
            {
                c.V0 = 0x17;
                c.RA = 0x8019B8D8u;
                BO7_CollectSubweapon(c, m);
                goto L_0014;
            }
            if (c.A0 == c.V0)
            {
                c.RA = 0x8019B8F0u;
                BO7_CollectLifeVessel(c, m);
                goto L_0014;
            }
        // Shared destroy exit, also reached from the expiry step when its timer runs out.
        L_0007:
            c.A0 = c.S0;
            c.RA = 0x8019B900u;
            DestroyEntity_bo7(c, m);
            goto L_0014;
        // The sub-step at +0x2E drives this step. Sub-step 0 sets up a record, 1 falls and lands,
        // 2 widens and then narrows the record's extent, and any other value does nothing.
        L_0008:
            c.V1 = mem.ReadU16((c.S0 + 0x2Eu));
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.V0 = c.S1 - 0xE;
                        goto L_0009;
                    }
                    c.V0 = c.S1 - 0xE;
                    goto L_0014;
                }
                c.V0 = 0x2;
                if (c.V1 != c.V0)
                {
                    goto L_0014;
                }
                goto L_0012;
            // Sub-step 0 clears +0x56 and applies the same 0xE-to-0x16 id check and table match at
            // 0x8018104C as the set-up step, turning a matching id into 1.
            L_0009:
                c.V0 = (uint)(c.V0 < 0x9u ? 1 : 0);
                if (c.V0 == 0)
                {
                    mem.WriteU16((c.S0 + 0x56u), (ushort)(0));
                }
                else
                {
                    mem.WriteU16((c.S0 + 0x56u), (ushort)(0));
                    c.V0 = 0x80090000u;
                    c.V0 = mem.ReadU32((c.V0 + 0x7BFCu));
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000u;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU16((c.At + 0x104Cu));
                    if (c.S1 != c.V0)
                    {
                        c.A0 = 0x4;
                        goto L_0010;
                    }
                    c.A0 = 0x4;
                    c.S1 = 0x1;
                    mem.WriteU16((c.S0 + 0x30u), (ushort)(c.S1));
                }
                c.A0 = 0x4;
            // Requests an index from the function stored at 0x8003C7B8, with A0 = 4 and A1 = 1. If
            // the low 16 bits of the result are 0xFFFF, the sub-step stays at 0, so the request is
            // tried again on the next call.
            L_0010:
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32((c.V0 - 0x3848u));
                c.A1 = 0x1;
                c.RA = 0x8019B998u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                    goto L_0014;
                }
                // The shifts and adds compute i*0x34, as ((i*3)*4+i)*4 = 52i. For example, index 2
                // puts the record at 0x80086FEC + 0x68 = 0x80087054 in A1.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6FECu;
                c.A1 = c.V0 + c.V1;
                c.V0 = mem.ReadU32((c.S0 + 0x34u));
                c.V1 = 0x800000;
                // The index is kept in +0x64 so later sub-steps and steps can find the record
                // again. Bit 0x800000 of +0x34 is set here and cleared again when sub-step 2
                // finishes.
                mem.WriteU32((c.S0 + 0x64u), (uint)(c.A0));
                c.V0 = c.V0 | c.V1;
                mem.WriteU32((c.S0 + 0x34u), (uint)(c.V0));
                c.V0 = 0x1A;
                mem.WriteU16((c.A1 + 0x1Au), (ushort)(c.V0));
                c.V0 = 0x170;
                mem.WriteU16((c.A1 + 0xEu), (ushort)(c.V0));
                c.V0 = 0x20;
                mem.WriteU8((c.A1 + 0x31u), (byte)(c.V0));
                mem.WriteU8((c.A1 + 0x25u), (byte)(c.V0));
                mem.WriteU8((c.A1 + 0x30u), (byte)(c.V0));
                mem.WriteU8((c.A1 + 0x18u), (byte)(c.V0));
                // Four groups of three bytes, at +0x4, +0x10, +0x1C and +0x28, start at 0x80.
                // Sub-step 2 later lowers +0x28 to +0x2A by 8 and copies them into the other
                // groups.
                c.V0 = 0x80;
                mem.WriteU8((c.A1 + 0x2Au), (byte)(c.V0));
                mem.WriteU8((c.A1 + 0x1Eu), (byte)(c.V0));
                mem.WriteU8((c.A1 + 0x12u), (byte)(c.V0));
                mem.WriteU8((c.A1 + 0x6u), (byte)(c.V0));
                mem.WriteU8((c.A1 + 0x29u), (byte)(c.V0));
                mem.WriteU8((c.A1 + 0x1Du), (byte)(c.V0));
                mem.WriteU8((c.A1 + 0x11u), (byte)(c.V0));
                mem.WriteU8((c.A1 + 0x5u), (byte)(c.V0));
                mem.WriteU8((c.A1 + 0x28u), (byte)(c.V0));
                mem.WriteU8((c.A1 + 0x1Cu), (byte)(c.V0));
                mem.WriteU8((c.A1 + 0x10u), (byte)(c.V0));
                mem.WriteU8((c.A1 + 0x4u), (byte)(c.V0));
                c.V0 = 0x8;
                mem.WriteU8((c.A1 + 0x19u), (byte)(0));
                mem.WriteU8((c.A1 + 0xDu), (byte)(0));
                mem.WriteU8((c.A1 + 0x24u), (byte)(0));
                mem.WriteU8((c.A1 + 0xCu), (byte)(0));
                mem.WriteU16((c.A1 + 0x32u), (ushort)(c.V0));
                c.V0 = mem.ReadU16((c.S0 + 0x24u));
                c.V0 = c.V0 + 0x1;
                // Record +0x26 takes entity +0x24 plus 1, and the sub-step moves to 1.
                mem.WriteU16((c.A1 + 0x26u), (ushort)(c.V0));
                c.V0 = mem.ReadU16((c.S0 + 0x2Eu));
                c.V0 = c.V0 + 0x1;
                mem.WriteU16((c.S0 + 0x2Eu), (ushort)(c.V0));
                goto L_0014;
            }
            // Sub-step 1 repeats the falling step's lower probe without the upward one. On landing
            // (mask 0x5 and +0xC positive) it zeroes +0x8 and +0xC, adds SP+0x28 to +0x6 and
            // advances +0x2E instead of the step, skipping BO7_FallEntity.
            c.RA = 0x8019BA78u;
            func_80199E14(c, m);
            c.A2 = c.SP + 0x10u;
            c.A3 = 0;
            c.A0 = (uint)((short)mem.ReadU16((c.S0 + 0x2u)));
            c.A1 = (uint)((short)mem.ReadU16((c.S0 + 0x6u)));
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((c.V0 - 0x3844u));
            c.A1 = c.A1 + 0x7;
            c.RA = 0x8019BA9Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32((c.SP + 0x10u));
            c.V0 = c.V0 & 0x5;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU32((c.S0 + 0xCu));
                if ((int)(c.V0) > 0)
                {
                    c.V0 = mem.ReadU16((c.S0 + 0x6u));
                    c.V1 = mem.ReadU16((c.S0 + 0x2Eu));
                    mem.WriteU32((c.S0 + 0x8u), (uint)(0));
                    mem.WriteU32((c.S0 + 0xCu), (uint)(0));
                    c.A0 = mem.ReadU16((c.SP + 0x28u));
                    c.V1 = c.V1 + 0x1;
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU16((c.S0 + 0x6u), (ushort)(c.V0));
                    mem.WriteU16((c.S0 + 0x2Eu), (ushort)(c.V1));
                    goto L_0011;
                }
            }
            c.RA = 0x8019BAF0u;
            BO7_FallEntity(c, m);
        L_0011:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1110u;
            c.A1 = 0x2u;
            c.RA = 0x8019BB00u;
            BO7_CheckFieldCollision(c, m);
            // After the collision check, +0x56 is cleared and a nonzero signed halfword at +0x8A
            // is counted down by one. The record is updated in this call only when that halfword
            // is 0.
            c.V0 = (uint)((short)mem.ReadU16((c.S0 + 0x8Au)));
            mem.WriteU16((c.S0 + 0x56u), (ushort)(0));
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 0x1;
                mem.WriteU16((c.S0 + 0x8Au), (ushort)(c.V0));
                goto L_0014;
            }
            // Recomputes the record address as 0x80086FEC + (+0x64)*0x34 and writes a span of plus
            // or minus 1 around the entity. Fields +0x8 and +0x20 take +0x2 minus 1, +0x14 and
            // +0x2C take +0x2 plus 1, +0xA and +0x16 take +0x6 minus 1, +0x22 and +0x2E take +0x6
            // plus 1, and +0x32 takes 0x37.
            c.V1 = mem.ReadU32((c.S0 + 0x64u));
            c.A0 = 0x80080000u;
            c.A0 = c.A0 + 0x6FECu;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = mem.ReadU16((c.S0 + 0x2u));
            c.A1 = c.V0 + c.A0;
            c.V1 = c.V1 - 0x1;
            mem.WriteU16((c.A1 + 0x20u), (ushort)(c.V1));
            mem.WriteU16((c.A1 + 0x8u), (ushort)(c.V1));
            c.V0 = mem.ReadU16((c.S0 + 0x2u));
            c.V0 = c.V0 + 0x1;
            mem.WriteU16((c.A1 + 0x2Cu), (ushort)(c.V0));
            mem.WriteU16((c.A1 + 0x14u), (ushort)(c.V0));
            c.V0 = mem.ReadU16((c.S0 + 0x6u));
            c.V0 = c.V0 - 0x1;
            mem.WriteU16((c.A1 + 0x16u), (ushort)(c.V0));
            mem.WriteU16((c.A1 + 0xAu), (ushort)(c.V0));
            c.V0 = mem.ReadU16((c.S0 + 0x6u));
            c.V1 = 0x37;
            mem.WriteU16((c.A1 + 0x32u), (ushort)(c.V1));
            c.V0 = c.V0 + 0x1;
            mem.WriteU16((c.A1 + 0x2Eu), (ushort)(c.V0));
            mem.WriteU16((c.A1 + 0x22u), (ushort)(c.V0));
            goto L_0014;
        // Sub-step 2 raises the counter at +0x8A on each call. Up to 16, the half-size A2 equals
        // the counter. From 0x11 to 0x20 it is 0x20 minus the counter, so 20 gives 12, and the
        // three bytes at +0x28 to +0x2A each drop by 8.
        L_0012:
            c.A0 = c.S1;
            c.RA = 0x8019BB9Cu;
            BO7_PrizeDropFall2(c, m);
            c.V1 = mem.ReadU32((c.S0 + 0x64u));
            c.A0 = mem.ReadU16((c.S0 + 0x8Au));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A1 = c.V0 + c.V1;
            c.A0 = c.A0 + 0x1;
            c.V1 = c.A0;
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x11 ? 1 : 0);
            if (c.V0 == 0)
            {
                mem.WriteU16((c.S0 + 0x8Au), (ushort)(c.V1));
            }
            else
            {
                mem.WriteU16((c.S0 + 0x8Au), (ushort)(c.V1));
                c.A2 = c.V1;
                mem.WriteU16((c.S0 + 0x56u), (ushort)(0));
                goto L_0013;
            }
            c.V1 = 0x20;
            c.A2 = c.V1 - c.A0;
            c.V0 = mem.ReadU8((c.A1 + 0x28u));
            c.V1 = mem.ReadU8((c.A1 + 0x29u));
            c.A0 = mem.ReadU8((c.A1 + 0x2Au));
            c.V0 = c.V0 - 0x8;
            c.V1 = c.V1 - 0x8;
            c.A0 = c.A0 - 0x8;
            mem.WriteU8((c.A1 + 0x28u), (byte)(c.V0));
            mem.WriteU8((c.A1 + 0x1Cu), (byte)(c.V0));
            mem.WriteU8((c.A1 + 0x10u), (byte)(c.V0));
            mem.WriteU8((c.A1 + 0x4u), (byte)(c.V0));
            mem.WriteU8((c.A1 + 0x29u), (byte)(c.V1));
            mem.WriteU8((c.A1 + 0x1Du), (byte)(c.V1));
            mem.WriteU8((c.A1 + 0x11u), (byte)(c.V1));
            mem.WriteU8((c.A1 + 0x5u), (byte)(c.V1));
            mem.WriteU8((c.A1 + 0x2Au), (byte)(c.A0));
            mem.WriteU8((c.A1 + 0x1Eu), (byte)(c.A0));
            mem.WriteU8((c.A1 + 0x12u), (byte)(c.A0));
            mem.WriteU8((c.A1 + 0x6u), (byte)(c.A0));
        // The record extent is rewritten as the entity halfwords +0x2 and +0x6 plus or minus A2,
        // in the same field pairs as sub-step 1.
        L_0013:
            c.V0 = mem.ReadU16((c.S0 + 0x2u));
            c.V0 = c.V0 - c.A2;
            mem.WriteU16((c.A1 + 0x20u), (ushort)(c.V0));
            mem.WriteU16((c.A1 + 0x8u), (ushort)(c.V0));
            c.V0 = mem.ReadU16((c.S0 + 0x2u));
            c.V0 = c.A2 + c.V0;
            mem.WriteU16((c.A1 + 0x2Cu), (ushort)(c.V0));
            mem.WriteU16((c.A1 + 0x14u), (ushort)(c.V0));
            c.V0 = mem.ReadU16((c.S0 + 0x6u));
            c.V0 = c.V0 - c.A2;
            mem.WriteU16((c.A1 + 0x16u), (ushort)(c.V0));
            mem.WriteU16((c.A1 + 0xAu), (ushort)(c.V0));
            c.V0 = mem.ReadU16((c.S0 + 0x6u));
            c.V0 = c.A2 + c.V0;
            mem.WriteU16((c.A1 + 0x2Eu), (ushort)(c.V0));
            mem.WriteU16((c.A1 + 0x22u), (ushort)(c.V0));
            c.V1 = (uint)((short)mem.ReadU16((c.S0 + 0x8Au)));
            c.V0 = 0x20;
            // At a count of 0x20, A2 is 0. The record index is passed to the function stored at
            // 0x8003C7B4, the timer gets 0xD0, the step becomes 3 with sub-step 0, and bit
            // 0x800000 of +0x34 is cleared with the mask 0xFF7FFFFF.
            if (c.V1 == c.V0)
            {
                c.A0 = mem.ReadU32((c.S0 + 0x64u));
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32((c.V0 - 0x384Cu));
                c.RA = 0x8019BCB4u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0xFF7F0000u;
                c.A0 = c.A0 | 0xFFFF;
                c.V1 = mem.ReadU32((c.S0 + 0x34u));
                c.V0 = 0xD0;
                mem.WriteU8((c.S0 + 0x80u), (byte)(c.V0));
                c.V0 = 0x3;
                mem.WriteU16((c.S0 + 0x2Cu), (ushort)(c.V0));
                mem.WriteU16((c.S0 + 0x2Eu), (ushort)(0));
                c.V1 = c.V1 & c.A0;
                mem.WriteU32((c.S0 + 0x34u), (uint)(c.V1));
            }
        }
    // Common exit for the labels up to L_0012: reloads RA, S1 and S0 from the frame and releases
    // its 0x58 bytes.
    L_0014:
        c.RA = mem.ReadU32((c.SP + 0x50u));
        c.S1 = mem.ReadU32((c.SP + 0x4Cu));
        c.S0 = mem.ReadU32((c.SP + 0x48u));
        c.SP = c.SP + 0x58;
        return;
    // If the word at 0x8003C9A0 is nonzero, +0x28 is set to 0x8019B480, the id to 0 and +0x26 to
    // 3. Then func_8019A6A0 runs with A0 = 0, and this method is called again on the same entity
    // before leaving through L_0030. Otherwise the entity is initialised from 0x801803F4 and +0x7C
    // is cleared.
    L_0015:
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32((c.V0 - 0x3660u));
        if (c.V0 == 0)
        {
            c.A0 = 0;
        }
        else
        {
            c.A0 = 0;
            c.V0 = 0x801A0000u;
            c.V0 = c.V0 - 0x4B80u;
            mem.WriteU32((c.S0 + 0x28u), (uint)(c.V0));
            c.V0 = 0x3;
            mem.WriteU16((c.S0 + 0x30u), (ushort)(0));
            mem.WriteU16((c.S0 + 0x26u), (ushort)(c.V0));
            c.RA = 0x8019BF44u;
            func_8019A6A0(c, m);
            c.A0 = c.S0;
            c.RA = 0x8019BF4Cu;
            BO7_EntityPrizeDrop(c, m);
            goto L_0030;
        }
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x3F4u;
        c.RA = 0x8019BF64u;
        BO7_InitializeEntity(c, m);
        mem.WriteU16((c.S0 + 0x7Cu), (ushort)(0));
        goto L_0029;
    // Probes at the entity halfwords; a hit in the low three bits destroys the entity through
    // L_0028, with S1 = 0.
    L_0016:
        c.A2 = c.SP + 0x10u;
        c.A0 = (uint)((short)mem.ReadU16((c.S0 + 0x2u)));
        c.A1 = (uint)((short)mem.ReadU16((c.S0 + 0x6u)));
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32((c.V0 - 0x3844u));
        c.A3 = 0;
        c.RA = 0x8019BF8Cu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32((c.SP + 0x10u));
        c.V0 = c.V0 & 0x7;
        if (c.V0 != 0)
        {
            c.S1 = 0;
            goto L_0028;
        }
        // Looks for the first zero halfword among 32 slots at 0x801A3420. S1 ends as the free
        // slot's index, or 0x20 when every slot is taken, and Interrupts.Poll runs on each pass of
        // the scan.
        c.S1 = 0;
        c.S5 = 0x801A0000u;
        c.S5 = c.S5 + 0x3420u;
        c.V0 = c.S1 << 16;
        while (true)
        {
            Interrupts.Poll(c, m);
            // (S1 << 16) >> 15 is the sign-extended index times 2, which is the slot's byte
            // offset; for example, index 5 reads 0x801A342A.
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = mem.ReadU16(c.V0);
            if (c.V0 == 0)
            {
                c.V0 = c.S1 + 0x1;
                goto L_0017;
            }
            c.V0 = c.S1 + 0x1;
            c.S1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x20 ? 1 : 0);
            if (c.V0 == 0)
            {
                break;
            }
            c.V0 = c.S1 << 16;
        }
        c.V0 = c.S1 << 16;
    L_0017:
        c.V0 = c.S1 << 16;
        // With no free slot (S4 = 0x20), the entity is destroyed and control goes straight to
        // L_0030, skipping the blink handling.
        c.S4 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.S4 < 0x20 ? 1 : 0);
        if (c.V0 != 0)
        {
            // With a free slot, the +0x94 bit is marked as in the earlier landing step, and a
            // record index is requested with A0 = 4 and A1 = 1. The bit stays set even if that
            // request returns -1 and the entity is destroyed.
            c.V0 = (uint)((short)mem.ReadU16((c.S0 + 0x94u)));
            if (c.V0 == 0)
            {
                c.A0 = c.V0;
            }
            else
            {
                c.A0 = c.V0;
                c.A0 = c.A0 - 0x1;
                c.A1 = c.A0 << 16;
                c.A1 = (uint)((int)c.A1 >> 19);
                c.A0 = c.A0 & 0x7;
                c.V0 = 0x1;
                c.At = 0x80040000u;
                c.At = c.At + c.A1;
                c.V1 = mem.ReadU8((c.At - 0x4064u));
                c.V0 = c.V0 << ((int)c.A0 & 0x1F);
                c.V1 = c.V1 | c.V0;
                c.At = 0x80040000u;
                c.At = c.At + c.A1;
                mem.WriteU8((c.At - 0x4064u), (byte)(c.V1));
            }
            c.A0 = 0x4;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((c.V0 - 0x3848u));
            c.A1 = 0x1;
            c.RA = 0x8019C04Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.S3 != c.V0)
            {
                c.V1 = 0x800000;
                goto L_0018;
            }
            c.V1 = 0x800000;
        }
        c.A0 = c.S0;
        c.RA = 0x8019C068u;
        DestroyEntity_bo7(c, m);
        goto L_0030;
    // Stores the record index in +0x64, sets bit 0x800000 of +0x34, and claims the slot by writing
    // 0x1E0 into it.
    L_0018:
        c.V0 = mem.ReadU32((c.S0 + 0x34u));
        mem.WriteU32((c.S0 + 0x64u), (uint)(c.S3));
        c.V0 = c.V0 | c.V1;
        mem.WriteU32((c.S0 + 0x34u), (uint)(c.V0));
        c.V0 = c.S4 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 0x1E0;
        mem.WriteU16(c.V0, (ushort)(c.V1));
        // The low 16 bits of S2 pick a table entry. Below 0xA9, it is an entry of 0x34 bytes from
        // the base word at 0x8003C830, giving halfwords +0x2C and +0x2E. Otherwise it is entry
        // S2-0xA9 of 32 bytes from the base word at 0x8003C834, giving +0x18 and +0x1A, and S2
        // itself is reduced by 0xA9 on that path.
        c.V1 = c.S2 & 0xFFFF;
        c.V0 = (uint)(c.V1 < 0xA9u ? 1 : 0);
        if (c.V0 == 0)
        {
            mem.WriteU16((c.S0 + 0x8Cu), (ushort)(c.S1));
        }
        else
        {
            mem.WriteU16((c.S0 + 0x8Cu), (ushort)(c.S1));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32((c.V1 - 0x37D0u));
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.A0 = mem.ReadU16((c.V0 + 0x2Cu));
            c.A1 = mem.ReadU16((c.V0 + 0x2Eu));
            goto L_0019;
        }
        c.S2 = c.S2 - 0xA9;
        c.V0 = c.S2 & 0xFFFF;
        c.V1 = 0x80040000u;
        c.V1 = mem.ReadU32((c.V1 - 0x37CCu));
        c.V0 = c.V0 << 5;
        c.V0 = c.V0 + c.V1;
        c.A0 = mem.ReadU16((c.V0 + 0x18u));
        c.A1 = mem.ReadU16((c.V0 + 0x1Au));
    // The two halfwords go in A0 and A1, with the slot index in A2, to the function stored at
    // 0x8003C82C.
    L_0019:
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32((c.V0 - 0x37D4u));
        c.A2 = c.S4;
        c.RA = 0x8019C104u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6FECu;
        c.A3 = c.V0 + c.V1;
        // Record bytes are derived from the slot index. Slot 9 gives (9&7)<<4 = 0x10, so +0xC and
        // +0x24 get 0x11 and +0x18 and +0x30 get 0x1F. It also gives (9&0x18)<<1 = 0x10, so +0xD
        // and +0x19 get 0x91 and +0x25 and +0x31 get 0x9F.
        c.V1 = c.S1;
        c.A0 = c.V1 & 0x7;
        c.A0 = c.A0 << 4;
        c.A1 = c.A0 | 0x1;
        c.A0 = c.A0 | 0xF;
        c.V1 = c.V1 & 0x18;
        c.V1 = c.V1 << 1;
        c.A2 = c.V1 | 0x81;
        c.V1 = c.V1 | 0x8F;
        c.V0 = 0x1A;
        mem.WriteU16((c.A3 + 0x1Au), (ushort)(c.V0));
        // Record +0xE gets slot + 0x1D0 and +0x32 gets 6. The slot index is kept in +0x8C, and
        // +0x7C is set to 0x80 before the step advances through L_0023.
        c.V0 = c.S1 + 0x1D0;
        mem.WriteU8((c.A3 + 0x31u), (byte)(c.V1));
        mem.WriteU8((c.A3 + 0x25u), (byte)(c.V1));
        c.V1 = 0x80;
        mem.WriteU16((c.A3 + 0xEu), (ushort)(c.V0));
        c.V0 = 0x6;
        mem.WriteU8((c.A3 + 0x24u), (byte)(c.A1));
        mem.WriteU8((c.A3 + 0xCu), (byte)(c.A1));
        mem.WriteU8((c.A3 + 0x30u), (byte)(c.A0));
        mem.WriteU8((c.A3 + 0x18u), (byte)(c.A0));
        mem.WriteU8((c.A3 + 0x19u), (byte)(c.A2));
        mem.WriteU8((c.A3 + 0xDu), (byte)(c.A2));
        mem.WriteU16((c.A3 + 0x26u), (ushort)(c.V1));
        mem.WriteU16((c.A3 + 0x32u), (ushort)(c.V0));
        c.V0 = mem.ReadU16((c.S0 + 0x2Cu));
        mem.WriteU16((c.S0 + 0x7Cu), (ushort)(c.V1));
        goto L_0023;
    // Same falling logic as the nonzero-id path of the earlier falling step, ending in the
    // collision check and then L_0029.
    L_0020:
        c.V0 = mem.ReadU32((c.S0 + 0xCu));
        if ((int)(c.V0) >= 0)
        {
            c.A2 = c.SP + 0x10u;
        }
        else
        {
            c.A2 = c.SP + 0x10u;
            c.A3 = 0;
            c.A0 = (uint)((short)mem.ReadU16((c.S0 + 0x2u)));
            c.A1 = (uint)((short)mem.ReadU16((c.S0 + 0x6u)));
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((c.V0 - 0x3844u));
            c.A1 = c.A1 - 0x7;
            c.RA = 0x8019C1C4u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32((c.SP + 0x10u));
            c.V0 = c.V0 & 0x5;
            if (c.V0 != 0)
            {
                mem.WriteU32((c.S0 + 0xCu), (uint)(0));
            }
        }
        c.RA = 0x8019C1E4u;
        func_80199E14(c, m);
        c.A2 = c.SP + 0x10u;
        c.A3 = 0;
        c.A0 = (uint)((short)mem.ReadU16((c.S0 + 0x2u)));
        c.A1 = (uint)((short)mem.ReadU16((c.S0 + 0x6u)));
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32((c.V0 - 0x3844u));
        c.A1 = c.A1 + 0x7;
        c.RA = 0x8019C208u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32((c.SP + 0x10u));
        c.V0 = c.V0 & 0x5;
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU32((c.S0 + 0xCu));
            if ((int)(c.V0) <= 0)
            {
                c.V0 = 0xF0;
            }
            else
            {
                c.V0 = 0xF0;
                mem.WriteU32((c.S0 + 0x8u), (uint)(0));
                mem.WriteU32((c.S0 + 0xCu), (uint)(0));
                c.A0 = mem.ReadU16((c.SP + 0x28u));
                c.V1 = mem.ReadU16((c.S0 + 0x2Cu));
                mem.WriteU8((c.S0 + 0x80u), (byte)(c.V0));
                c.V0 = mem.ReadU16((c.S0 + 0x6u));
                c.V1 = c.V1 + 0x1;
                c.V0 = c.V0 + c.A0;
                mem.WriteU16((c.S0 + 0x6u), (ushort)(c.V0));
                mem.WriteU16((c.S0 + 0x2Cu), (ushort)(c.V1));
                goto L_0021;
            }
        }
        c.RA = 0x8019C260u;
        BO7_FallEntity(c, m);
    L_0021:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x1110u;
        c.A1 = 0x2u;
        c.RA = 0x8019C270u;
        BO7_CheckFieldCollision(c, m);
        goto L_0029;
    // Calls BO7_PrizeDropFall2 with 1. While bit 15 of +0x30 is set, 0x10 is written into this
    // entity's slot, indexed by the signed halfword at +0x8C. Otherwise the timer counts down and,
    // at 0, is reloaded with 0x50 as the step advances.
    L_0022:
        c.A0 = 0x1;
        c.RA = 0x8019C280u;
        BO7_PrizeDropFall2(c, m);
        c.V0 = mem.ReadU16((c.S0 + 0x30u));
        c.V0 = c.V0 & 0x8000;
        if (c.V0 != 0)
        {
            c.V1 = 0x10;
            goto L_0024;
        }
        c.V1 = 0x10;
        c.V0 = mem.ReadU8((c.S0 + 0x80u));
        c.V0 = c.V0 - 0x1;
        mem.WriteU8((c.S0 + 0x80u), (byte)(c.V0));
        c.V0 = c.V0 & 0xFF;
        if (c.V0 != 0)
        {
            c.V1 = 0x50;
            goto L_0029;
        }
        c.V1 = 0x50;
        c.V0 = mem.ReadU16((c.S0 + 0x2Cu));
        mem.WriteU8((c.S0 + 0x80u), (byte)(c.V1));
    L_0023:
        c.V0 = c.V0 + 0x1;
        mem.WriteU16((c.S0 + 0x2Cu), (ushort)(c.V0));
        goto L_0029;
    L_0024:
        c.V0 = (uint)((short)mem.ReadU16((c.S0 + 0x8Cu)));
        c.V0 = c.V0 << 1;
        c.At = 0x801A0000u;
        c.At = c.At + c.V0;
        mem.WriteU16((c.At + 0x3420u), (ushort)(c.V1));
        goto L_0029;
    // Decrements the timer like the expiry step; at 0 the entity is destroyed. Otherwise record
    // +0x32 becomes 8 when bit 1 of timer+0xFF is set and 2 when it is clear, so it switches every
    // two calls.
    L_0025:
        c.A0 = 0x1;
        c.RA = 0x8019C2ECu;
        BO7_PrizeDropFall2(c, m);
        c.V0 = mem.ReadU8((c.S0 + 0x80u));
        c.A0 = c.V0 + 0xFF;
        c.V0 = c.A0;
        mem.WriteU8((c.S0 + 0x80u), (byte)(c.V0));
        c.V0 = c.V0 & 0xFF;
        if (c.V0 == 0)
        {
            goto L_0028;
        }
        c.V1 = mem.ReadU32((c.S0 + 0x64u));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6FECu;
        c.A3 = c.V0 + c.V1;
        c.V0 = c.A0 & 0x2;
        if (c.V0 == 0)
        {
            c.V0 = 0x8;
        }
        else
        {
            c.V0 = 0x8;
            mem.WriteU16((c.A3 + 0x32u), (ushort)(c.V0));
            goto L_0029;
        }
        c.V0 = 0x2;
        mem.WriteU16((c.A3 + 0x32u), (ushort)(c.V0));
        goto L_0029;
    // If the word at 0x80097410 is nonzero, the word at 0x80097414 is passed to the function
    // stored at 0x8003C7B4. Then 0x80097410 is zeroed, so a later call skips this.
    L_0026:
        c.S1 = 0x80090000u;
        c.S1 = c.S1 + 0x7410u;
        c.V0 = mem.ReadU32((c.S1 + 0x0u));
        if (c.V0 != 0)
        {
            c.A0 = 0x80090000u;
            c.A0 = mem.ReadU32((c.A0 + 0x7414u));
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((c.V0 - 0x384Cu));
            c.RA = 0x8019C388u;
            Dispatcher.Call(c, m, c.V0);
            mem.WriteU32((c.S1 + 0x0u), (uint)(0));
        }
        // Passes 0x67C to the function stored at 0x8003C7DC.
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32((c.V0 - 0x3824u));
        c.A0 = 0x67C;
        c.RA = 0x8019C3A0u;
        Dispatcher.Call(c, m, c.V0);
        // Chooses the same S2 table entry as the record set-up, with A1 = 0 for the 0x34-byte
        // table and 2 for the 32-byte one.
        c.A0 = c.S2 & 0xFFFF;
        c.V0 = (uint)(c.A0 < 0xA9u ? 1 : 0);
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
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32((c.V1 - 0x37D0u));
            c.V0 = c.V0 << 2;
            goto L_0027;
        }
        c.S2 = c.S2 - 0xA9;
        c.A0 = c.S2 & 0xFFFF;
        c.A1 = 0x2;
        c.V1 = 0x80040000u;
        c.V1 = mem.ReadU32((c.V1 - 0x37CCu));
        c.V0 = c.A0 << 5;
    L_0027:
        c.V0 = c.V0 + c.V1;
        c.V1 = 0x80040000u;
        c.V1 = mem.ReadU32((c.V1 - 0x37B4u));
        // The entry's first word is held in S1 across the dispatched call, then passed with 1 to
        // BO7_BottomCornerText. The entity is destroyed afterwards by falling into L_0028.
        c.S1 = mem.ReadU32((c.V0 + 0x0u));
        c.RA = 0x8019C400u;
        Dispatcher.Call(c, m, c.V1);
        c.A0 = c.S1;
        c.A1 = 0x1;
        c.RA = 0x8019C40Cu;
        BO7_BottomCornerText(c, m);
    // L_0028 destroys the entity and then still runs the L_0029 blink handling on its fields.
    L_0028:
        c.A0 = c.S0;
        c.RA = 0x8019C414u;
        DestroyEntity_bo7(c, m);
    // At step 2 or above, +0x7C is decremented if nonzero, and its value is passed with the entity
    // to BO7_BlinkItem.
    L_0029:
        c.V0 = mem.ReadU16((c.S0 + 0x2Cu));
        c.V0 = (uint)(c.V0 < 0x2u ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = mem.ReadU16((c.S0 + 0x7Cu));
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16((c.S0 + 0x7Cu));
                c.V0 = c.V0 - 0x1;
                mem.WriteU16((c.S0 + 0x7Cu), (ushort)(c.V0));
            }
            c.A1 = mem.ReadU16((c.S0 + 0x7Cu));
            c.A0 = c.S0;
            c.RA = 0x8019C454u;
            BO7_BlinkItem(c, m);
        }
    // Reloads RA and S0 to S5 from the frame and releases 0x60 bytes.
    L_0030:
        c.RA = (uint)(mem.ReadU32((c.SP + 0x58u)));
        c.S5 = (uint)(mem.ReadU32((c.SP + 0x54u)));
        c.S4 = (uint)(mem.ReadU32((c.SP + 0x50u)));
        c.S3 = (uint)(mem.ReadU32((c.SP + 0x4Cu)));
        c.S2 = (uint)(mem.ReadU32((c.SP + 0x48u)));
        c.S1 = (uint)(mem.ReadU32((c.SP + 0x44u)));
        c.S0 = (uint)(mem.ReadU32((c.SP + 0x40u)));
        c.SP = c.SP + 0x60;
        return;
    }
}
