/*
 * Updates three kinds of entity once per frame, each given the entity's address in A0 and acting
 * through the CpuContext registers and the PSMemory address space. The first two read a step
 * halfword at entity offset 44: on step 0 they ask an indirect routine for an index into a table
 * of 52-byte slots at 0x80086FEC, store it at entity +100, and seed the entity and its slot(s); on
 * step 1 they move the entity and rewrite those slots, and any other step just returns. The third
 * copies a 20-byte record chosen by entity +48 on step 0 and animates on every call. The first two
 * share the globals at 0x80072F76 and 0x80072F78, which each sets when entity byte +72 is nonzero.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rcen
{
    /// <summary>
    /// Drives one orb entity. S1 holds the entity address from the prologue to the end. Step 0 aims
    /// it, step 1 steers it, updates its slot and may destroy it, and any other step only returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_EntitySoulStealOrb(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        // Saves S0, S1 and RA in a 32-byte frame. Every path leaves through label_0002_0E84, which
        // restores them, so any early exit must jump there.
        c.SP -= 32u;
        p.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        p.WriteU32(c.SP + 24u, c.RA);
        p.WriteU32(c.SP + 16u, c.S0);
        // Step dispatch on the halfword at +44. V1 is set to 0x10 before the step-1 jump because
        // label_0002_0B8C compares its frame counter against it.
        c.V1 = p.ReadU16(c.S1 + 44u);
        if (c.V1 == 0u)
        {
            c.V0 = 0x1u;
        }
        else
        {
            c.V0 = 0x1u;
            if (c.V1 == c.V0)
            {
                c.V1 = 0x10u;
                goto label_0002_0B8C;
            }
            c.V1 = 0x10u;
            goto label_0002_0E84;
        }
        // Step 0: calls the routine whose address is stored at 0x80040000-0x3848 with A0=4 and
        // A1=1. The result is sign-extended from 16 bits, and -1 sends the entity straight to
        // destruction.
        c.A0 = 0x4u;
        c.V0 = 0x80040000u;
        c.V0 = p.ReadU32(c.V0 - 0x3848u);
        c.A1 = 0x1u;
        c.RA = 0x801AA8E0u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.S0 == c.V0)
        {
            goto label_0002_0B78;
        }
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x504u;
        c.RA = 0x801AA904u;
        Dispatcher.Call(c, m, 0x801A4594u);
        c.A0 = c.S1;
        c.A1 = 0x80070000u;
        c.A1 = c.A1 + 0x33D8u;
        // Shifts and adds give index*52: 3s, then 12s, then 13s, then 52s. For example, index 3
        // gives byte 156, so the halfword 8 lands at offset 50 of that slot (0x8008701E =
        // 0x80086FEC + 50).
        c.V0 = c.S0 << 1;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x8u;
        c.At = 0x80080000u;
        c.At = c.At + c.V0;
        p.WriteU16(c.At + 0x701Eu, (ushort)c.V1);
        // Keeps the slot index at +100 for step 1, clears +84 and sets bit 0x800000 in the flags
        // word at +52.
        c.V0 = p.ReadU32(c.S1 + 52u);
        c.V1 = 0x800000u;
        p.WriteU32(c.S1 + 100u, c.S0);
        p.WriteU16(c.S1 + 84u, (ushort)0);
        c.V0 = c.V0 | c.V1;
        p.WriteU32(c.S1 + 52u, c.V0);
        c.RA = 0x801AA950u;
        RCEN_GetAngleBetweenEntities(c, m);
        c.S0 = c.V0;
        c.V1 = (uint)(short)p.ReadU16(c.S1 + 6u);
        c.A0 = 0x80070000u;
        c.A0 = (uint)(short)p.ReadU16(c.A0 + 0x33DAu);
        // A2 is 1 when y (+6) is below 0x71. V1 is 1 when x (+2) is left of that entity's x at
        // 0x800733DA. A1 ends as 1 exactly when the two tests agree: for example, y=0x50 with x to
        // the left gives 1, and y=0x50 with x to the right gives 0.
        c.A2 = (uint)((int)c.V1 < 0x71 ? 1 : 0);
        c.V1 = (uint)(short)p.ReadU16(c.S1 + 2u);
        c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
        if (c.V1 == 0u)
        {
            c.A1 = c.A2 ^ 1u;
        }
        else
        {
            c.A1 = c.A2 ^ 1u;
            c.A1 = c.A2;
        }
        c.V0 = c.A1 & 0xFFFFu;
        // The low three bits of the value from 0x801A046C pick one of eight halfwords at
        // 0x8018149C. That offset is subtracted from the angle when A1 is 1 and added otherwise.
        if (c.V0 != 0u)
        {
            c.RA = 0x801AA990u;
            Dispatcher.Call(c, m, 0x801A046Cu);
            c.V0 = c.V0 & 0x7u;
            c.V0 = c.V0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU16(c.At + 0x149Cu);
            c.V0 = c.S0 - c.V0;
        }
        else
        {
            c.RA = 0x801AA9B4u;
            Dispatcher.Call(c, m, 0x801A046Cu);
            c.V0 = c.V0 & 0x7u;
            c.V0 = c.V0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU16(c.At + 0x149Cu);
            c.V0 = c.V0 + c.S0;
        }
        // Stores the heading at +124, the value 0x400 at +128, and clears +126 and the flag at
        // +60. The step at +44 is not changed here.
        p.WriteU16(c.S1 + 124u, (ushort)c.V0);
        c.V0 = 0x400u;
        p.WriteU16(c.S1 + 128u, (ushort)c.V0);
        p.WriteU16(c.S1 + 126u, (ushort)0);
        p.WriteU16(c.S1 + 60u, (ushort)0);
        goto label_0002_0E84;
      label_0002_0B8C:
        c.V0 = p.ReadU16(c.S1 + 130u);
        c.V0 = c.V0 + 1u;
        p.WriteU16(c.S1 + 130u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.V0 != c.V1)
        {
            c.V0 = 0x1u;
        }
        else
        {
            c.V0 = 0x1u;
            p.WriteU16(c.S1 + 60u, (ushort)c.V0);
        }
        // A nonzero byte at +72 ends the orb. If 0x80072F76 is still zero, it becomes 1 and
        // 0x80072F78 becomes 8. Control then falls into the same destroy path used when step 0
        // cannot get a slot.
        c.V0 = p.ReadU8(c.S1 + 72u);
        if (c.V0 == 0u)
        {
            goto label_0002_0D2C;
        }
        c.V1 = 0x80070000u;
        c.V1 = c.V1 + 0x2F76u;
        c.V0 = p.ReadU16(c.V1);
        if (c.V0 != 0u)
        {
            c.V0 = 0x1u;
        }
        else
        {
            c.V0 = 0x1u;
            p.WriteU16(c.V1, (ushort)c.V0);
            c.V0 = 0x8u;
            c.At = 0x80070000u;
            p.WriteU16(c.At + 0x2F78u, (ushort)c.V0);
        }
      label_0002_0B78:
        c.A0 = c.S1;
        c.RA = 0x801AAA4Cu;
        DestroyEntity_rcen(c, m);
        goto label_0002_0E84;
      label_0002_0D2C:
        c.V0 = (uint)(short)p.ReadU16(c.S1 + 26u);
        c.V0 = (uint)((int)c.V0 < 0x100 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = p.ReadU16(c.S1 + 28u);
            c.V0 = c.V0 + 16u;
            p.WriteU16(c.S1 + 28u, (ushort)c.V0);
            p.WriteU16(c.S1 + 26u, (ushort)c.V0);
        }
        // +126 grows by 2 up to 0x200, and +128 grows by 4 from its setup value of 0x400 up to
        // 0x800. Each is tested before it is added to, so both stop at exactly those values.
        c.V0 = p.ReadU16(c.S1 + 126u);
        c.V0 = (uint)(c.V0 < 0x200u ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = p.ReadU16(c.S1 + 126u);
            c.V0 = c.V0 + 2u;
            p.WriteU16(c.S1 + 126u, (ushort)c.V0);
        }
        c.V0 = p.ReadU16(c.S1 + 128u);
        c.V0 = (uint)(c.V0 < 0x800u ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = p.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 + 4u;
            p.WriteU16(c.S1 + 128u, (ushort)c.V0);
        }
        c.A1 = 0x80070000u;
        c.A1 = c.A1 + 0x33D8u;
        c.A0 = c.S1;
        c.RA = 0x801AAAD4u;
        // Recomputes the angle toward 0x800733D8. GetNormalizedAngle gets A0=+126, A1=the current
        // heading at +124 and A2=that angle, and its result becomes the new heading. The heading
        // and +128 are then passed to UnkEntityFunc0.
        RCEN_GetAngleBetweenEntities(c, m);
        c.A0 = p.ReadU16(c.S1 + 126u);
        c.A1 = p.ReadU16(c.S1 + 124u);
        c.A2 = c.V0 & 0xFFFFu;
        c.RA = 0x801AAAE4u;
        RCEN_GetNormalizedAngle(c, m);
        c.A1 = p.ReadU16(c.S1 + 128u);
        c.A0 = c.V0 & 0xFFFFu;
        p.WriteU16(c.S1 + 124u, (ushort)c.V0);
        c.RA = 0x801AAAF4u;
        RCEN_UnkEntityFunc0(c, m);
        c.A0 = c.S1;
        c.RA = 0x801AAAFCu;
        func_801A3C38(c, m);
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x150Cu;
        // S0 is set to the start of the orb's slot, 0x80086FEC + 52*index, using the index saved
        // at +100. It is computed before AnimateEntity (A0=0x8018150C, A1=orb) and used after it.
        c.V1 = p.ReadU32(c.S1 + 100u);
        c.A1 = c.S1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6FECu;
        c.S0 = c.V0 + c.V1;
        c.RA = 0x801AAB30u;
        RCEN_AnimateEntity(c, m);
        // Sets slot +26 to 0x18 and slot +14 to 0x194.
        c.V0 = 0x18u;
        p.WriteU16(c.S0 + 26u, (ushort)c.V0);
        c.V0 = 0x194u;
        p.WriteU16(c.S0 + 14u, (ushort)c.V0);
        // The table at 0x801814AC holds groups of eight halfwords. The offset (n*8-8)*2 selects
        // group n-1 for n at +86; for example, n=3 gives byte offset 32.
        c.V0 = p.ReadU16(c.S1 + 86u);
        c.V1 = 0x80180000u;
        c.V1 = c.V1 + 0x14ACu;
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 - 8u;
        c.V0 = c.V0 & 0xFFFFu;
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        // Builds the corners x0=x+t0, y0=y+t1, x1=x0+t2 and y1=y0+t3. The x/y pairs go to slot
        // +8/+10 as (x0,y0), +20/+22 as (x1,y0), +32/+34 as (x0,y1) and +44/+46 as (x1,y1).
        c.V1 = p.ReadU16(c.S1 + 2u);
        c.A0 = p.ReadU16(c.V0);
        c.V0 = c.V0 + 2u;
        c.V1 = c.V1 + c.A0;
        p.WriteU16(c.S0 + 32u, (ushort)c.V1);
        p.WriteU16(c.S0 + 8u, (ushort)c.V1);
        c.V1 = p.ReadU16(c.S1 + 6u);
        c.A0 = p.ReadU16(c.V0);
        c.V0 = c.V0 + 2u;
        c.V1 = c.V1 + c.A0;
        p.WriteU16(c.S0 + 22u, (ushort)c.V1);
        p.WriteU16(c.S0 + 10u, (ushort)c.V1);
        c.V1 = p.ReadU16(c.S0 + 8u);
        c.A0 = p.ReadU16(c.V0);
        c.V0 = c.V0 + 2u;
        c.V1 = c.V1 + c.A0;
        p.WriteU16(c.S0 + 44u, (ushort)c.V1);
        p.WriteU16(c.S0 + 20u, (ushort)c.V1);
        c.V1 = p.ReadU16(c.S0 + 10u);
        c.A0 = p.ReadU16(c.V0);
        c.V0 = c.V0 + 2u;
        c.V1 = c.V1 + c.A0;
        p.WriteU16(c.S0 + 46u, (ushort)c.V1);
        p.WriteU16(c.S0 + 34u, (ushort)c.V1);
        // The low bytes of entries 4 to 7, read 2 bytes apart, fill the byte pairs in the same
        // corner order: (b4,b5) at 12/13, (b6,b5) at 24/25, (b4,b7) at 36/37 and (b6,b7) at 48/49.
        c.V1 = p.ReadU8(c.V0);
        c.V0 = c.V0 + 2u;
        p.WriteU8(c.S0 + 36u, (byte)c.V1);
        p.WriteU8(c.S0 + 12u, (byte)c.V1);
        c.V1 = p.ReadU8(c.V0);
        c.V0 = c.V0 + 2u;
        p.WriteU8(c.S0 + 25u, (byte)c.V1);
        p.WriteU8(c.S0 + 13u, (byte)c.V1);
        c.V1 = p.ReadU8(c.V0);
        p.WriteU8(c.S0 + 48u, (byte)c.V1);
        p.WriteU8(c.S0 + 24u, (byte)c.V1);
        c.V0 = p.ReadU8(c.V0 + 2u);
        p.WriteU8(c.S0 + 49u, (byte)c.V0);
        p.WriteU8(c.S0 + 37u, (byte)c.V0);
        // Copies entity +36 into slot +38 and clears slot +50, which step 0 had set to 8.
        c.V0 = p.ReadU16(c.S1 + 36u);
        p.WriteU16(c.S0 + 38u, (ushort)c.V0);
        p.WriteU16(c.S0 + 50u, (ushort)0);
      label_0002_0E84:
        c.RA = p.ReadU32(c.SP + 24u);
        c.S1 = p.ReadU32(c.SP + 20u);
        c.S0 = p.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Drives a blood burst. Step 0 seeds twelve consecutive slots starting at the reserved index,
    /// and step 1 counts down a lifetime, moves the entity and advances each slot. Any other step
    /// only returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_EntityEnemyBlood(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        // Saves S0 to S4 and RA in a 40-byte frame. Every path ends at label_0003_0C64, which
        // restores them.
        c.SP -= 40u;
        p.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        p.WriteU32(c.SP + 36u, c.RA);
        p.WriteU32(c.SP + 32u, c.S4);
        p.WriteU32(c.SP + 28u, c.S3);
        p.WriteU32(c.SP + 24u, c.S2);
        p.WriteU32(c.SP + 16u, c.S0);
        c.V1 = p.ReadU16(c.S1 + 44u);
        if (c.V1 == 0u)
        {
            c.V0 = 0x1u;
        }
        else
        {
            c.V0 = 0x1u;
            if (c.V1 != c.V0)
            {
                goto label_0003_0C64;
            }
            goto label_0003_08FC;
        }
        // Calls the routine whose address is stored at 0x80040000-0x3820 with A0=0x11 and A1=0xC.
        // A result of -1 after 16-bit sign extension destroys the entity.
        c.A0 = 0x11u;
        c.V0 = 0x80040000u;
        c.V0 = p.ReadU32(c.V0 - 0x3820u);
        c.A1 = 0xCu;
        c.RA = 0x801AAC80u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S2 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.S2 == c.V0)
        {
            goto label_0003_0B00;
        }
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x504u;
        c.S3 = 0x300u;
        c.RA = 0x801AACA4u;
        Dispatcher.Call(c, m, 0x801A4594u);
        // S0 = 0x8008701E + 52*index, which is offset 50 of the first slot, so the negative
        // offsets below reach that slot's fields; for example, S0-42 is slot offset 8. S2 counts
        // 12 slots, S3 starts the angle offset at 0x300, and S4 (entity +48) picks the direction.
        c.A0 = 0x80080000u;
        c.A0 = c.A0 + 0x701Eu;
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        p.WriteU32(c.S1 + 100u, c.S2);
        c.S2 = 0xCu;
        c.V0 = c.V0 << 2;
        c.S0 = c.V0 + c.A0;
        // Sets the entity fields: +60 to 1, the step-1 lifetime at +124 to 0x30, byte +71 to 8,
        // +36 to 0xC0 and bit 0x800000 in +52.
        c.S4 = p.ReadU16(c.S1 + 48u);
        c.V0 = 0x1u;
        p.WriteU16(c.S1 + 60u, (ushort)c.V0);
        c.V0 = 0x30u;
        p.WriteU16(c.S1 + 124u, (ushort)c.V0);
        c.V0 = 0x8u;
        p.WriteU8(c.S1 + 71u, (byte)c.V0);
        c.V0 = 0xC0u;
        p.WriteU16(c.S1 + 36u, (ushort)c.V0);
        c.V0 = p.ReadU32(c.S1 + 52u);
        c.V1 = 0x800000u;
        p.WriteU16(c.S1 + 84u, (ushort)0);
        p.WriteU8(c.S1 + 70u, (byte)0);
        c.V0 = c.V0 | c.V1;
        p.WriteU32(c.S1 + 52u, c.V0);
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.RA = 0x801AAD10u;
            // Each slot's x and y at +8 and +10 are the entity's x and y plus (r&7)-5, which
            // ranges from -5 to +2, with r coming from 0x801A046C.
            Dispatcher.Call(c, m, 0x801A046Cu);
            c.V0 = c.V0 & 0x7u;
            c.V1 = p.ReadU16(c.S1 + 2u);
            c.V0 = c.V0 - 5u;
            c.V1 = c.V1 + c.V0;
            p.WriteU16(c.S0 - 42u, (ushort)c.V1);
            c.RA = 0x801AAD28u;
            Dispatcher.Call(c, m, 0x801A046Cu);
            c.V1 = 0x4u;
            c.V0 = c.V0 & 0x7u;
            c.A0 = p.ReadU16(c.S1 + 6u);
            c.V0 = c.V0 - 5u;
            // Clears slot words +16 and +20 and sets bytes +12 and +13 to 4.
            p.WriteU32(c.S0 - 34u, 0u);
            p.WriteU32(c.S0 - 30u, 0u);
            p.WriteU8(c.S0 - 38u, (byte)c.V1);
            p.WriteU8(c.S0 - 37u, (byte)c.V1);
            c.A0 = c.A0 + c.V0;
            // The angle is 0xCC0+S3 when S4 is nonzero and 0xB40-S3 otherwise. S3 drops by 64 per
            // slot, so the first slot gets 0xFC0 or 0x840 and the twelfth gets 0xD00 or 0xB00. A1
            // is (r&0xF)*16+0x180, which ranges from 0x180 to 0x270.
            if (c.S4 == 0u)
            {
                p.WriteU16(c.S0 - 40u, (ushort)c.A0);
            }
            else
            {
                p.WriteU16(c.S0 - 40u, (ushort)c.A0);
                c.RA = 0x801AAD5Cu;
                Dispatcher.Call(c, m, 0x801A046Cu);
                c.A0 = c.S3 + 0xCC0u;
                goto label_0003_0A20;
            }
            c.RA = 0x801AAD6Cu;
            Dispatcher.Call(c, m, 0x801A046Cu);
            c.A0 = 0xB40u;
            c.A0 = c.A0 - c.S3;
          label_0003_0A20:
            c.V0 = c.V0 & 0xFu;
            c.V0 = c.V0 << 4;
            c.A1 = c.V0 + 0x180u;
            c.RA = 0x801AAD84u;
            RCEN_UnkEntityFunc0(c, m);
            // After UnkEntityFunc0, the entity words at +8 and +12 are copied into slot +24 and
            // +28.
            c.V0 = p.ReadU32(c.S1 + 8u);
            p.WriteU32(c.S0 - 26u, c.V0);
            c.V0 = p.ReadU32(c.S1 + 12u);
            c.A0 = p.ReadU32(c.S0 - 26u);
            // Slot +40 is -(slot+24 / 64), truncated toward zero, because 63 is added before the
            // arithmetic shift when the value is negative. For example, -100 becomes -37, which
            // shifts to -1 and is stored as 1.
            if ((int)c.A0 >= 0)
            {
                p.WriteU32(c.S0 - 22u, c.V0);
            }
            else
            {
                p.WriteU32(c.S0 - 22u, c.V0);
                c.A0 = c.A0 + 63u;
            }
            // Slot +44 is 0xC00 minus slot+28/48, truncated. The high word of the product with
            // 0x2AAAAAAB, shifted right by 3, with the sign bit subtracted, gives the quotient: 96
            // gives a high word of 16, then 2, so 0xBFE is stored.
            c.V0 = 0x2AAA0000u;
            c.V1 = p.ReadU32(c.S0 - 22u);
            c.V0 = c.V0 | 0xAAABu;
            long product = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.S3 = c.S3 - 64u;
            c.S2 = c.S2 - 1u;
            c.V0 = (uint)((int)c.A0 >> 6);
            c.V0 = 0u - c.V0;
            c.V1 = (uint)((int)c.V1 >> 31);
            p.WriteU32(c.S0 - 10u, c.V0);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.V0 - c.V1;
            c.V0 = 0u - c.V0;
            c.V0 = c.V0 + 0xC00u;
            p.WriteU32(c.S0 - 6u, c.V0);
            c.RA = 0x801AADECu;
            Dispatcher.Call(c, m, 0x801A046Cu);
            // Sets slot +32 and +34 to (r&7)+7, a range of 7 to 14, slot bytes +4, +5 and +6 to
            // 0x80, 0 and 0x10, +38 to entity +36, and +50 to 2.
            c.V0 = c.V0 & 0x7u;
            c.V0 = c.V0 + 7u;
            p.WriteU16(c.S0 - 16u, (ushort)c.V0);
            p.WriteU16(c.S0 - 18u, (ushort)c.V0);
            c.V0 = 0x80u;
            p.WriteU8(c.S0 - 46u, (byte)c.V0);
            c.V0 = 0x10u;
            p.WriteU8(c.S0 - 44u, (byte)c.V0);
            p.WriteU8(c.S0 - 45u, (byte)0);
            c.V1 = p.ReadU16(c.S1 + 36u);
            c.V0 = 0x2u;
            p.WriteU16(c.S0, (ushort)c.V0);
            if (c.S2 == 0u)
            {
                p.WriteU16(c.S0 - 12u, (ushort)c.V1);
                break;
            }
            p.WriteU16(c.S0 - 12u, (ushort)c.V1);
            c.S0 = c.S0 + 0x34u;
        }
        // With S4 nonzero, entity +8 becomes 0x14000 and +128 becomes -0x200. Otherwise +8 becomes
        // -0x14000 and +128 becomes 0x200. Step 1 adds +128 into +8, so the magnitude falls by
        // 0x200 on each active frame.
        if (c.S4 == 0u)
        {
            c.V0 = 0x10000u;
        }
        else
        {
            c.V0 = 0x10000u;
            c.V0 = c.V0 | 0x4000u;
            p.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = 0xFFFFFE00u;
            goto label_0003_0B78;
        }
        c.V0 = 0xFFFE0000u;
        c.V0 = c.V0 | 0xC000u;
        p.WriteU32(c.S1 + 8u, c.V0);
        c.V0 = 0x200u;
      label_0003_0B78:
        p.WriteU32(c.S1 + 128u, c.V0);
        p.WriteU32(c.S1 + 12u, 0u);
        goto label_0003_0C64;
      label_0003_08FC:
        c.V0 = p.ReadU16(c.S1 + 124u);
        c.V0 = c.V0 - 1u;
        p.WriteU16(c.S1 + 124u, (ushort)c.V0);
        c.V0 = c.V0 & 0xFFFFu;
        if (c.V0 != 0u)
        {
            goto label_0003_09A8;
        }
      label_0003_0B00:
        c.A0 = c.S1;
        c.RA = 0x801AAE84u;
        DestroyEntity_rcen(c, m);
        goto label_0003_0C64;
      label_0003_09A8:
        c.V0 = p.ReadU16(c.S1 + 60u);
        if (c.V0 == 0u)
        {
            c.V1 = 0x2000000u;
        }
        else
        {
            c.V1 = 0x2000000u;
            c.V0 = 0x80070000u;
            c.V0 = p.ReadU32(c.V0 + 0x2F2Cu);
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0u)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                // S0 keeps x from before func_801A3C38. The absolute change in x, taken from the
                // low 16 bits, is added to +126 while +124 is at least 17, and bytes +70 and +71
                // become +126/2 and +126/4+8; for example, 40 gives 20 and 18. Below 17, +60 is
                // cleared instead.
                c.V0 = p.ReadU32(c.S1 + 8u);
                c.V1 = p.ReadU32(c.S1 + 128u);
                c.S0 = p.ReadU16(c.S1 + 2u);
                c.V0 = c.V0 + c.V1;
                p.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 0x801AAECCu;
                func_801A3C38(c, m);
                c.V0 = p.ReadU16(c.S1 + 2u);
                c.V1 = c.S0 - c.V0;
                c.V0 = c.V1 << 16;
                if ((int)c.V0 >= 0)
                {
                    c.S0 = c.V1;
                }
                else
                {
                    c.S0 = c.V1;
                    c.S0 = 0u - c.V1;
                }
                c.V0 = p.ReadU16(c.S1 + 124u);
                c.V0 = (uint)(c.V0 < 0x11u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = p.ReadU16(c.S1 + 126u);
                    c.V0 = c.S0 + c.V0;
                    p.WriteU16(c.S1 + 126u, (ushort)c.V0);
                    c.V0 = p.ReadU16(c.S1 + 126u);
                    c.V1 = p.ReadU16(c.S1 + 126u);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 >> 2;
                    c.V1 = c.V1 + 8u;
                    p.WriteU8(c.S1 + 70u, (byte)c.V0);
                    p.WriteU8(c.S1 + 71u, (byte)c.V1);
                }
                else
                {
                    p.WriteU16(c.S1 + 60u, (ushort)0);
                }
                // A zero byte at +72 skips straight to the slot update and leaves +60 set.
                // Otherwise, if 0x80072F76 is zero, it is set to 1, 0x80072F78 is set to 8, and
                // the routine stored at 0x80040000-0x379C is called with A0=0x3C and A1=4. A
                // nonzero result doubles 0x80072F78 to 16.
                c.V0 = p.ReadU8(c.S1 + 72u);
                if (c.V0 == 0u)
                {
                    goto label_0003_0B08;
                }
                c.V1 = 0x80070000u;
                c.V1 = c.V1 + 0x2F76u;
                c.V0 = p.ReadU16(c.V1);
                if (c.V0 != 0u)
                {
                    c.A0 = 0x3Cu;
                }
                else
                {
                    c.A0 = 0x3Cu;
                    c.V0 = 0x1u;
                    p.WriteU16(c.V1, (ushort)c.V0);
                    c.V1 = 0x80040000u;
                    c.V1 = p.ReadU32(c.V1 - 0x379Cu);
                    c.V0 = 0x8u;
                    c.At = 0x80070000u;
                    p.WriteU16(c.At + 0x2F78u, (ushort)c.V0);
                    c.A1 = 0x4u;
                    c.RA = 0x801AAF7Cu;
                    Dispatcher.Call(c, m, c.V1);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0x80070000u;
                        c.V0 = p.ReadU16(c.V0 + 0x2F78u);
                        c.V0 = c.V0 << 1;
                        c.At = 0x80070000u;
                        p.WriteU16(c.At + 0x2F78u, (ushort)c.V0);
                    }
                }
                c.V1 = 0x80070000u;
                c.V1 = c.V1 + 0x2F30u;
                c.V0 = p.ReadU32(c.V1);
                c.V0 = c.V0 + 1u;
                p.WriteU32(c.V1, c.V0);
            }
            p.WriteU16(c.S1 + 60u, (ushort)0);
        }
      label_0003_0B08:
        c.A0 = 0x80080000u;
        c.A0 = c.A0 + 0x700Cu;
        c.V1 = p.ReadU32(c.S1 + 100u);
        c.S2 = 0xCu;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.A2 = c.V0 + c.A0;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // For each slot, copies +8/+10 into +18/+22 and writes +8/+10 back unchanged. It adds
            // +40 into +24 and +44 into +28, then adds the new +24 into +16 and the new +28 into
            // +20. The second-level sums therefore change by a growing amount each frame.
            c.V0 = p.ReadU16(c.A2 - 24u);
            c.V1 = p.ReadU16(c.A2 - 22u);
            c.A0 = p.ReadU32(c.A2 + 8u);
            c.A1 = p.ReadU32(c.A2 + 12u);
            p.WriteU16(c.A2 - 14u, (ushort)c.V0);
            c.V0 = p.ReadU32(c.A2 - 8u);
            p.WriteU16(c.A2 - 10u, (ushort)c.V1);
            c.V1 = p.ReadU32(c.A2 - 4u);
            c.V0 = c.V0 + c.A0;
            p.WriteU32(c.A2 - 8u, c.V0);
            c.V0 = p.ReadU32(c.A2 - 16u);
            c.A0 = p.ReadU32(c.A2 - 8u);
            c.V1 = c.V1 + c.A1;
            p.WriteU32(c.A2 - 4u, c.V1);
            c.V1 = p.ReadU32(c.A2 - 12u);
            c.A1 = p.ReadU32(c.A2 - 4u);
            c.V0 = c.V0 + c.A0;
            p.WriteU32(c.A2 - 16u, c.V0);
            c.A0 = p.ReadU16(c.A2 - 14u);
            c.V0 = p.ReadU16(c.A2);
            c.V1 = c.V1 + c.A1;
            p.WriteU32(c.A2 - 12u, c.V1);
            c.V1 = p.ReadU16(c.A2 - 10u);
            // Decrements the countdown at slot +32. When its low half reaches zero and byte +12 is
            // nonzero, +12 and +13 drop by 1, and +8/+10 gain 1 whenever the new +12 is even. +32
            // is then reloaded from +34. Starting from 4, this gives two increments over four
            // expiries; once +12 is zero, +32 is no longer reloaded.
            c.V0 = c.V0 - 1u;
            p.WriteU16(c.A2, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            p.WriteU16(c.A2 - 24u, (ushort)c.A0);
            if (c.V0 != 0u)
            {
                p.WriteU16(c.A2 - 22u, (ushort)c.V1);
            }
            else
            {
                p.WriteU16(c.A2 - 22u, (ushort)c.V1);
                c.V0 = p.ReadU8(c.A2 - 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = p.ReadU8(c.A2 - 19u);
                    c.V1 = p.ReadU8(c.A2 - 20u);
                    c.V0 = c.V0 - 1u;
                    c.V1 = c.V1 + 255u;
                    p.WriteU8(c.A2 - 20u, (byte)c.V1);
                    c.V1 = c.V1 & 1u;
                    if (c.V1 != 0u)
                    {
                        p.WriteU8(c.A2 - 19u, (byte)c.V0);
                    }
                    else
                    {
                        p.WriteU8(c.A2 - 19u, (byte)c.V0);
                        c.V0 = p.ReadU16(c.A2 - 24u);
                        c.V1 = p.ReadU16(c.A2 - 22u);
                        c.V0 = c.V0 + 1u;
                        c.V1 = c.V1 + 1u;
                        p.WriteU16(c.A2 - 24u, (ushort)c.V0);
                        p.WriteU16(c.A2 - 22u, (ushort)c.V1);
                    }
                    c.V0 = p.ReadU16(c.A2 + 2u);
                    p.WriteU16(c.A2, (ushort)c.V0);
                }
            }
            // Stops after the twelfth slot, advancing A2 by 52 per slot.
            c.S2 = c.S2 - 1u;
            if (c.S2 == 0u)
            {
                break;
            }
            c.A2 = c.A2 + 0x34u;
        }
        c.A2 = c.A2 + 0x34u;
      label_0003_0C64:
        c.RA = p.ReadU32(c.SP + 36u);
        c.S4 = p.ReadU32(c.SP + 32u);
        c.S3 = p.ReadU32(c.SP + 28u);
        c.S2 = p.ReadU32(c.SP + 24u);
        c.S1 = p.ReadU32(c.SP + 20u);
        c.S0 = p.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
    }

    /// <summary>
    /// Animates a foreground piece whose 20-byte record is chosen by +48. The record is copied into
    /// the entity only when the step at +44 is zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_EntityRoomForeground(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP -= 32u;
        p.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 24u, c.RA);
        p.WriteU32(c.SP + 20u, c.S1);
        // S1 = 0x80181530 + 20*(+48), computed as 5v and then times 4; for example, 3 gives
        // 0x8018156C.
        c.V1 = p.ReadU16(c.S0 + 48u);
        c.A0 = p.ReadU16(c.S0 + 44u);
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80180000u;
        c.V1 = c.V1 + 0x1530u;
        // Only step 0 runs the setup: it calls 0x801A4594 with A0=0x8018054C, then copies the
        // record into the entity.
        if (c.A0 != 0u)
        {
            c.S1 = c.V0 + c.V1;
        }
        else
        {
            c.S1 = c.V0 + c.V1;
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x54Cu;
            c.RA = 0x801AB120u;
            Dispatcher.Call(c, m, 0x801A4594u);
            // Copies record halfwords +0, +2, +4 and +6 to entity +84, +36, +90 and +22, and
            // record bytes +8 and +10 to +25 and +24.
            c.V0 = p.ReadU16(c.S1);
            p.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S1 + 2u);
            p.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S1 + 4u);
            p.WriteU16(c.S0 + 90u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S1 + 6u);
            p.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = p.ReadU8(c.S1 + 8u);
            p.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.V0 = p.ReadU8(c.S1 + 10u);
            p.WriteU8(c.S0 + 24u, (byte)c.V0);
            // Record word +12 replaces the flags at +52 only when it is nonzero; zero keeps the
            // current flags.
            c.V0 = p.ReadU32(c.S1 + 12u);
            if (c.V0 != 0u)
            {
                p.WriteU32(c.S0 + 52u, c.V0);
            }
            // For +48 of 5 or more, sets +30 to 0x800 and ORs 4 into byte +25. This comes after
            // the record copy so the bit is not overwritten.
            c.V0 = p.ReadU16(c.S0 + 48u);
            c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V1 = 0x800u;
            }
            else
            {
                c.V1 = 0x800u;
                c.V0 = p.ReadU8(c.S0 + 25u);
                p.WriteU16(c.S0 + 30u, (ushort)c.V1);
                c.V0 = c.V0 | 0x4u;
                p.WriteU8(c.S0 + 25u, (byte)c.V0);
            }
        }
        // Runs on every call, including the first: AnimateEntity receives record word +16 in A0
        // and the entity in A1.
        c.A0 = p.ReadU32(c.S1 + 16u);
        c.A1 = c.S0;
        c.RA = 0x801AB1ACu;
        RCEN_AnimateEntity(c, m);
        // Restores RA, S1 and S0 and releases the 32-byte frame.
        c.RA = p.ReadU32(c.SP + 24u);
        c.S1 = p.ReadU32(c.SP + 20u);
        c.S0 = p.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
}
