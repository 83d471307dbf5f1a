/*
 * Two per-frame entity update routines that work on emulated registers and memory. Each takes its
 * entity pointer in A0, branches on a step halfword at offset 44 and often a sub-step at 46, and
 * restores its saved registers before returning. func_801C9E14 drives a parent that creates two
 * children in the 188-byte slots right after itself and keeps a node chain whose head address is
 * stored at +124. Each frame it passes the two children through func_801C84B0, func_801C837C and
 * func_801C8EA0, and a toggle byte at +168 swaps their order. func_801CA478 handles an entity that
 * can spawn one child and queries a function pointer read from fixed memory, adjusting its own +6
 * halfword from the result.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_te5
{
    /// <summary>
    /// Per-frame update for the entity in A0, kept in S2 throughout. Steps below 23 are routed
    /// through a word table of code addresses, while a step of 23 or more goes straight to the
    /// shared tail at L_801CA40C. RA and S0–S5 are saved in a 104-byte frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C9E14(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if m is not a PSMemory.
        PSMemory a = (PSMemory)m;
        // Frame layout: saved registers at 72–96, a two-halfword parameter block at 64, a result
        // block at 24 and outgoing stack arguments from 16.
        c.SP -= 104u;
        a.WriteU32(c.SP + 80u, c.S2);
        c.S2 = c.A0;
        a.WriteU32(c.SP + 96u, c.RA);
        a.WriteU32(c.SP + 92u, c.S5);
        a.WriteU32(c.SP + 88u, c.S4);
        a.WriteU32(c.SP + 84u, c.S3);
        a.WriteU32(c.SP + 76u, c.S1);
        a.WriteU32(c.SP + 72u, c.S0);
        c.V1 = a.ReadU16(c.S2 + 44u);
        c.V0 = 13u;
        // +86 is reset to 13 on every call before dispatch, and several later steps overwrite it
        // with 0.
        a.WriteU16(c.S2 + 86u, (ushort)c.V0);
        // Only steps 0–22 index the table, so a step of 30, for example, skips every handler and
        // runs only the shared tail.
        c.V0 = c.V1 < 23u ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
        c.V0 = c.V1 << 2;
        // The table base is 0x801C0000 - 14492 and each entry is four bytes, so step 5 reads the
        // word 20 bytes in. Several steps may map to the same handler.
        c.At = 2149318656u;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU32(c.At - 14492u);
        uint jumpTarget = c.V0;
        switch (jumpTarget) {
            default:
                // An address not listed below is run through the dispatcher, and this method
                // returns straight after it.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            case 0x801c9e68: goto L_801C9E68;
            case 0x801c9fc8: goto L_801C9FC8;
            case 0x801ca124: goto L_801CA124;
            case 0x801ca1cc: goto L_801CA1CC;
            case 0x801ca220: goto L_801CA220;
            case 0x801ca40c: goto L_801CA40C;
        }
        // Initial step: initialise this entity, then create two children with type 25 in the slots
        // at +188 and +376. 16 is written to the first child's +48 (S2+236) before the second is
        // created, and 17 to the second's +48 (S2+424) afterwards.
        L_801C9E68:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2048u;
        c.RA = 2149359224u;
        TE5_InitializeEntity(c, m);
        c.A0 = 25u;
        c.A1 = c.S2;
        c.A2 = c.S2 + 188u;
        c.V0 = 13u;
        a.WriteU16(c.S2 + 86u, (ushort)c.V0);
        c.V0 = 4u;
        a.WriteU8(c.S2 + 25u, (byte)c.V0);
        c.V0 = 163u;
        a.WriteU16(c.S2 + 36u, (ushort)c.V0);
        c.RA = 2149359264u;
        TE5_CreateEntityFromEntity(c, m);
        c.A0 = 25u;
        c.A1 = c.S2;
        c.A2 = c.S2 + 376u;
        c.V0 = 16u;
        a.WriteU16(c.S2 + 236u, (ushort)c.V0);
        c.RA = 2149359288u;
        TE5_CreateEntityFromEntity(c, m);
        // Calls the function pointer stored at 0x80040000 - 14668 with A0 = A1 = 4. Its low 16
        // bits, sign-extended, become an index, and -1 abandons setup in favour of the call at
        // L_801CA3FC.
        c.A0 = 4u;
        c.V0 = 17u;
        a.WriteU16(c.S2 + 424u, (ushort)c.V0);
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14668u);
        c.A1 = 4u;
        c.RA = 2149359320u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xffffffffu;
        if (c.A1 == c.V0)
        {
            c.V0 = c.A1 << 1;
            goto L_801CA3FC;
        }
        // Multiplies the index by 52 using shifts and adds, ((3n)*4 + n)*4, so n = 2 gives a
        // record 104 bytes past the base 0x80086A9C.
        c.V0 = c.A1 << 1;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 27292u;
        c.S0 = c.V0 + c.V1;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 5648u;
        // Stores the index at +100 and the record address at +124, then sets bit 0x800000 in the
        // word at +52.
        c.V0 = a.ReadU32(c.S2 + 52u);
        c.V1 = 8388608u;
        a.WriteU32(c.S2 + 100u, c.A1);
        a.WriteU32(c.S2 + 124u, c.S0);
        c.V0 = c.V0 | c.V1;
        // The record heads a chain linked through each node's first word and ending at a zero
        // link. Each node gets 18 at +26, 514 at +14 and 8 at +50, plus eight bytes copied in
        // order from the table at 0x80181610 into +12, +13, +24, +25, +36, +37, +48 and +49.
        if (c.S0 == 0u)
        {
            a.WriteU32(c.S2 + 52u, c.V0);
        }
        else
        {
            a.WriteU32(c.S2 + 52u, c.V0);
            c.A2 = 18u;
            c.A1 = 514u;
            c.V1 = 8u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                a.WriteU16(c.S0 + 26u, (ushort)c.A2);
                a.WriteU16(c.S0 + 14u, (ushort)c.A1);
                c.V0 = a.ReadU8(c.A0);
                c.A0 = c.A0 + 1u;
                a.WriteU8(c.S0 + 12u, (byte)c.V0);
                c.V0 = a.ReadU8(c.A0);
                c.A0 = c.A0 + 1u;
                a.WriteU8(c.S0 + 13u, (byte)c.V0);
                c.V0 = a.ReadU8(c.A0);
                c.A0 = c.A0 + 1u;
                a.WriteU8(c.S0 + 24u, (byte)c.V0);
                c.V0 = a.ReadU8(c.A0);
                c.A0 = c.A0 + 1u;
                a.WriteU8(c.S0 + 25u, (byte)c.V0);
                c.V0 = a.ReadU8(c.A0);
                c.A0 = c.A0 + 1u;
                a.WriteU8(c.S0 + 36u, (byte)c.V0);
                c.V0 = a.ReadU8(c.A0);
                c.A0 = c.A0 + 1u;
                a.WriteU8(c.S0 + 37u, (byte)c.V0);
                c.V0 = a.ReadU8(c.A0);
                c.A0 = c.A0 + 1u;
                a.WriteU8(c.S0 + 48u, (byte)c.V0);
                c.V0 = a.ReadU8(c.A0);
                a.WriteU16(c.S0 + 50u, (ushort)c.V1);
                a.WriteU8(c.S0 + 49u, (byte)c.V0);
                // Follows the link to the next node. The table pointer advances eight bytes per
                // node, so node k reads bytes 8k to 8k+7.
                c.S0 = a.ReadU32(c.S0);
                if (c.S0 == 0u)
                {
                    break;
                }
                c.A0 = c.A0 + 1u;
            }
            c.A0 = c.A0 + 1u;
        }
        // Sets +130 to 64 and clears +128, the two halfwords later paired with the children, and
        // moves the entity to step 21.
        c.V0 = 64u;
        a.WriteU16(c.S2 + 130u, (ushort)c.V0);
        c.V0 = 21u;
        a.WriteU16(c.S2 + 128u, (ushort)0);
        a.WriteU16(c.S2 + 44u, (ushort)c.V0);
        goto L_801CA40C;
        // Byte +168 picks the order of the two children. When it is zero, the child at +188 with
        // halfword +128 goes first (S1/S3) and the child at +376 with +132 second (S5/S4). When it
        // is nonzero, the two pairs swap roles.
        L_801C9FC8:
        c.V0 = a.ReadU8(c.S2 + 168u);
        if (c.V0 != 0u)
        {
            c.S1 = c.S2 + 376u;
        }
        else
        {
            c.S1 = c.S2 + 376u;
            c.S1 = c.S2 + 188u;
            c.S3 = c.S2 + 128u;
            c.S5 = c.S2 + 376u;
            c.S4 = c.S2 + 132u;
            goto L_801C9FF4;
        }
        c.S3 = c.S2 + 132u;
        c.S5 = c.S2 + 188u;
        c.S4 = c.S2 + 128u;
        L_801C9FF4:
        c.V1 = a.ReadU16(c.S2 + 44u);
        c.V0 = 17u;
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 < 18u ? 1u : 0u;
        }
        else
        {
            c.V0 = c.V1 < 18u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = 16u;
            }
            else
            {
                c.V0 = 16u;
                if (c.V1 == c.V0)
                {
                    c.A1 = c.S3;
                    goto L_801CA06C;
                }
                c.A1 = c.S3;
                c.A0 = c.S2;
                goto L_801CA0B0;
            }
            c.V0 = 18u;
            if (c.V1 == c.V0)
            {
                c.A1 = c.S3;
                goto L_801CA094;
            }
            c.A1 = c.S3;
            c.A0 = c.S2;
            goto L_801CA0B0;
        }
        c.A0 = c.S1;
        c.A1 = c.S3;
        c.A2 = c.S5;
        c.A3 = c.S4;
        c.V0 = 10u;
        a.WriteU16(c.SP + 64u, (ushort)c.V0);
        c.V0 = 64u;
        a.WriteU16(c.SP + 66u, (ushort)c.V0);
        c.V0 = c.SP + 64u;
        // The fifth argument is passed on the stack at SP+16, after the four register arguments.
        a.WriteU32(c.SP + 16u, c.V0);
        c.RA = 2149359712u;
        func_801C8900(c, m);
        c.S0 = c.V0;
        goto L_801CA0AC;
        L_801CA06C:
        c.A0 = c.S1;
        c.A2 = c.S5;
        c.A3 = c.S4;
        c.V0 = 8u;
        a.WriteU16(c.SP + 64u, (ushort)c.V0);
        c.V0 = 32u;
        a.WriteU16(c.SP + 66u, (ushort)c.V0);
        c.V0 = c.SP + 64u;
        a.WriteU32(c.SP + 16u, c.V0);
        c.RA = 2149359760u;
        func_801C8900(c, m);
        c.S0 = c.V0;
        goto L_801CA0AC;
        L_801CA094:
        c.A0 = c.S1;
        c.A2 = c.S5;
        c.A3 = c.S4;
        c.RA = 2149359784u;
        func_801C8C50(c, m);
        c.S0 = c.V0;
        // Shared sequence: func_801C84B0 runs on the first pair with the chain head from +124,
        // func_801C837C runs on the second pair with that result as A3, and then func_801C8EA0(2)
        // is called.
        L_801CA0AC:
        c.A0 = c.S2;
        L_801CA0B0:
        c.A1 = c.S1;
        c.A3 = a.ReadU32(c.S2 + 124u);
        c.A2 = c.S3;
        c.RA = 2149359808u;
        func_801C84B0(c, m);
        c.A0 = c.S2;
        c.A1 = c.S5;
        c.A2 = c.S4;
        c.A3 = c.V0;
        c.RA = 2149359828u;
        func_801C837C(c, m);
        c.A0 = 2u;
        c.RA = 2149359836u;
        func_801C8EA0(c, m);
        // A nonzero result from the step-specific call sets +174 to 1, clears +170 and flips +168,
        // so the next frame swaps which child leads. Otherwise +174 is cleared.
        if (c.S0 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            c.V1 = a.ReadU8(c.S2 + 168u);
            a.WriteU8(c.S2 + 174u, (byte)c.V0);
            a.WriteU8(c.S2 + 170u, (byte)0);
            c.V1 = c.V1 ^ 1u;
            a.WriteU8(c.S2 + 168u, (byte)c.V1);
            goto L_801CA104;
        }
        a.WriteU8(c.S2 + 174u, (byte)0);
        L_801CA104:
        c.V0 = a.ReadU16(c.S2 + 128u);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S2 + 30u, (ushort)c.V1);
        goto L_801CA40C;
        L_801CA124:
        c.V0 = a.ReadU8(c.S2 + 168u);
        if (c.V0 != 0u)
        {
            a.WriteU8(c.S2 + 171u, (byte)0);
        }
        else
        {
            a.WriteU8(c.S2 + 171u, (byte)0);
            c.S1 = c.S2 + 188u;
            c.S3 = c.S2 + 128u;
            c.S5 = c.S2 + 376u;
            c.S4 = c.S2 + 132u;
            goto L_801CA154;
        }
        c.S1 = c.S2 + 376u;
        c.S3 = c.S2 + 132u;
        c.S5 = c.S2 + 188u;
        c.S4 = c.S2 + 128u;
        L_801CA154:
        c.V0 = 21u;
        c.V1 = a.ReadU16(c.S2 + 44u);
        c.S0 = a.ReadU32(c.S2 + 124u);
        if (c.V1 != c.V0)
        {
            c.A0 = c.S2;
        }
        else
        {
            c.A0 = c.S2;
            c.A1 = c.S1;
            c.A2 = c.S3;
            c.A3 = c.S0;
            c.RA = 2149359996u;
            func_801C837C(c, m);
            c.A0 = c.S2;
            c.A1 = c.S5;
            c.A2 = c.S4;
            c.A3 = c.V0;
            c.RA = 2149360016u;
            func_801C837C(c, m);
            goto L_801CA1BC;
        }
        c.A1 = c.S1;
        c.A2 = c.S3;
        c.A3 = c.S0;
        c.RA = 2149360040u;
        func_801C84B0(c, m);
        c.A0 = c.S2;
        c.A1 = c.S5;
        c.A2 = c.S4;
        c.A3 = c.V0;
        c.RA = 2149360060u;
        func_801C84B0(c, m);
        L_801CA1BC:
        c.A0 = 2u;
        c.RA = 2149360068u;
        func_801C8EA0(c, m);
        goto L_801CA40C;
        L_801CA1CC:
        c.V0 = a.ReadU16(c.S2 + 46u);
        if (c.V0 != 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            c.V0 = a.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            goto L_801CA374;
        }
        c.S0 = a.ReadU32(c.S2 + 124u);
        a.WriteU8(c.S2 + 171u, (byte)c.V0);
        if (c.S0 == 0u)
        {
            a.WriteU16(c.S2 + 86u, (ushort)0);
            goto L_801CA40C;
        }
        a.WriteU16(c.S2 + 86u, (ushort)0);
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = a.ReadU16(c.S0 + 50u);
            c.V0 = c.V0 | 8u;
            a.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.S0 = a.ReadU32(c.S0);
        } while (c.S0 != 0u);
        goto L_801CA40C;
        L_801CA220:
        c.V1 = a.ReadU16(c.S2 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 < 2u ? 1u : 0u;
        }
        else
        {
            c.V0 = c.V1 < 2u ? 1u : 0u;
            if (c.V0 != 0u)
            {
                if (c.V1 == 0u)
                {
                    c.S1 = c.S2 + 188u;
                    goto L_801CA264;
                }
                c.S1 = c.S2 + 188u;
                goto L_801CA40C;
            }
            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.V0 = 3u;
                goto L_801CA328;
            }
            c.V0 = 3u;
            if (c.V1 != c.V0)
            {
                goto L_801CA40C;
            }
            goto L_801CA380;
            // Visits the child at +188 with +128, then the child at +376 with +132. It calls
            // func_801C84B0 when the child's own signed +128 is nonzero and func_801C837C
            // otherwise, and each result becomes A3 for the next call, starting from the chain
            // head.
            L_801CA264:
            c.S3 = c.S2 + 128u;
            c.S0 = a.ReadU32(c.S2 + 124u);
            c.S4 = 0u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 128u);
                if (c.V0 == 0u)
                {
                    c.A0 = c.S2;
                }
                else
                {
                    c.A0 = c.S2;
                    c.A1 = c.S1;
                    c.A2 = c.S3;
                    c.A3 = c.S0;
                    c.RA = 2149360272u;
                    func_801C84B0(c, m);
                    c.S0 = c.V0;
                    goto L_801CA2AC;
                }
                c.A1 = c.S1;
                c.A2 = c.S3;
                c.A3 = c.S0;
                c.RA = 2149360296u;
                func_801C837C(c, m);
                c.S0 = c.V0;
                L_801CA2AC:
                c.S1 = c.S2 + 376u;
                c.S4 = c.S4 + 1u;
                c.V0 = c.S4 < 2u ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S3 = c.S2 + 132u;
            }
            c.S3 = c.S2 + 132u;
            c.A0 = 2u;
            c.RA = 2149360328u;
            func_801C8EA0(c, m);
            // Calls the function pointer at 0x80040000 - 14664 with signed +2, signed +6 plus 24,
            // a result block at SP+24 and A3 = 0. If bit 0 of the block's first word is set, 1 is
            // written to S2-393 (offset 171 of the slot 564 bytes back) and the sub-step advances.
            c.A2 = c.SP + 24u;
            c.A3 = 0u;
            c.A0 = (uint)(short)a.ReadU16(c.S2 + 2u);
            c.A1 = (uint)(short)a.ReadU16(c.S2 + 6u);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14664u);
            c.A1 = c.A1 + 24u;
            c.RA = 2149360364u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 24u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                c.V1 = 1u;
                goto L_801CA40C;
            }
            c.V1 = 1u;
            c.V0 = a.ReadU16(c.S2 + 46u);
            a.WriteU8(c.S2 - 393u, (byte)c.V1);
            goto L_801CA370;
        }
        // Sub-step 1: once offset 172 of the slot 752 bytes before this one is nonzero, sets this
        // entity's own +172 to 1 and advances.
        c.V0 = a.ReadU8(c.S2 - 580u);
        if (c.V0 == 0u)
        {
            c.V1 = 1u;
            goto L_801CA40C;
        }
        c.V1 = 1u;
        c.V0 = a.ReadU16(c.S2 + 46u);
        a.WriteU8(c.S2 + 172u, (byte)c.V1);
        goto L_801CA370;
        // Sub-step 2: clears +86 and asks TE5_AllocEntity for a slot in the range 0x8007D308 to
        // 6016 bytes beyond it. A new entity is created with type 2 from this one, gets 3 at +48
        // and copies this entity's +36. +171 is set and the sub-step advances even when no slot is
        // found.
        L_801CA328:
        a.WriteU16(c.S2 + 86u, (ushort)0);
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 11512u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149360444u;
        TE5_AllocEntity(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0u)
        {
            c.A0 = 2u;
        }
        else
        {
            c.A0 = 2u;
            c.A1 = c.S2;
            c.A2 = c.S1;
            c.RA = 2149360468u;
            TE5_CreateEntityFromEntity(c, m);
            c.V0 = 3u;
            a.WriteU16(c.S1 + 48u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 36u);
            a.WriteU16(c.S1 + 36u, (ushort)c.V0);
        }
        c.V0 = a.ReadU16(c.S2 + 46u);
        c.V1 = 1u;
        a.WriteU8(c.S2 + 171u, (byte)c.V1);
        // Shared increment of the sub-step; on every path that reaches here, V0 already holds the
        // old +46 value.
        L_801CA370:
        c.V0 = c.V0 + 1u;
        L_801CA374:
        a.WriteU16(c.S2 + 46u, (ushort)c.V0);
        goto L_801CA40C;
        // Sub-step 3: for each chain node whose +50 lacks bit 8, tries to spawn a type-2 entity
        // whose +2/+6 come from the node's +8/+10, with +48 set to 1. The node's +50 is then set
        // to exactly 8, dropping any other bits, even when allocation fails.
        L_801CA380:
        c.S0 = a.ReadU32(c.S2 + 124u);
        if (c.S0 != 0u)
        {
            c.S3 = 2148007936u;
            c.S3 = c.S3 - 11512u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.S0 + 50u);
                c.V0 = c.V0 & 8u;
                if (c.V0 != 0u)
                {
                    c.A0 = c.S3;
                }
                else
                {
                    c.A0 = c.S3;
                    c.A1 = c.S3 + 6016u;
                    c.RA = 2149360564u;
                    TE5_AllocEntity(c, m);
                    c.S1 = c.V0;
                    if (c.S1 == 0u)
                    {
                        c.A0 = 2u;
                    }
                    else
                    {
                        c.A0 = 2u;
                        c.A1 = c.S1;
                        c.RA = 2149360584u;
                        TE5_CreateEntityFromCurrentEntity(c, m);
                        c.V0 = a.ReadU16(c.S0 + 8u);
                        a.WriteU16(c.S1 + 2u, (ushort)c.V0);
                        c.V1 = a.ReadU16(c.S0 + 10u);
                        c.V0 = 1u;
                        a.WriteU16(c.S1 + 48u, (ushort)c.V0);
                        a.WriteU16(c.S1 + 6u, (ushort)c.V1);
                    }
                    c.V0 = 8u;
                    a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                }
                c.S0 = a.ReadU32(c.S0);
            } while (c.S0 != 0u);
        }
        // Also reached when setup's lookup returns -1. Calls the routine at 0x801C16F0 with this
        // entity, then goes straight to the restore block without running the shared tail.
        L_801CA3FC:
        c.A0 = c.S2;
        c.RA = 2149360644u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149324528u);
        goto L_801CA454;
        }
        // Shared tail: copies +20 into +20 of the children at +188 and +376 and of the slot at
        // +940. When +171 is zero it also copies +2/+6 into the slot 752 bytes back and into the
        // +940 slot, lowering the latter's +6 by 13, so 100 becomes 87.
        L_801CA40C:
        c.V0 = a.ReadU16(c.S2 + 20u);
        c.V1 = a.ReadU16(c.S2 + 20u);
        c.A0 = a.ReadU16(c.S2 + 20u);
        c.A1 = a.ReadU8(c.S2 + 171u);
        a.WriteU16(c.S2 + 208u, (ushort)c.V0);
        a.WriteU16(c.S2 + 396u, (ushort)c.V1);
        if (c.A1 != 0u)
        {
            a.WriteU16(c.S2 + 960u, (ushort)c.A0);
        }
        else
        {
            a.WriteU16(c.S2 + 960u, (ushort)c.A0);
            c.V1 = a.ReadU16(c.S2 + 2u);
            c.A0 = a.ReadU16(c.S2 + 6u);
            c.V0 = a.ReadU16(c.S2 + 6u);
            c.A1 = a.ReadU16(c.S2 + 2u);
            c.V0 = c.V0 - 13u;
            a.WriteU16(c.S2 - 750u, (ushort)c.V1);
            a.WriteU16(c.S2 - 746u, (ushort)c.A0);
            a.WriteU16(c.S2 + 942u, (ushort)c.A1);
            a.WriteU16(c.S2 + 946u, (ushort)c.V0);
        }
        L_801CA454:
        c.RA = a.ReadU32(c.SP + 96u);
        c.S5 = a.ReadU32(c.SP + 92u);
        c.S4 = a.ReadU32(c.SP + 88u);
        c.S3 = a.ReadU32(c.SP + 84u);
        c.S2 = a.ReadU32(c.SP + 80u);
        c.S1 = a.ReadU32(c.SP + 76u);
        c.S0 = a.ReadU32(c.SP + 72u);
        c.SP = c.SP + 104u;
        return;
    }

    /// <summary>
    /// Per-frame update for the entity in A0, held in S0. Step 0 initialises it, step 19 advances
    /// or clears +86, and step 22 runs a sub-step spawn sequence. Every other step, and the end of
    /// step 22, falls into the query at L_801CA5E0. Bit 0 of +48 selects between paired values such
    /// as 157 or 161 at +36.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CA478(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 72u;
        a.WriteU32(c.SP + 56u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 64u, c.RA);
        a.WriteU32(c.SP + 60u, c.S1);
        // Step 19 reaches the block after this test, step 0 initialises, and step 22 jumps with V0
        // = 2 preloaded for its sub-step compare.
        c.V1 = a.ReadU16(c.S0 + 44u);
        c.V0 = 19u;
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 < 20u ? 1u : 0u;
        }
        else
        {
            c.V0 = c.V1 < 20u ? 1u : 0u;
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u)
                {
                    goto L_801CA5E0;
                }
            }
            else
            {
                c.V0 = 22u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 2u;
                    goto L_801CA538;
                }
                c.V0 = 2u;
                goto L_801CA5E0;
            }
            // Step 0: initialise, set byte +25 to 4 and +86 to 16, then set +36 to 157 and +22 to
            // 33284 when bit 0 of +48 is set, or +36 to 161 otherwise. Bytes +70 and +71 become 4
            // and 6, and no query runs on this call.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2048u;
            c.RA = 2149360856u;
            TE5_InitializeEntity(c, m);
            c.V0 = 4u;
            a.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.V1 = 16u;
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                a.WriteU16(c.S0 + 86u, (ushort)c.V1);
            }
            else
            {
                a.WriteU16(c.S0 + 86u, (ushort)c.V1);
                c.V0 = 157u;
                a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = 33284u;
                a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                goto L_801CA4F4;
            }
            c.V0 = 161u;
            a.WriteU16(c.S0 + 36u, (ushort)c.V0);
            L_801CA4F4:
            c.V0 = 4u;
            a.WriteU8(c.S0 + 70u, (byte)c.V0);
            c.V0 = 6u;
            a.WriteU8(c.S0 + 71u, (byte)c.V0);
            goto L_801CA6C4;
        }
        // Step 19: the first call only sets +46 to 1, and later calls clear +86.
        c.V0 = a.ReadU16(c.S0 + 46u);
        if (c.V0 == 0u)
        {
            c.V0 = a.ReadU16(c.S0 + 46u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 46u, (ushort)c.V0);
            goto L_801CA6C4;
        }
        a.WriteU16(c.S0 + 86u, (ushort)0);
        goto L_801CA6C4;
        // Step 22 sub-steps: 1 sets +172 once offset 172 of the preceding 188-byte slot (S0-16) is
        // nonzero, 2 spawns a child, and any other value goes straight to the query.
        L_801CA538:
        c.V1 = a.ReadU16(c.S0 + 46u);
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 < 3u ? 1u : 0u;
        }
        else
        {
            c.V0 = c.V1 < 3u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
                goto L_801CA5E0;
            }
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                goto L_801CA5E0;
            }
            c.V0 = a.ReadU8(c.S0 - 16u);
            if (c.V0 == 0u)
            {
                c.V1 = 1u;
                goto L_801CA5E0;
            }
            c.V1 = 1u;
            c.V0 = a.ReadU16(c.S0 + 46u);
            a.WriteU8(c.S0 + 172u, (byte)c.V1);
            goto L_801CA5D8;
        }
        // Sub-step 2 allocates from the same range as func_801C9E14. A new entity gets type 2, +48
        // = 1, and +36 of 165 or 161 depending on bit 0 of this entity's +48. +86 is cleared and
        // +46 advances whether or not allocation succeeded.
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 11512u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149361052u;
        TE5_AllocEntity(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0u)
        {
            c.A0 = 2u;
        }
        else
        {
            c.A0 = 2u;
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 2149361076u;
            TE5_CreateEntityFromEntity(c, m);
            c.V0 = 1u;
            a.WriteU16(c.S1 + 48u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                c.V0 = 165u;
            }
            else
            {
                c.V0 = 165u;
                c.V0 = 161u;
            }
            a.WriteU16(c.S1 + 36u, (ushort)c.V0);
        }
        c.V0 = a.ReadU16(c.S0 + 46u);
        a.WriteU16(c.S0 + 86u, (ushort)0);
        L_801CA5D8:
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S0 + 46u, (ushort)c.V0);
        // On sub-step 0 this first sets +36/+86 (157/4 with bit 0 of +48, 161/16 otherwise) and
        // moves to 1. It then calls the pointer at 0x80040000 - 14664 with signed +2, signed +6
        // plus 6, a result block at SP+16 and A3 = 0.
        L_801CA5E0:
        c.V0 = a.ReadU16(c.S0 + 46u);
        if (c.V0 != 0u)
        {
            c.A2 = c.SP + 16u;
        }
        else
        {
            c.A2 = c.SP + 16u;
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                c.V0 = 157u;
            }
            else
            {
                c.V0 = 157u;
                a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = 4u;
                goto L_801CA628;
            }
            c.V0 = 161u;
            a.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.V0 = 16u;
            L_801CA628:
            a.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 46u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 46u, (ushort)c.V0);
            c.A2 = c.SP + 16u;
        }
        c.A3 = 0u;
        c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
        c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14664u);
        c.A1 = c.A1 + 6u;
        c.RA = 2149361244u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // When bit 0 of the result's first word is set: +128 becomes 1, +30 becomes 0, and the
        // halfword 24 bytes into the block (SP+40) is added to +6, so 200 plus -3 gives 197. The
        // call through the pointer at 0x80040000 - 14632 with 1605 runs only while +173 is clear,
        // after which +173 is set.
        c.V0 = a.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            c.A0 = a.ReadU16(c.SP + 40u);
            a.WriteU16(c.S0 + 128u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 6u);
            c.V1 = a.ReadU8(c.S0 + 173u);
            a.WriteU16(c.S0 + 30u, (ushort)0);
            c.V0 = c.V0 + c.A0;
            if (c.V1 != 0u)
            {
                a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                goto L_801CA6C4;
            }
            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14632u);
            c.A0 = 1605u;
            c.RA = 2149361316u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 1u;
            a.WriteU8(c.S0 + 173u, (byte)c.V0);
            goto L_801CA6C4;
        }
        // When the bit is clear, +30 becomes 0xFF00, which is -256 as a signed halfword, and both
        // +128 and +173 are cleared.
        c.V0 = 4294967040u;
        a.WriteU16(c.S0 + 30u, (ushort)c.V0);
        a.WriteU16(c.S0 + 128u, (ushort)0);
        a.WriteU8(c.S0 + 173u, (byte)0);
        L_801CA6C4:
        c.RA = a.ReadU32(c.SP + 64u);
        c.S1 = a.ReadU32(c.SP + 60u);
        c.S0 = a.ReadU32(c.SP + 56u);
        c.SP = c.SP + 72u;
        return;
    }
}
