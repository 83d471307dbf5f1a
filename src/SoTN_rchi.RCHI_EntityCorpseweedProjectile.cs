/*
 * Two routines work on emulated MIPS registers and memory. The first is a per-frame entity update
 * that runs a small step machine: setup, then a step with an indirect probe call, then an animated
 * step that reshapes a four-corner record of 0x34 bytes. The second builds a rotation, translation
 * and optional scale transform from a record reached through its argument, then projects four
 * corners through the GTE into screen coordinates. Both follow the MIPS convention: arguments
 * arrive in A0-A3, callee-saved S registers and RA are spilled to a frame carved from SP, and they
 * are restored before return. State passes only through memory, such as entity fields off S1 and
 * the record pointer cached at entity +0x7C.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;

/// <summary>
/// Recompiled functions for SoTN
/// </summary>
public static partial class SoTN_rchi
{
    /// <summary>
    /// Per-frame update for the entity passed in A0. The u16 at +0x2C selects the step and the u16
    /// at +0x2E selects the substep. Every path except destruction ends in a table lookup that
    /// refreshes +0x10, +0x12, +0x46 and +0x47.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_EntityCorpseweedProjectile(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // The 0x48-byte frame holds saved S0, S1, S2 and RA at 0x38-0x44. It also holds a scratch
        // area at SP+0x10 that an indirect call in step 1 fills.
        c.SP -= 0x48u;
        mem.WriteU32(c.SP + 0x3Cu, c.S1);
        // S1 keeps the entity pointer for the whole routine, even across calls.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 0x44u, c.RA);
        mem.WriteU32(c.SP + 0x40u, c.S2);
        mem.WriteU32(c.SP + 0x38u, c.S0);
        // A nonzero byte at +0x48 with its top bit clear latches flag 0x100 into +0x34. For
        // example, 0x05 sets the flag, while 0x85 or 0x00 leaves +0x34 alone. The flag is tested
        // straight after, so spawning and destruction happen in this same frame.
        c.V0 = mem.ReadU8(c.S1 + 0x48u);
        if (c.V0 != 0u)
        {
            c.V0 = mem.ReadU8(c.S1 + 0x48u);
            c.V0 &= 0x80u;
            if (c.V0 == 0u)
            {
                c.V0 = mem.ReadU32(c.S1 + 0x34u);
                c.V0 |= 0x100u;
                mem.WriteU32(c.S1 + 0x34u, c.V0);
            }
        }
        c.V0 = mem.ReadU32(c.S1 + 0x34u);
        c.V0 &= 0x100u;
        // S2 = 1 is set on both sides because it later serves as the constant 1 in the step and
        // substep comparisons.
        if (c.V0 == 0u)
        {
            c.S2 = 1u;
        } else
        {
            c.S2 = 1u;
            // AllocEntity receives A0 = 0x80080000 - 0x27A8 and A1 = A0 + 0x1780. A zero result
            // skips the follow-up call and only destroys this entity.
            c.A0 = 0x80080000u;
            c.A0 -= 0x27A8u;
            c.A1 = c.A0 + 0x1780u;
            c.RA = 0x801A9220u;
            RCHI_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 2u;
                goto L_80186F80;
            }
            // On success, the call at 0x8019D2E0 gets A0 = 2, A1 = this entity and A2 = the new
            // one, then the new entity's halfword at +0x30 is cleared. Both outcomes end at
            // destruction, which also skips the lookup tail.
            c.A0 = 2u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801A9238u;
            Dispatcher.Call(c, m, 0x8019D2E0u);
            mem.WriteU16(c.S0 + 0x30u, 0);
            goto L_80186F80;
        }
        // Step dispatch works like this. A step of 1 leaves this if/else and runs the code after
        // it. A step of 0 runs the setup block, 2 jumps to the animated step, and any other value
        // goes straight to the lookup tail.
        c.S0 = mem.ReadU16(c.S1 + 0x2Cu);
        if (c.S0 == c.S2)
        {
            c.V0 = (uint)((int)c.S0 < 2 ? 1 : 0);
        } else
        {
            c.V0 = (uint)((int)c.S0 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.S0 != 0u)
                {
                    goto L_8018730C;
                }
            } else
            {
                c.V0 = 2u;
                if (c.S0 != c.V0)
                {
                    goto L_8018730C;
                }
                goto L_80186FE8;
            }
            // Step 0 calls InitializeEntity with a fixed data pointer, then uses the horizontal
            // distance from GetDistanceToPlayerX as the speed.
            c.A0 = 0x80180000u;
            c.A0 += 0x678u;
            c.RA = 0x801A928Cu;
            RCHI_InitializeEntity(c, m);
            c.RA = 0x801A9294u;
            RCHI_GetDistanceToPlayerX(c, m);
            c.V1 = c.V0;
            // A signed compare caps the distance, so 0x61 or more becomes 0x60.
            c.V0 = (uint)((int)c.V1 < 0x61 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V1 = 0x60u;
            }
            // When +0x14 is zero, the negation in the first branch is overwritten by the shift
            // below, so the speed is +dist<<11; otherwise it is -dist<<11. For example, a distance
            // of 0x30 gives 0x18000 or 0xFFFE8000, and the cap bounds the magnitude at 0x30000.
            c.V0 = mem.ReadU16(c.S1 + 0x14u);
            if (c.V0 == 0u)
            {
                c.V0 = 0u - c.V1;
            } else
            {
                c.V0 = 0u - c.V1;
                c.V0 <<= 11;
                goto L_80186FDC;
            }
            c.V0 = c.V1 << 11;
L_80186FDC:
            mem.WriteU32(c.S1 + 0x08u, c.V0);
            // This indirect call goes through the word at 0x80040000 - 0x3848 with A0 = 4 and A1 =
            // 2. Its result is sign-extended from 16 bits, and -1 sends the entity to destruction
            // without a record.
            c.A0 = 4u;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3848u);
            c.A1 = 2u;
            c.RA = 0x801A92E0u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L_80186F80;
            }
            // The shifts and adds form A0 * 52 (2a, 3a, 12a, 13a, 52a), so A3 points at the
            // 0x34-byte record with that index in an array at 0x80086FEC. For example, index 3
            // lands 0x9C bytes in.
            c.V0 = c.A0 << 1;
            c.V0 += c.A0;
            c.V0 <<= 2;
            c.V0 += c.A0;
            c.V0 <<= 2;
            c.V1 = 0x80080000u;
            c.V1 += 0x6FECu;
            c.A3 = c.V0 + c.V1;
            // The index goes to +0x64 and the record pointer to +0x7C, which step 2 reads back.
            // Flag 0x00800000 is ORed into +0x34.
            c.V0 = mem.ReadU32(c.S1 + 0x34u);
            c.V1 = 0x00800000u;
            mem.WriteU32(c.S1 + 0x64u, c.A0);
            mem.WriteU32(c.S1 + 0x7Cu, c.A3);
            c.V0 |= c.V1;
            mem.WriteU32(c.S1 + 0x34u, c.V0);
            c.V0 = 0x13u;
            mem.WriteU16(c.A3 + 0x1Au, (ushort)c.V0);
            c.V0 = 0x20Eu;
            mem.WriteU16(c.A3 + 0x0Eu, (ushort)c.V0);
            // Bytes +0x04 to +0x06 become 0x40 before the word at +0x04 is read. The three copies
            // into +0x10, +0x1C and +0x28 therefore repeat those bytes, plus whatever +0x07 holds,
            // at 12-byte spacing.
            c.V0 = 0x40u;
            mem.WriteU8(c.A3 + 0x06u, (byte)c.V0);
            mem.WriteU8(c.A3 + 0x05u, (byte)c.V0);
            mem.WriteU8(c.A3 + 0x04u, (byte)c.V0);
            c.A0 = mem.ReadU32(c.A3 + 0x04u);
            c.A1 = mem.ReadU32(c.A3 + 0x04u);
            c.A2 = mem.ReadU32(c.A3 + 0x04u);
            c.V1 = 0x80u;
            // The byte stores set the pairs +0x0C/+0x0D, +0x18/+0x19, +0x24/+0x25 and +0x30/+0x31
            // to 0x40 or 0x80 each.
            mem.WriteU8(c.A3 + 0x24u, (byte)c.V0);
            mem.WriteU8(c.A3 + 0x0Cu, (byte)c.V0);
            mem.WriteU8(c.A3 + 0x30u, (byte)c.V1);
            mem.WriteU8(c.A3 + 0x18u, (byte)c.V1);
            mem.WriteU8(c.A3 + 0x19u, (byte)c.V0);
            mem.WriteU8(c.A3 + 0x0Du, (byte)c.V0);
            mem.WriteU8(c.A3 + 0x31u, (byte)c.V1);
            mem.WriteU8(c.A3 + 0x25u, (byte)c.V1);
            mem.WriteU32(c.A3 + 0x10u, c.A0);
            mem.WriteU32(c.A3 + 0x1Cu, c.A1);
            mem.WriteU32(c.A3 + 0x28u, c.A2);
            // +0x32 becomes 0xA, and +0x26 becomes the entity's halfword at +0x24 minus one. A
            // zero there wraps to 0xFFFF in the 16-bit store.
            c.V0 = mem.ReadU16(c.S1 + 0x24u);
            c.V1 = 0xAu;
            mem.WriteU16(c.A3 + 0x32u, (ushort)c.V1);
            c.V0 -= 1u;
            mem.WriteU16(c.A3 + 0x26u, (ushort)c.V0);
            goto L_8018730C;
        }
        // Step 1 advances the animation and runs func_8019E3C0. The word at +0x0C then grows by
        // 0x2000 every frame, before the indirect call.
        c.A0 = 0x80180000u;
        c.A0 += 0x17C8u;
        c.A1 = c.S1;
        c.RA = 0x801A93ACu;
        RCHI_AnimateEntity(c, m);
        c.RA = 0x801A93B4u;
        func_8019E3C0(c, m);
        // The call through 0x80040000 - 0x3844 receives four arguments: A0 is the sign-extended
        // halfword at +0x02, A1 is the halfword at +0x06 plus one, A2 is the scratch area at
        // SP+0x10 and A3 is 0.
        c.A2 = c.SP + 0x10u;
        c.A3 = 0u;
        c.A0 = (uint)(short)mem.ReadU16(c.S1 + 0x02u);
        c.V0 = mem.ReadU32(c.S1 + 0x0Cu);
        c.A1 = (uint)(short)mem.ReadU16(c.S1 + 0x06u);
        c.V0 += 0x2000u;
        mem.WriteU32(c.S1 + 0x0Cu, c.V0);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3844u);
        c.A1 += 1u;
        c.RA = 0x801A93E4u;
        Dispatcher.Call(c, m, c.V0);
        // Only bit 0 of the first scratch word is tested; when it is clear, nothing else happens
        // this frame. When it is set, three things follow: the call through 0x80040000 - 0x3824
        // gets A0 = 0x672, the halfword at scratch offset 0x18 (SP+0x28) is added to +0x06, and
        // func_8019EC4C runs with A0 = 2.
        c.V0 = mem.ReadU32(c.SP + 0x10u);
        c.V0 &= 0x1u;
        if (c.V0 == 0u)
        {
            goto L_8018730C;
        }
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3824u);
        c.A0 = 0x672u;
        c.RA = 0x801A940Cu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU16(c.S1 + 0x06u);
        c.V1 = mem.ReadU16(c.SP + 0x28u);
        c.A0 = 2u;
        c.V0 += c.V1;
        mem.WriteU16(c.S1 + 0x06u, (ushort)c.V0);
        c.RA = 0x801A9424u;
        func_8019EC4C(c, m);
        goto L_8018730C;
L_80186FE8:
        c.A0 = 0x80180000u;
        c.A0 += 0x17D0u;
        c.A1 = c.S1;
        c.RA = 0x801A943Cu;
        RCHI_AnimateEntity(c, m);
        if (c.V0 != 0u)
        {
            goto L_80187000;
        }
L_80186F80:
        c.A0 = c.S1;
        c.RA = 0x801A944Cu;
        DestroyEntity_rchi(c, m);
        goto L_80187320;
L_80187000:
        c.V1 = mem.ReadU16(c.S1 + 0x2Eu);
        c.A3 = mem.ReadU32(c.S1 + 0x7Cu);
        if (c.V1 == c.S2)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        } else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u)
                {
                    goto L_8018730C;
                }
            } else
            {
                if (c.V1 == c.S0)
                {
                    c.A0 = c.A3;
                    goto L_80187238;
                }
                c.A0 = c.A3;
                goto L_8018730C;
            }
            // Substep 0 places the record's Y halfwords: +0x0A at Y-4, +0x16 at Y-0x20, and +0x22
            // and +0x2E at Y, with +0x32 set to 0x37.
            c.V0 = mem.ReadU16(c.S1 + 0x06u);
            c.V0 -= 4u;
            mem.WriteU16(c.A3 + 0x0Au, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x06u);
            c.V0 -= 0x20u;
            mem.WriteU16(c.A3 + 0x16u, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S1 + 0x06u);
            c.V0 = 0x37u;
            mem.WriteU16(c.A3 + 0x32u, (ushort)c.V0);
            mem.WriteU16(c.A3 + 0x2Eu, (ushort)c.V1);
            mem.WriteU16(c.A3 + 0x22u, (ushort)c.V1);
            // The left X halfwords (+0x08 and +0x20) get X in both cases. If facing +0x14 is zero,
            // the substep becomes 1 and the right X halfwords (+0x14 and +0x2C) get X+0x20;
            // otherwise the substep becomes 2 and they get X-0x20. For example, X = 100 gives 132
            // or 68.
            c.V0 = mem.ReadU16(c.S1 + 0x14u);
            if (c.V0 == 0u)
            {
                c.V0 = 2u;
            } else
            {
                c.V0 = 2u;
                c.V1 = mem.ReadU16(c.S1 + 0x02u);
                mem.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                mem.WriteU16(c.A3 + 0x20u, (ushort)c.V1);
                mem.WriteU16(c.A3 + 0x08u, (ushort)c.V1);
                c.V0 = mem.ReadU16(c.S1 + 0x02u);
                c.V0 -= 0x20u;
                goto L_80187224;
            }
            c.V1 = mem.ReadU16(c.S1 + 0x02u);
            c.V0 = 1u;
            mem.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
            mem.WriteU16(c.A3 + 0x20u, (ushort)c.V1);
            mem.WriteU16(c.A3 + 0x08u, (ushort)c.V1);
            c.V0 = mem.ReadU16(c.S1 + 0x02u);
            c.V0 += 0x20u;
L_80187224:
            mem.WriteU16(c.A3 + 0x2Cu, (ushort)c.V0);
            mem.WriteU16(c.A3 + 0x14u, (ushort)c.V0);
            goto L_8018730C;
        }
        // Substep 1 moves X per frame: +0x08 by +1, +0x14 by +8, +0x20 by -1 and +0x2C by +6.
        // Substep 2 below mirrors every sign. Neither substep advances +0x2E, so they repeat until
        // the animation returns zero and the entity is destroyed.
        c.A0 = c.A3;
        c.A1 = 7u;
        c.V0 = mem.ReadU16(c.A0 + 0x08u);
        c.V1 = mem.ReadU16(c.A0 + 0x14u);
        c.V0 += 1u;
        mem.WriteU16(c.A0 + 0x08u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A0 + 0x20u);
        c.V1 += 8u;
        mem.WriteU16(c.A0 + 0x14u, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.A0 + 0x2Cu);
        c.V0 -= 1u;
        mem.WriteU16(c.A0 + 0x20u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A0 + 0x0Au);
        c.V1 += 6u;
        goto L_80187314;
L_80187238:
        c.A1 = 7u;
        c.V0 = mem.ReadU16(c.A0 + 0x08u);
        c.V1 = mem.ReadU16(c.A0 + 0x14u);
        c.V0 -= 1u;
        mem.WriteU16(c.A0 + 0x08u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A0 + 0x20u);
        c.V1 -= 8u;
        mem.WriteU16(c.A0 + 0x14u, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.A0 + 0x2Cu);
        c.V0 += 1u;
        mem.WriteU16(c.A0 + 0x20u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A0 + 0x0Au);
        c.V1 -= 6u;
L_80187314:
        mem.WriteU16(c.A0 + 0x2Cu, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.A0 + 0x16u);
        c.V0 -= 3u;
        mem.WriteU16(c.A0 + 0x0Au, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A0 + 0x22u);
        c.V1 -= 10u;
        mem.WriteU16(c.A0 + 0x16u, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.A0 + 0x2Eu);
        c.V0 += 1u;
        c.V1 -= 1u;
        mem.WriteU16(c.A0 + 0x22u, (ushort)c.V0);
        mem.WriteU16(c.A0 + 0x2Eu, (ushort)c.V1);
        c.RA = 0x801A95BCu;
        RCHI_PrimDecreaseBrightness(c, m);
L_8018730C:
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x56u);
        c.At = 0x80180000u;
        c.At += c.V0;
        c.V0 = mem.ReadU8(c.At + 0x1818u);
        c.V1 = 0x80180000u;
        c.V1 += 0x17ECu;
        c.V0 <<= 2;
        c.V1 = c.V0 + c.V1;
        c.V0 = mem.ReadU8(c.V1);
        c.V1 += 1u;
        c.V0 <<= 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        mem.WriteU16(c.S1 + 0x10u, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.V1);
        c.V1 += 1u;
        c.V0 <<= 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        mem.WriteU16(c.S1 + 0x12u, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.V1);
        mem.WriteU8(c.S1 + 0x46u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.V1 + 0x1u);
        mem.WriteU8(c.S1 + 0x47u, (byte)c.V0);
L_80187320:
        c.RA = mem.ReadU32(c.SP + 0x44u);
        c.S2 = mem.ReadU32(c.SP + 0x40u);
        c.S1 = mem.ReadU32(c.SP + 0x3Cu);
        c.S0 = mem.ReadU32(c.SP + 0x38u);
        c.SP += 0x48u;
    }

    /// <summary>
    /// A0 points to a structure whose word at +0x00 links to a second record, and byte +0x2B of the
    /// first holds option bits. The results are colour bytes and four packed screen X/Y words at
    /// +0x08, +0x14, +0x20 and +0x2C of the first structure. The 0x90-byte frame holds a matrix at
    /// SP+0x58, a vector at SP+0x28, corner vectors at SP+0x38-0x57 and an angle copy at SP+0x78.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_UnkPrimHelper(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 0x90u;
        mem.WriteU32(c.SP + 0x80u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x8Cu, c.RA);
        mem.WriteU32(c.SP + 0x88u, c.S2);
        mem.WriteU32(c.SP + 0x84u, c.S1);
        // Eight bytes at 0x801A0000 - 0x6EE8 are copied to SP+0x78 with left/right partial word
        // loads and stores, which work at any alignment. This local copy is the angle input given
        // to RotMatrix.
        c.A1 = 0x801A0000u;
        c.A1 -= 0x6EE8u;
        c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3u);
        c.V0 = mem.ReadWordRight(c.V0, c.A1 + 0u);
        c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7u);
        c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4u);
        mem.WriteWordLeft(c.SP + 0x7Bu, c.V0);
        mem.WriteWordRight(c.SP + 0x78u, c.V0);
        mem.WriteWordLeft(c.SP + 0x7Fu, c.V1);
        mem.WriteWordRight(c.SP + 0x7Cu, c.V1);
        // Bit 0x08 moves the linked record. Halfwords +0x16 (low) and +0x14 (high) are joined in a
        // stack word, the word at +0x0C is added, and the sum is split back, so +0x14 absorbs the
        // carry. For example, 10 with 0xC000 plus 0x8000 gives 11 with 0x4000. The word at +0x08
        // then gains the word at +0x10.
        c.V0 = mem.ReadU8(c.S0 + 0x2Bu);
        c.V0 &= 0x8u;
        if (c.V0 == 0u)
        {
            c.A1 = c.SP + 0x78u;
        } else
        {
            c.A1 = c.SP + 0x78u;
            c.V0 = mem.ReadU32(c.S0 + 0x00u);
            c.V0 = mem.ReadU16(c.V0 + 0x14u);
            mem.WriteU16(c.SP + 0x12u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x00u);
            c.V0 = mem.ReadU16(c.V0 + 0x16u);
            mem.WriteU16(c.SP + 0x10u, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S0 + 0x00u);
            c.V0 = mem.ReadU32(c.SP + 0x10u);
            c.V1 = mem.ReadU32(c.V1 + 0x0Cu);
            c.V0 += c.V1;
            mem.WriteU32(c.SP + 0x10u, c.V0);
            c.V1 = mem.ReadU32(c.S0 + 0x00u);
            c.V0 = mem.ReadU16(c.SP + 0x12u);
            mem.WriteU16(c.V1 + 0x14u, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S0 + 0x00u);
            c.V0 = mem.ReadU16(c.SP + 0x10u);
            mem.WriteU16(c.V1 + 0x16u, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S0 + 0x00u);
            c.V0 = mem.ReadU32(c.V1 + 0x08u);
            c.A0 = mem.ReadU32(c.V1 + 0x10u);
            c.V0 += c.A0;
            mem.WriteU32(c.V1 + 0x08u, c.V0);
        }
        // The linked record's byte +0x2A is spread into bytes 4 to 6 of each 12-byte group. Each
        // gets the halfword (b<<8)|b at +0x04, +0x10, +0x1C and +0x28 and the byte itself two
        // bytes later; for example, 0x60 gives 0x6060.
        c.V0 = mem.ReadU32(c.S0 + 0x00u);
        c.A0 = c.A1;
        c.V1 = mem.ReadU8(c.V0 + 0x2Au);
        c.S1 = c.SP + 0x58u;
        c.V0 = c.V1 << 8;
        c.V0 |= c.V1;
        mem.WriteU16(c.S0 + 0x28u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 0x1Cu, (ushort)c.V0);
        mem.WriteU16(c.S0 + 0x10u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 0x04u, (ushort)c.V0);
        mem.WriteU8(c.S0 + 0x2Au, (byte)c.V1);
        mem.WriteU8(c.S0 + 0x1Eu, (byte)c.V1);
        mem.WriteU8(c.S0 + 0x12u, (byte)c.V1);
        mem.WriteU8(c.S0 + 0x06u, (byte)c.V1);
        // The translation vector is (0, 0, 0x400 - z), with z the s16 at +0x18; for example, z =
        // 0x100 gives 0x300. RotMatrix then fills the matrix from the copied angles.
        mem.WriteU32(c.SP + 0x28u, 0u);
        mem.WriteU32(c.SP + 0x2Cu, 0u);
        c.V0 = mem.ReadU32(c.S0 + 0x00u);
        c.A1 = c.S1;
        c.V1 = (uint)(short)mem.ReadU16(c.V0 + 0x18u);
        c.V0 = 0x400u;
        c.V0 -= c.V1;
        mem.WriteU32(c.SP + 0x30u, c.V0);
        c.RA = 0x801A9764u;
        SoTN_main.RotMatrix(c, m);
        // Bit 0x20 adds rotations about X by +0x2C and about Y by +0x2E, both sign-extended. The Z
        // rotation by +0x1A always follows.
        c.V0 = mem.ReadU8(c.S0 + 0x2Bu);
        c.V0 &= 0x20u;
        if (c.V0 != 0u)
        {
            c.V0 = mem.ReadU32(c.S0 + 0x00u);
            c.A0 = mem.ReadU16(c.V0 + 0x2Cu);
            c.A1 = c.S1;
            mem.WriteU16(c.SP + 0x20u, (ushort)c.A0);
            c.V0 = mem.ReadU32(c.S0 + 0x00u);
            c.A0 <<= 16;
            c.V0 = mem.ReadU16(c.V0 + 0x2Eu);
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU16(c.SP + 0x22u, (ushort)c.V0);
            c.RA = 0x801A97A4u;
            SoTN_main.RotMatrixX(c, m);
            c.A0 = (uint)(short)mem.ReadU16(c.SP + 0x22u);
            c.A1 = c.S1;
            c.RA = 0x801A97B0u;
            SoTN_main.RotMatrixY(c, m);
        }
        c.V0 = mem.ReadU32(c.S0 + 0x00u);
        c.V0 = mem.ReadU16(c.V0 + 0x1Au);
        c.A1 = c.S1;
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        mem.WriteU16(c.SP + 0x24u, (ushort)c.V0);
        c.RA = 0x801A97D0u;
        SoTN_main.RotMatrixZ(c, m);
        c.A0 = c.S1;
        // S2 keeps the address of the vector at SP+0x28, which TransMatrix copies into the matrix
        // here and ScaleMatrix may reuse.
        c.S2 = c.SP + 0x28u;
        c.A1 = c.S2;
        c.RA = 0x801A97E0u;
        SoTN_main.TransMatrix(c, m);
        c.V0 = mem.ReadU8(c.S0 + 0x2Bu);
        c.V0 &= 0x10u;
        // Bit 0x10 overwrites the vector after TransMatrix has already read it, giving scale x =
        // +0x20, y = +0x22 and z = 0x1000. In the GTE's 4.12 fixed point, 0x1000 is 1.0, so depth
        // stays unscaled.
        if (c.V0 == 0u)
        {
            c.A0 = c.S1;
        } else
        {
            c.A0 = c.S1;
            c.V0 = mem.ReadU32(c.S0 + 0x00u);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x20u);
            mem.WriteU32(c.SP + 0x28u, c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x00u);
            c.A1 = c.S2;
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 0x22u);
            c.V0 = 0x1000u;
            mem.WriteU32(c.SP + 0x30u, c.V0);
            mem.WriteU32(c.SP + 0x2Cu, c.V1);
            c.RA = 0x801A9824u;
            SoTN_main.ScaleMatrix(c, m);
        }
        // The matrix is loaded into the GTE, the projection distance is set to 0x400, and the
        // screen offset becomes (s16 +0x14, s16 +0x0A) of the linked record.
        c.A0 = c.S1;
        c.RA = 0x801A982Cu;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S1;
        c.RA = 0x801A9834u;
        SoTN_main.SetTransMatrix(c, m);
        c.A0 = 0x400u;
        c.RA = 0x801A983Cu;
        SoTN_main.SetGeomScreen(c, m);
        c.V0 = mem.ReadU32(c.S0 + 0x00u);
        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0x14u);
        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0x0Au);
        c.RA = 0x801A9854u;
        SoTN_main.SetGeomOffset(c, m);
        // Four z = 0 corners are built at SP+0x38, 0x40, 0x48 and 0x50: (-w/2,-h/2), (w/2,-h/2),
        // (-w/2,h/2) and (w/2,h/2), where w is the s16 at +0x1C and h the s16 at +0x1E. Adding the
        // sign bit before the arithmetic shift rounds toward zero, so w = 5 gives -2 and 2.
        c.V0 = mem.ReadU32(c.S0 + 0x00u);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x1Cu);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 += c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 0x38u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0 + 0x00u);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x1Eu);
        mem.WriteU16(c.SP + 0x3Cu, 0);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 += c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 0x3Au, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0 + 0x00u);
        c.V0 = mem.ReadU16(c.V0 + 0x1Cu);
        c.V0 <<= 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 += c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.SP + 0x40u, (ushort)c.V1);
        c.V0 = mem.ReadU32(c.S0 + 0x00u);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x1Eu);
        mem.WriteU16(c.SP + 0x44u, 0);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 += c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 0x42u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0 + 0x00u);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x1Cu);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 += c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 0x48u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0 + 0x00u);
        c.V1 = mem.ReadU16(c.V0 + 0x1Eu);
        mem.WriteU16(c.SP + 0x4Cu, 0);
        c.V1 <<= 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 += c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 0x4Au, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0 + 0x00u);
        c.V0 = mem.ReadU16(c.V0 + 0x1Cu);
        c.V0 <<= 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 += c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.SP + 0x50u, (ushort)c.V1);
        c.V0 = mem.ReadU32(c.S0 + 0x00u);
        c.V1 = mem.ReadU16(c.V0 + 0x1Eu);
        mem.WriteU16(c.SP + 0x54u, 0);
        c.V1 <<= 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 += c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 0x52u, (ushort)c.V0);
        // Each corner goes into data registers 0 and 1, then RTPS runs with a 12-bit shift. The
        // projected X/Y read from register 14 lands in +0x08, +0x14, +0x20 and +0x2C, in corner
        // order.
        c.V0 = c.SP + 0x38u;
        uint uread1 = mem.ReadU32(c.V0);
        ZalriVel.Runtime.Gte.Write(0, uread1);
        uint uread2 = mem.ReadU32(c.V0 + 0x00000004u);
        ZalriVel.Runtime.Gte.Write(1, uread2);
        ZalriVel.Runtime.Gte.Rtps(12, false);
        c.V0 = c.S0 + 0x08u;
        uint uread3 = ZalriVel.Runtime.Gte.Read(14);
        mem.WriteU32(c.V0, uread3);
        c.V0 = c.SP + 0x40u;
        uint uread4 = mem.ReadU32(c.V0);
        ZalriVel.Runtime.Gte.Write(0, uread4);
        uint uread5 = mem.ReadU32(c.V0 + 0x00000004u);
        ZalriVel.Runtime.Gte.Write(1, uread5);
        ZalriVel.Runtime.Gte.Rtps(12, false);
        c.V0 = c.S0 + 0x14u;
        uint uread6 = ZalriVel.Runtime.Gte.Read(14);
        mem.WriteU32(c.V0, uread6);
        c.V0 = c.SP + 0x48u;
        uint uread7 = mem.ReadU32(c.V0);
        ZalriVel.Runtime.Gte.Write(0, uread7);
        uint uread8 = mem.ReadU32(c.V0 + 0x00000004u);
        ZalriVel.Runtime.Gte.Write(1, uread8);
        ZalriVel.Runtime.Gte.Rtps(12, false);
        c.V0 = c.S0 + 0x20u;
        uint uread9 = ZalriVel.Runtime.Gte.Read(14);
        mem.WriteU32(c.V0, uread9);
        c.V0 = c.SP + 0x50u;
        uint uread10 = mem.ReadU32(c.V0);
        ZalriVel.Runtime.Gte.Write(0, uread10);
        uint uread11 = mem.ReadU32(c.V0 + 0x00000004u);
        ZalriVel.Runtime.Gte.Write(1, uread11);
        ZalriVel.Runtime.Gte.Rtps(12, false);
        c.V0 = c.S0 + 0x2Cu;
        uint uread12 = ZalriVel.Runtime.Gte.Read(14);
        mem.WriteU32(c.V0, uread12);
        // Restores S0-S2 and RA and releases the 0x90-byte frame.
        c.RA = mem.ReadU32(c.SP + 0x8Cu);
        c.S2 = mem.ReadU32(c.SP + 0x88u);
        c.S1 = mem.ReadU32(c.SP + 0x84u);
        c.S0 = mem.ReadU32(c.SP + 0x80u);
        c.SP += 0x90u;
    }
}
