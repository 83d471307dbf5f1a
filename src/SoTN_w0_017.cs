/*
 * Static routines for one weapon's entity logic, written against a register context and emulated
 * memory. Arguments arrive in A0 and A1 and results leave in V0. Stack frames live in emulated
 * memory at SP, and indirect calls go through Dispatcher using function pointers read from fixed
 * addresses. Several methods share the slot word at 0x8017A3A8, which picks the second set of
 * tables, and the movement helpers share the entity pointer stored at 0x8006C3B8.
 * EntityWeaponAttack runs a per-frame step machine through an entity's +44 step and +124 timer. It
 * allocates a chain of draw records whose index sits at +100, and DestroyEntity releases that
 * index when it wipes the entity.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static class SoTN_w0_017
{
    /// <summary>
    /// Wipes the entity record whose address is in A0. If bit 0x800000 of the word at +52 is set,
    /// it first calls the function whose pointer is at 0x8003C7B4, passing the word at +100. It
    /// then zeroes 47 words (188 bytes) from the record start. EntityWeaponAttack sets +52 to
    /// 0x04800000 and stores its allocation result at +100, so destroying that entity also hands
    /// the allocation back through this call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_w0_017(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        // The 24-byte frame keeps S0 and RA. S0 carries the entity address across the dispatched
        // call, which is free to change A0.
        c.SP -= 24u;
        ps.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 20u, c.RA);
        // Only bit 23 of the flags word decides whether the release callback runs; the other bits
        // are ignored here.
        c.V0 = ps.ReadU32(c.S0 + 52u);
        c.V1 = 0x800000u;
        c.V0 &= c.V1;
        if (c.V0 != 0u)
        {
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14412u);
            c.A0 = ps.ReadU32(c.S0 + 100u);
            // RA is loaded with the return address the dispatched routine expects before control
            // passes through Dispatcher.Call.
            c.RA = 0x8017A3E4u;
            Dispatcher.Call(c, m, c.V0);
        }
        // V1 counts from 0 and is compared, signed, against 47, so exactly 47 words are cleared.
        // An entity with the flag clear comes straight here.
        c.A0 = c.S0;
        c.A1 = 0x2Fu;
        c.V1 = 0;
        while (true)
        {
            // Interrupts.Poll runs once per pass, so whatever it does interleaves with the
            // clearing.
            Interrupts.Poll(c, m);
            ps.WriteU32(c.A0, 0x0);
            c.V1 += 1;
            c.V0 = (uint)(((int)c.V1 < (int)c.A1) ? 1 : 0);
            if (c.V0 == 0u)
            {
                break;
            }
            c.A0 += 4;
        }
        // This extra step mirrors the loop's last increment. A0 ends past the cleared block, but
        // nothing reads it afterwards.
        c.A0 += 4;
        // Restores RA and S0 and pops the 24-byte frame, leaving SP as the caller had it.
        c.RA = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP += 24u;
        return;
    }
    /// <summary>
    /// A0 selects an entry of the pointer table at 0x8017A3A0. A null entry does nothing beyond
    /// building and popping the frame. Otherwise 384 halfwords are copied from that pointer into
    /// one 768-byte block, chosen by the slot word, in the area starting at 0x8006EDCC. A 256x3
    /// image at (0,241) is then uploaded from the start of that area with LoadImage.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadWeaponPalette_w0_017(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP -= 32u;
        c.V1 = 0x80180000u;
        // The slot word at 0x8017A3A8 is the same value that SetSpriteBank1, SetSpriteBank2 and
        // EntityWeaponAttack test for zero.
        c.V1 = ps.ReadU32(c.V1 - 23640u);
        // The index is scaled by 4 for word entries, so A0 = 1 reads 0x8017A3A4.
        c.A0 <<= 2;
        ps.WriteU32(c.SP + 24u, c.RA);
        c.At = 0x80180000u;
        c.At += c.A0;
        c.A1 = ps.ReadU32(c.At - 23648u);
        // The block offset is slot*3 shifted left by 8, which is slot*768. Slot 0 targets
        // 0x8006EDCC and slot 1 targets 0x8006F0CC. 768 bytes is exactly the 384 halfwords the
        // loop moves.
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 8;
        c.V1 = 0x80070000u;
        c.V1 -= 4660u;
        if (c.A1 == 0u)
        {
            // With a null source, only the destination is computed; nothing is copied or uploaded.
            c.V1 = unchecked((uint)((int)c.V0 + (int)c.V1));
        }
        else
        {
            c.V1 = unchecked((uint)((int)c.V0 + (int)c.V1));
            c.A0 = 0;
            // A0 counts the copied halfwords from 0 and stops once it reaches 384. A1 and V1
            // advance two bytes each pass.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU16(c.A1);
                c.A1 += 2;
                c.A0 += 1;
                ps.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = (uint)(((int)c.A0 < 384) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V1 += 2;
            }
            c.V1 += 2;
            // Builds four halfwords at SP+16 in the x, y, w, h order LoadImage reads: x = 0 at
            // +16, y = 241 at +18, w = 256 at +20, h = 3 at +22. They are stored out of order but
            // end up in that layout.
            c.V0 = 256u;
            ps.WriteU16(c.SP + 20u, (ushort)c.V0);
            c.V0 = 3u;
            ps.WriteU16(c.SP + 22u, (ushort)c.V0);
            c.V0 = 241u;
            c.A0 = c.SP + 16u;
            // The upload source is always the area's base, not the slot's block. A 256x3 rectangle
            // of 16-bit pixels spans 1536 bytes, which covers both the slot 0 and the slot 1
            // blocks.
            c.A1 = 0x80070000u;
            c.A1 -= 4660u;
            ps.WriteU16(c.SP + 16u, (ushort)0u);
            ps.WriteU16(c.SP + 18u, (ushort)c.V0);
            c.RA = 0x8017A4A0u;
            SoTN_main.LoadImage(c, m);
        }
        // Restores RA and pops the 32-byte frame in both the null and the copy paths.
        c.RA = ps.ReadU32(c.SP + 24u);
        c.SP += 32u;
        return;
    }
    /// <summary>
    /// Leaf routine. Stores A0 into the table reached through the pointer at 0x8003C788: at +64
    /// when the slot word is zero, and at +72 otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank1_w0_017(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.V1 = 0x80040000u;
        c.V1 = ps.ReadU32(c.V1 - 14456u);
        c.V0 = 0x80180000u;
        c.V0 = ps.ReadU32(c.V0 - 23640u);
        // Example: with the slot word set, the target is table+64+8 = table+72. Any nonzero value
        // selects the same place.
        if (c.V0 == 0u)
        {
            c.V1 = c.V1 + 64u;
        }
        else
        {
            c.V1 = c.V1 + 64u;
            c.V1 = c.V1 + 8u;
        }
        ps.WriteU32(c.V1, c.A0);
        return;
    }
    /// <summary>
    /// Leaf routine matching SetSpriteBank1, but one word further on: +68 for slot 0 and +76
    /// otherwise. Each slot therefore owns a pair of adjacent words, at +64/+68 or +72/+76.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank2_w0_017(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.V1 = 0x80040000u;
        c.V1 = ps.ReadU32(c.V1 - 14456u);
        c.V0 = 0x80180000u;
        c.V0 = ps.ReadU32(c.V0 - 23640u);
        if (c.V0 == 0u)
        {
            // The extra 8 applies only when the slot word is nonzero, the same rule SetSpriteBank1
            // follows.
            c.V1 = c.V1 + 68u;
        }
        else
        {
            c.V1 = c.V1 + 68u;
            c.V1 = c.V1 + 8u;
        }
        ps.WriteU32(c.V1, c.A0);
        return;
    }
    /// <summary>
    /// Writes A0's low byte to +172 of the entity whose address is stored at 0x8006C3B8, then
    /// zeroes the halfwords at +82 and +80 of that entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponAnimation_w0_017(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.V0 = 0x80070000u;
        c.V0 = ps.ReadU32(c.V0 - 15432u);
        ps.WriteU8(c.V0 + 172u, (byte)c.A0);
        c.V0 = 0x80070000u;
        // The entity pointer is read again rather than reused, so the two zeroing writes go to
        // whatever entity the stored pointer names at this moment.
        c.V0 = ps.ReadU32(c.V0 - 15432u);
        ps.WriteU16(c.V0 + 82u, (ushort)0u);
        ps.WriteU16(c.V0 + 80u, (ushort)0u);
        return;
    }
    /// <summary>
    /// Moves the signed word at +8 of the entity at 0x8006C3B8 toward zero by A0 without letting it
    /// change sign. A negative value gets A0 added and a non-negative value gets A0 subtracted. A
    /// result that crosses zero is stored as 0. Example: -0x3000 with A0 = 0x2000 gives -0x1000,
    /// while A0 = 0x4000 gives +0x1000, which is clamped to 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateX_w0_017(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.V1 = 0x80070000u;
        c.V1 = ps.ReadU32(c.V1 - 15432u);
        c.V0 = ps.ReadU32(c.V1 + 8u);
        // The sign test is on the value as loaded, so zero goes to the subtracting side.
        if ((int)c.V0 < 0)
        {
            c.V0 = unchecked(c.A0 + c.V0);
            if ((int)c.V0 <= 0)
            {
                // A result still at or below zero, with zero itself included, is stored unchanged.
                ps.WriteU32(c.V1 + 8u, c.V0);
                goto after_0;
            }
            else
            {
                // The overshooting sum is written and then immediately replaced by 0, so only 0
                // remains in the field.
                ps.WriteU32(c.V1 + 8u, c.V0);
                ps.WriteU32(c.V1 + 8u, 0u);
                goto after_0;
            }
            after_0:;
        }
        else
        {
            // Starting from 0 with a positive A0, the difference goes negative and is clamped back
            // to 0, so a stopped entity stays stopped.
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0)
            {
                ps.WriteU32(c.V1 + 8u, c.V0);
                goto after_1;
            }
            else
            {
                // Same two-write clamp as the negative side: the final value of the field is 0.
                ps.WriteU32(c.V1 + 8u, c.V0);
                ps.WriteU32(c.V1 + 8u, 0u);
                goto after_1;
            }
            after_1:;
        }
        return;
    }
    /// <summary>
    /// Same clamped approach to zero as DecelerateX, applied to the signed word at +12 of the
    /// entity at 0x8006C3B8. Example: 0x800 with A0 = 0x300 gives 0x500; with A0 = 0x900 it becomes
    /// 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateY_w0_017(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.V1 = 0x80070000u;
        c.V1 = ps.ReadU32(c.V1 - 15432u);
        c.V0 = ps.ReadU32(c.V1 + 12u);
        // Negative values move up by A0 and stop at 0 if they would pass it.
        if ((int)c.V0 < 0)
        {
            c.V0 = unchecked(c.A0 + c.V0);
            if ((int)c.V0 <= 0)
            {
                ps.WriteU32(c.V1 + 12u, c.V0);
                goto after_2;
            }
            else
            {
                ps.WriteU32(c.V1 + 12u, c.V0);
                ps.WriteU32(c.V1 + 12u, 0u);
                goto after_2;
            }
            after_2:;
        }
        else
        {
            // Non-negative values move down by A0 and stop at 0 if they would pass it.
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0)
            {
                ps.WriteU32(c.V1 + 12u, c.V0);
                goto after_3;
            }
            else
            {
                ps.WriteU32(c.V1 + 12u, c.V0);
                ps.WriteU32(c.V1 + 12u, 0u);
                goto after_3;
            }
            after_3:;
        }
        return;
    }
    /// <summary>
    /// Stores A0 as the word at +8 of the entity at 0x8006C3B8, negated when the halfword at +20
    /// equals 1. Example: A0 = 0x18000 with +20 = 1 stores 0xFFFE8000, which is -0x18000. With +20
    /// = 0 or any other value, 0x18000 is stored as given.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpeedX_w0_017(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.A1 = 0x80070000u;
        c.A1 = ps.ReadU32(c.A1 - 15432u);
        c.V1 = ps.ReadU16(c.A1 + 20u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            // Two's-complement negation: 0 - A0 wraps in 32 bits, so A0 = 0 stays 0.
            c.A0 = 0u - c.A0;
        }
        ps.WriteU32(c.A1 + 8u, c.A0);
        return;
    }
    /// <summary>
    /// A0 = 0 destroys the entity at 0x80073F98 unconditionally. A0 = 1 destroys it only when the
    /// halfword at 0x80072F68 is nonzero, then clears that halfword. Any other value does nothing
    /// beyond the frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntityWeapon_w0_017(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP -= 24u;
        ps.WriteU32(c.SP + 16u, c.S0);
        // S0 keeps the mode across the DestroyEntity call, because that call takes its own
        // argument in A0.
        c.S0 = c.A0;
        if (c.S0 != 0u)
        {
            // RA is saved on both paths because the mode 1 test below can also lead to a call.
            ps.WriteU32(c.SP + 20u, c.RA);
        }
        else
        {
            ps.WriteU32(c.SP + 20u, c.RA);
            c.A0 = 0x80070000u;
            c.A0 += 16280u;
            c.RA = 0x8017A604u;
            DestroyEntity_w0_017(c, m);
        }
        c.V0 = 1u;
        // Mode 0 reaches this test too, but S0 = 0 fails it, so mode 0 never reads or clears the
        // halfword.
        if (c.S0 == c.V0)
        {
            c.S0 = 0x80070000u;
            c.S0 += 12136u;
            c.V0 = ps.ReadU16(c.S0);
            if (c.V0 != 0u)
            {
                c.A0 = 0x80070000u;
                c.A0 += 16280u;
                c.RA = 0x8017A638u;
                DestroyEntity_w0_017(c, m);
                // Clearing the halfword after the destroy makes a second mode 1 call do nothing
                // until something sets it again.
                ps.WriteU16(c.S0, (ushort)0u);
            }
        }
        c.RA = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP += 24u;
        return;
    }
    /// <summary>
    /// A0 is the entity and A1 a mode. A buffer at SP+16 is filled by the function pointed to from
    /// 0x8003C7D0, called with the slot word, the buffer address and the sign-extended halfword at
    /// entity+174. Modes 0 and 1 copy seven buffer fields into the entity and then call the
    /// function at 0x8003C804 with the entity. Mode 2 copies only one field. Negative modes and
    /// modes above 2 copy nothing. In every mode, a halfword at +60 equal to 4 then forces +64 to
    /// 255.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponProperties_w0_017(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        // 88-byte frame. The buffer starts at SP+16, and the fields read reach buffer+48. S0, S1
        // and RA sit at SP+72, SP+76 and SP+80, above it.
        c.SP -= 88u;
        ps.WriteU32(c.SP + 72u, c.S0);
        // S0 and S1 hold the entity and mode across the dispatched call, which uses A0 to A2 for
        // its own arguments.
        c.S0 = c.A0;
        c.A0 = 0x80180000u;
        c.A0 = ps.ReadU32(c.A0 - 23640u);
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32(c.V0 - 14384u);
        ps.WriteU32(c.SP + 76u, c.S1);
        c.S1 = c.A1;
        ps.WriteU32(c.SP + 80u, c.RA);
        c.A2 = (uint)(short)ps.ReadU16(c.S0 + 174u);
        c.A1 = c.SP + 16u;
        c.RA = 0x8017A684u;
        Dispatcher.Call(c, m, c.V0);
        // The mode test is signed, so A1 = 0xFFFFFFFF counts as -1 and skips every copy. The
        // comparison result computed on that path is never used.
        if ((int)c.S1 < 0)
        {
            c.V0 = (uint)(((int)c.S1 < 2) ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)(((int)c.S1 < 2) ? 1 : 0);
            if (c.V0 != 0u)
            {
                // Modes 0 and 1 fall into the full copy.
                c.V0 = 2u;
            }
            else
            {
                c.V0 = 2u;
                // Mode 2 jumps to L0. Any mode from 3 up jumps to L1, where only the +60 check
                // runs.
                if (c.S1 != c.V0)
                goto L1;
                goto L0;
            }
            // Buffer-to-entity mapping, with offsets from SP+16: +8 to +64, +12 to +66, +40 to
            // +60, byte +26 to +73, +38 to +88, +42 to +106, and +48 to +50.
            c.V0 = ps.ReadU16(c.SP + 24u);
            ps.WriteU16(c.S0 + 64u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.SP + 28u);
            ps.WriteU16(c.S0 + 66u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.SP + 56u);
            ps.WriteU16(c.S0 + 60u, (ushort)c.V0);
            c.V0 = ps.ReadU8(c.SP + 42u);
            ps.WriteU8(c.S0 + 73u, (byte)c.V0);
            c.V0 = ps.ReadU16(c.SP + 54u);
            ps.WriteU16(c.S0 + 88u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.SP + 58u);
            ps.WriteU16(c.S0 + 106u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.SP + 64u);
            ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.V0 = 0x80040000u;
            // The callback runs only after every field is in place. It receives the entity in A0.
            c.V0 = ps.ReadU32(c.V0 - 14332u);
            c.A0 = c.S0;
            c.RA = 0x8017A70Cu;
            Dispatcher.Call(c, m, c.V0);
        }
        goto eif_4;
        L0:;
        {
            // Mode 2 copies only buffer+8 into +64; the other fields keep their earlier values.
            c.V0 = ps.ReadU16(c.SP + 24u);
            ps.WriteU16(c.S0 + 64u, (ushort)c.V0);
        }
        eif_4:
        L1:;
        // For modes 0 and 1, +60 was just loaded from the buffer, so the check sees the new value.
        // Other modes see the value the entity already had.
        c.V1 = ps.ReadU16(c.S0 + 60u);
        c.V0 = 4u;
        if (c.V1 != c.V0)
        {
            c.V0 = 255u;
        }
        else
        {
            c.V0 = 255u;
            // A +60 of 4 overrides whatever +64 holds with 255, including a value just copied.
            ps.WriteU16(c.S0 + 64u, (ushort)c.V0);
        }
        c.RA = ps.ReadU32(c.SP + 80u);
        c.S1 = ps.ReadU32(c.SP + 76u);
        c.S0 = ps.ReadU32(c.SP + 72u);
        c.SP += 88u;
        return;
    }
    /// <summary>
    /// Per-frame update for the weapon entity passed in A0. The step halfword at +44 selects the
    /// work. Step 0 allocates draw records and cuts a picture into 24 triangles. Step 1 waits 24
    /// frames on the +124 timer, then launches the pieces. Step 2 moves them for 128 frames, then
    /// destroys the entity. Every path except destruction ends in the shared drawing code at L1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponAttack_w0_017(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.V0 = 0x80180000u;
        c.V0 = ps.ReadU32(c.V0 - 23640u);
        // 208-byte frame: RA, FP and S0 to S7 at SP+168 to SP+204. SP+112 holds the entity and
        // SP+120 a draw halfword. SP+128 to SP+160 hold pointer and offset slots for the 3D path.
        // SP+16 to SP+107 carry stack arguments, rotation and translation vectors, a matrix and
        // projection results.
        c.SP -= 208u;
        ps.WriteU32(c.SP + 204u, c.RA);
        ps.WriteU32(c.SP + 200u, c.FP);
        ps.WriteU32(c.SP + 196u, c.S7);
        ps.WriteU32(c.SP + 192u, c.S6);
        ps.WriteU32(c.SP + 188u, c.S5);
        ps.WriteU32(c.SP + 184u, c.S4);
        ps.WriteU32(c.SP + 180u, c.S3);
        ps.WriteU32(c.SP + 176u, c.S2);
        ps.WriteU32(c.SP + 172u, c.S1);
        ps.WriteU32(c.SP + 168u, c.S0);
        // Slot word zero gives a draw value of 272 and a v base (S1) of 0. Nonzero gives 296 and a
        // v base of 128.
        if (c.V0 == 0u)
        {
            ps.WriteU32(c.SP + 112u, c.A0);
        }
        else
        {
            ps.WriteU32(c.SP + 112u, c.A0);
            c.T2 = 296u;
            ps.WriteU16(c.SP + 120u, (ushort)c.T2);
            c.S1 = 128u;
            goto after_5;
        }
        c.T2 = 272u;
        ps.WriteU16(c.SP + 120u, (ushort)c.T2);
        c.S1 = 0u;
        after_5:;
        c.T2 = ps.ReadU32(c.SP + 112u);
        c.V0 = ps.ReadU16(c.T2 + 48u);
        c.V0 = c.V0 & 0x00007F00u;
        // Any of bits 0x7F00 in the halfword at +48 replaces the draw value with 415 and makes the
        // u base (S0) 128. Otherwise the u base is 0. Example: +48 = 0x0100 gives 415 and u base
        // 128.
        if (c.V0 == 0u)
        {
            c.S0 = 128u;
        }
        else
        {
            c.S0 = 128u;
            c.T2 = 415u;
            ps.WriteU16(c.SP + 120u, (ushort)c.T2);
            goto after_6;
        }
        c.S0 = 0u;
        after_6:;
        c.T2 = ps.ReadU32(c.SP + 112u);
        // Step dispatch: 1 goes to the countdown below, 0 to L0, 2 to L2, and 3 or more to L1
        // (draw only). The step is read zero-extended, so it is never negative.
        c.V1 = ps.ReadU16(c.T2 + 44u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            // S7 = 0 keeps the drawing code to the flat record. Only step 2 sets S7 to 1.
            c.S7 = 0u;
        }
        else
        {
            c.S7 = 0u;
            c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 == 0u)
                {
                    c.A0 = 5u;
                    goto L0;
                }
                c.A0 = 5u;
                goto L1;
            }
            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.S4 = 0u;
                goto L2;
            }
            c.S4 = 0u;
            goto L1;
            L0:;
            // Step 0 calls the function pointed to from 0x8003C7B8 with A0 = 5 and A1 = 25. Its
            // result is sign-extended from 16 bits and stored at +100 as the index of a draw
            // record.
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14408u);
            c.A1 = 25u;
            c.RA = 0x8017A82Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.T2 = ps.ReadU32(c.SP + 112u);
            c.V1 = uint.MaxValue;
            // A result of 0xFFFF becomes -1 after sign extension. It is still stored at +100, and
            // L5 then destroys the entity without drawing.
            if (c.V0 == c.V1)
            {
                ps.WriteU32(c.T2 + 100u, c.V0);
                goto L5;
            }
            ps.WriteU32(c.T2 + 100u, c.V0);
            c.A0 = 4u;
            c.S3 = 0x80180000u;
            c.S3 -= 20236u;
            c.V0 = 0x80040000u;
            // Three more dispatched calls take the single arguments 4, 1764 and 3, through the
            // pointers at 0x8003C81C, 0x8003C7DC and 0x8003C7C0. Their results are not used.
            c.V0 = ps.ReadU32(c.V0 - 14308u);
            c.S4 = 0u;
            c.RA = 0x8017A864u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14372u);
            c.A0 = 1764u;
            c.RA = 0x8017A878u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14400u);
            c.A0 = 3u;
            c.RA = 0x8017A88Cu;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = ps.ReadU32(c.SP + 112u);
            c.A1 = 0u;
            c.RA = 0x8017A898u;
            // Fixed-address call with the entity in A0 and 0 in A1.
            Dispatcher.Call(c, m, 0x8017A650u);
            // T0 walks a table at 0x8017A260 of 24 triangles, each 12 bytes of three (x, y)
            // halfword pairs. A3 starts at the first y. T1 is 0x55555556, the multiplier used for
            // signed division by 3.
            c.T0 = 0x80180000u;
            c.T0 -= 23968u;
            c.T1 = 0x55550000u;
            c.T1 |= 21846u;
            c.A3 = c.T0 + 2u;
            c.T2 = ps.ReadU32(c.SP + 112u);
            c.V0 = 24u;
            // +124 = 24 is the number of frames step 1 waits before launching the pieces.
            ps.WriteU16(c.T2 + 124u, (ushort)c.V0);
            // Per triangle, the centroid is cx = (x0+x1+x2)/3, taken from HI of the product with
            // T1 minus the sign word. Example: 10+20+33 = 63 gives 21. A sum of -7 gives HI = -3,
            // and subtracting -1 yields -2, which truncates toward zero.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)(short)ps.ReadU16(c.T0);
                c.V1 = (uint)(short)ps.ReadU16(c.A3 + 2u);
                c.A0 = (uint)(short)ps.ReadU16(c.A3 + 6u);
                c.V0 = unchecked(c.V0 + c.V1);
                c.V0 = unchecked(c.V0 + c.A0);
                long res0 = unchecked((long)(int)c.V0 * (long)(int)c.T1);
                c.LO = (uint)res0;
                c.HI = (uint)(res0 >> 32);
                c.A1 = (uint)(short)ps.ReadU16(c.A3 + 8u);
                c.V1 = (uint)(short)ps.ReadU16(c.A3 + 0u);
                c.A0 = (uint)(short)ps.ReadU16(c.A3 + 4u);
                c.A2 = c.HI;
                c.V1 = unchecked(c.V1 + c.A0);
                c.V1 = unchecked(c.V1 + c.A1);
                long res1 = unchecked((long)(int)c.V1 * (long)(int)c.T1);
                c.LO = (uint)res1;
                c.HI = (uint)(res1 >> 32);
                c.S6 = 0u;
                c.V0 = (uint)((int)c.V0 >> 31);
                c.A0 = c.S3 + 4u;
                c.A2 = unchecked(c.A2 - c.V0);
                c.V1 = (uint)((int)c.V1 >> 31);
                c.V0 = c.HI;
                c.V1 = unchecked(c.V0 - c.V1);
                // Writes each vertex relative to the centroid as (x-cx, y-cy, 0) in 8-byte entries
                // from 0x8017B0F4. T0 and A3 step 4 bytes per vertex, so after three vertices they
                // sit at the next triangle.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU16(c.T0);
                    c.T0 += 4;
                    c.S6 += 1;
                    c.V0 = unchecked(c.V0 - c.A2);
                    ps.WriteU16(c.S3, (ushort)c.V0);
                    c.S3 += 8;
                    c.V0 = ps.ReadU16(c.A3);
                    c.A3 += 4;
                    ps.WriteU16(c.A0, (ushort)0u);
                    c.V0 = unchecked(c.V0 - c.V1);
                    ps.WriteU16(c.A0 - 2u, (ushort)c.V0);
                    c.V0 = (uint)(((int)c.S6 < 3) ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.A0 += 8;
                }
                c.A0 += 8;
                // A fourth entry (cx-64, cy-64, 640) completes the triangle's 32-byte block; step
                // 1 uses it as the piece's starting position. Example: cx = 21 gives -43.
                c.V0 = c.A2 - 64u;
                ps.WriteU16(c.S3, (ushort)c.V0);
                c.V0 = c.V1 - 64u;
                ps.WriteU16(c.S3 + 2u, (ushort)c.V0);
                c.V0 = 640u;
                ps.WriteU16(c.S3 + 4u, (ushort)c.V0);
                c.S4 = c.S4 + 1u;
                c.V0 = (uint)(((int)c.S4 < 24) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S3 = c.S3 + 8u;
            }
            c.S3 = c.S3 + 8u;
            // u runs from S0 to S0|127 and v from S1 to S1|127. With a base of 128 that is 128 to
            // 255, so each base picks one half of a 256-wide range.
            c.A3 = unchecked(c.S0);
            c.A0 = c.A3 | 127u;
            c.A2 = unchecked(c.S1);
            c.T2 = ps.ReadU32(c.SP + 112u);
            c.A1 = c.A2 | 127u;
            c.V1 = ps.ReadU32(c.T2 + 100u);
            c.V0 = 128u;
            // Entity +2 = 128 and +6 = 104, matching the screen offset added in drawing. +52 =
            // 0x04800000 contains the bit 0x800000 that makes DestroyEntity release +100.
            ps.WriteU16(c.T2 + 2u, (ushort)c.V0);
            c.V0 = 104u;
            ps.WriteU16(c.T2 + 6u, (ushort)c.V0);
            c.V0 = 75497472u;
            ps.WriteU32(c.T2 + 52u, c.V0);
            // Record address = 0x80086FEC + 52*index, since ((i*3)*4 + i)*4 = 52i. Example: index
            // 2 gives 0x80087054.
            c.V0 = c.V1 << 1;
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 += 28652u;
            c.S0 = unchecked(c.V0 + c.V1);
            // Head record: corners (64,40), (192,40), (64,168) and (192,168) at +8/+10, +20/+22,
            // +32/+34 and +44/+46, a 128x128 square. Its u/v bytes span base to base|127 at
            // +12/+13, +24/+25, +36/+37 and +48/+49. It also gets +26 = 25, +38 = 442, +50 = 17,
            // and +14 set to the draw value.
            c.V0 = 25u;
            ps.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.T2 = ps.ReadU16(c.SP + 120u);
            c.V0 = 64u;
            ps.WriteU16(c.S0 + 32u, (ushort)c.V0);
            ps.WriteU16(c.S0 + 8u, (ushort)c.V0);
            c.V0 = 192u;
            ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
            ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = 40u;
            ps.WriteU16(c.S0 + 22u, (ushort)c.V0);
            ps.WriteU16(c.S0 + 10u, (ushort)c.V0);
            c.V0 = 168u;
            ps.WriteU16(c.S0 + 46u, (ushort)c.V0);
            ps.WriteU16(c.S0 + 34u, (ushort)c.V0);
            c.V0 = 442u;
            ps.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V0 = 17u;
            ps.WriteU8(c.S0 + 36u, (byte)c.A3);
            ps.WriteU8(c.S0 + 12u, (byte)c.A3);
            ps.WriteU8(c.S0 + 48u, (byte)c.A0);
            ps.WriteU8(c.S0 + 24u, (byte)c.A0);
            ps.WriteU8(c.S0 + 25u, (byte)c.A2);
            ps.WriteU8(c.S0 + 13u, (byte)c.A2);
            ps.WriteU8(c.S0 + 49u, (byte)c.A1);
            ps.WriteU8(c.S0 + 37u, (byte)c.A1);
            ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
            ps.WriteU16(c.S0 + 14u, (ushort)c.T2);
            c.T2 = ps.ReadU32(c.SP + 112u);
            c.V0 = ps.ReadU16(c.T2 + 48u);
            // When any bit of 0x7F00 is set at entity+48, +50 is cleared, here for the head and
            // below for every piece.
            c.V0 = c.V0 & 0x00007F00u;
            if (c.V0 == 0u)
            {
                c.S4 = 0u;
            }
            else
            {
                c.S4 = 0u;
                ps.WriteU16(c.S0 + 50u, (ushort)0u);
            }
            c.T0 = 0x80180000u;
            c.T0 -= 23968u;
            c.A0 = c.A3;
            c.A1 = c.A2;
            c.T1 = 25u;
            c.A3 = 438u;
            c.A2 = 17u;
            c.V1 = c.T0 + 10u;
            c.V0 = 4u;
            // Byte +7 = 4 on the head. The word at +0 links to the next record. The loop follows
            // 24 more links, so the chain starting at the allocated record must hold at least 25
            // records.
            ps.WriteU8(c.S0 + 7u, (byte)c.V0);
            c.S0 = ps.ReadU32(c.S0 + 0u);
            // Each piece record takes its u/v bytes from the low byte of the triangle's
            // coordinates plus the bases, wrapping at 8 bits. V1 starts at T0+10, so V1-8 to V1
            // address y0, x1, y1, x2 and y2. Example: x0 = 40 with u base 128 gives u 168.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU8(c.T0 + 0u);
                c.V0 = unchecked(c.V0 + c.A0);
                ps.WriteU8(c.S0 + 12u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.V1 - 8u);
                c.V0 = unchecked(c.V0 + c.A1);
                ps.WriteU8(c.S0 + 13u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.V1 - 6u);
                c.V0 = unchecked(c.V0 + c.A0);
                ps.WriteU8(c.S0 + 24u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.V1 - 4u);
                c.V0 = unchecked(c.V0 + c.A1);
                ps.WriteU8(c.S0 + 25u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.V1 - 2u);
                c.V0 = unchecked(c.V0 + c.A0);
                ps.WriteU8(c.S0 + 36u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.V1 + 0u);
                c.T2 = ps.ReadU16(c.SP + 120u);
                // Pieces get +38 = 438 where the head got 442, and share +26 = 25, +50 = 17 and
                // the draw value.
                ps.WriteU16(c.S0 + 26u, (ushort)c.T1);
                ps.WriteU16(c.S0 + 38u, (ushort)c.A3);
                ps.WriteU16(c.S0 + 50u, (ushort)c.A2);
                c.V0 = unchecked(c.V0 + c.A1);
                ps.WriteU16(c.S0 + 14u, (ushort)c.T2);
                ps.WriteU8(c.S0 + 37u, (byte)c.V0);
                c.T2 = ps.ReadU32(c.SP + 112u);
                c.T0 = c.T0 + 12u;
                c.V0 = ps.ReadU16(c.T2 + 48u);
                c.V0 = c.V0 & 0x00007F00u;
                if (c.V0 == 0u)
                {
                    c.V1 = c.V1 + 12u;
                }
                else
                {
                    c.V1 = c.V1 + 12u;
                    ps.WriteU16(c.S0 + 50u, (ushort)0u);
                }
                c.S0 = ps.ReadU32(c.S0 + 0u);
                c.S4 = c.S4 + 1u;
                c.V0 = (uint)(((int)c.S4 < 24) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V0 = 4u;
            }
            c.V0 = 4u;
            c.T2 = ps.ReadU32(c.SP + 112u);
            c.At = 0x80070000u;
            // Writes 4 to the halfword at 0x80072F18 and advances the step to 1. L3 stores the
            // step, and the frame is then drawn.
            ps.WriteU16(c.At + 12056u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.T2 + 44u);
            c.V0 = c.V0 + 1u;
            goto L3;
        }
        // Step 1 arrives with T2 still holding the entity. The timer at +124 is decremented.
        // Shifting left by 16 tests only its low 16 bits, so a nonzero result just draws. Starting
        // from 24, the 24th frame reaches 0.
        c.V0 = ps.ReadU16(c.T2 + 124u);
        c.V0 = c.V0 - 1u;
        ps.WriteU16(c.T2 + 124u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u)
        {
            c.S4 = 0u;
            goto L1;
        }
        c.S4 = 0u;
        // At zero, +60 is cleared and per-piece state is prepared. S3 points at the centroid
        // entries (0x8017B10C, offset 24 in each 32-byte block). S2 points at piece state at
        // 0x8017B3F4, 44 bytes per piece. S6 = 0x66666667 is the multiplier for dividing by 160.
        ps.WriteU16(c.T2 + 60u, (ushort)0u);
        c.S3 = 0x80180000u;
        c.S3 -= 20212u;
        c.S2 = 0x80180000u;
        c.S2 -= 19468u;
        c.S6 = 0x66660000u;
        c.S6 |= 0x6667u;
        c.S1 = c.S2 + 34u;
        c.S5 = c.S3 + 4u;
        // Position words at +0, +8 and +16 of the piece state are cx, cy and cz shifted left by
        // 16. The integer part therefore sits in the high halfword, at +2, +10 and +18.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = (uint)(short)ps.ReadU16(c.S3);
            c.V0 = c.V0 << 16;
            ps.WriteU32(c.S2, c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S5 - 2u);
            c.V0 = c.V0 << 16;
            ps.WriteU32(c.S1 - 26u, c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S5);
            c.V0 = c.V0 << 16;
            ps.WriteU32(c.S1 - 18u, c.V0);
            c.RA = 0x8017ABA4u;
            // Angle = rand % 682 + (i/4)*682. 0x300C0301 with >>7 gives the quotient by 682, and
            // the shift-adds build 682*q as q*5, *85, *341, then *682. Groups of four pieces share
            // a band, from 0 to 681 for pieces 0 to 3 up to 3410 to 4091 for pieces 20 to 23.
            // Example: rand 1000 with i = 9 gives 318 + 1364 = 1682.
            SoTN_main.rand(c, m);
            c.V1 = 0x300C0000u;
            c.V1 |= 0x301u;
            long res2 = unchecked((long)(int)c.V0 * (long)(int)c.V1);
            c.LO = (uint)res2;
            c.HI = (uint)(res2 >> 32);
            c.A2 = c.S4;
            c.V1 = (uint)((int)c.V0 >> 31);
            c.A1 = c.HI;
            c.A1 = (uint)((int)c.A1 >> 7);
            c.A1 = unchecked(c.A1 - c.V1);
            c.V1 = c.A1 << 2;
            c.V1 = unchecked(c.V1 + c.A1);
            c.A0 = c.V1 << 4;
            c.V1 = unchecked(c.V1 + c.A0);
            c.V1 = c.V1 << 2;
            c.V1 = unchecked(c.V1 + c.A1);
            c.V1 = c.V1 << 1;
            if ((int)c.S4 >= 0)
            {
                c.A0 = unchecked(c.V0 - c.V1);
            }
            else
            {
                c.A0 = unchecked(c.V0 - c.V1);
                // The +3 before >>2 makes division round toward zero for negative counters. i runs
                // from 0 to 23 here, so it never applies.
                c.A2 = c.S4 + 3u;
            }
            c.V1 = (uint)((int)c.A2 >> 2);
            c.S0 = c.V1 << 2;
            c.S0 = unchecked(c.S0 + c.V1);
            c.V0 = c.S0 << 4;
            c.S0 = unchecked(c.S0 + c.V0);
            c.S0 = c.S0 << 2;
            c.S0 = unchecked(c.S0 + c.V1);
            c.S0 = c.S0 << 1;
            c.S0 = unchecked(c.A0 + c.S0);
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x8017AC20u;
            // Velocities: +4 = rcos(angle)<<4, +12 = -rsin(angle)<<4, and +20 =
            // rcos(angle+1536)<<6. The last is negated for odd i, so neighbouring pieces drift in
            // opposite z directions.
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 << 4;
            ps.WriteU32(c.S1 - 30u, c.V0);
            c.RA = 0x8017AC30u;
            SoTN_main.rsin(c, m);
            c.A0 = c.S0 + 1536u;
            c.V0 = 0u - c.V0;
            c.V0 = c.V0 << 4;
            ps.WriteU32(c.S1 - 22u, c.V0);
            c.RA = 0x8017AC44u;
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 6;
            c.V0 = c.S4 & 1u;
            if (c.V0 == 0u)
            {
                ps.WriteU32(c.S1 - 14u, c.V1);
            }
            else
            {
                ps.WriteU32(c.S1 - 14u, c.V1);
                c.V0 = 0u - c.V1;
                ps.WriteU32(c.S1 - 14u, c.V0);
            }
            // The three rotation angles at +24, +28 and +32 start at zero.
            ps.WriteU16(c.S1 - 2u, (ushort)0u);
            ps.WriteU16(c.S1 - 6u, (ushort)0u);
            ps.WriteU16(c.S1 - 10u, (ushort)0u);
            c.RA = 0x8017AC6Cu;
            SoTN_main.rand(c, m);
            // Three rotation speeds at +26, +30 and +34 are each rand % 160 - 80. HI>>6 gives the
            // quotient by 160, and (q*5)<<5 rebuilds 160q. Example: rand 500 gives q = 3, then
            // 500-480 = 20, then -60. A non-negative rand yields -80 to 79.
            long res3 = unchecked((long)(int)c.V0 * (long)(int)c.S6);
            c.LO = (uint)res3;
            c.HI = (uint)(res3 >> 32);
            c.V1 = (uint)((int)c.V0 >> 31);
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 6);
            c.A0 = unchecked(c.A0 - c.V1);
            c.V1 = c.A0 << 2;
            c.V1 = unchecked(c.V1 + c.A0);
            c.V1 = c.V1 << 5;
            c.V0 = unchecked(c.V0 - c.V1);
            c.V0 = c.V0 - 80u;
            ps.WriteU16(c.S1 - 8u, (ushort)c.V0);
            c.RA = 0x8017AC9Cu;
            SoTN_main.rand(c, m);
            long res4 = unchecked((long)(int)c.V0 * (long)(int)c.S6);
            c.LO = (uint)res4;
            c.HI = (uint)(res4 >> 32);
            c.V1 = (uint)((int)c.V0 >> 31);
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 6);
            c.A0 = unchecked(c.A0 - c.V1);
            c.V1 = c.A0 << 2;
            c.V1 = unchecked(c.V1 + c.A0);
            c.V1 = c.V1 << 5;
            c.V0 = unchecked(c.V0 - c.V1);
            c.V0 = c.V0 - 80u;
            ps.WriteU16(c.S1 - 4u, (ushort)c.V0);
            c.RA = 0x8017ACCCu;
            SoTN_main.rand(c, m);
            long res5 = unchecked((long)(int)c.V0 * (long)(int)c.S6);
            c.LO = (uint)res5;
            c.HI = (uint)(res5 >> 32);
            // Advances to the next piece: centroid pointers move 32 bytes and piece state moves
            // 44.
            c.S5 = c.S5 + 32u;
            c.S3 = c.S3 + 32u;
            c.S2 = c.S2 + 44u;
            c.S4 = c.S4 + 1u;
            c.V1 = (uint)((int)c.V0 >> 31);
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 6);
            c.A0 = unchecked(c.A0 - c.V1);
            c.V1 = c.A0 << 2;
            c.V1 = unchecked(c.V1 + c.A0);
            c.V1 = c.V1 << 5;
            c.V0 = unchecked(c.V0 - c.V1);
            c.V0 = c.V0 - 80u;
            ps.WriteU16(c.S1, (ushort)c.V0);
            c.V0 = (uint)(((int)c.S4 < 24) ? 1 : 0);
            if (c.V0 == 0u)
            {
                break;
            }
            c.S1 = c.S1 + 44u;
        }
        c.S1 = c.S1 + 44u;
        c.T2 = ps.ReadU32(c.SP + 112u);
        c.V0 = ps.ReadU16(c.T2 + 44u);
        c.V1 = 128u;
        // +124 = 128 sets step 2's lifetime, and the step becomes 2.
        ps.WriteU16(c.T2 + 124u, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        L3:;
        // Shared store of the new step, reached from both step 0 and step 1. Both then draw
        // through L1.
        ps.WriteU16(c.T2 + 44u, (ushort)c.V0);
        goto L1;
        // Step 2 sets S7 = 1 so that drawing projects the pieces in 3D. Each frame, every piece's
        // three position words gain their velocity words and its three angle halfwords gain their
        // speeds, wrapping at 16 bits.
        L2:;
        c.S7 = 1u;
        c.S2 = 0x80180000u;
        c.S2 -= 19468u;
        c.A2 = c.S2 + 32u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = ps.ReadU32(c.S2 + 0u);
            c.V1 = ps.ReadU32(c.A2 - 28u);
            c.S4 = c.S4 + 1u;
            c.V0 = unchecked(c.V0 + c.V1);
            ps.WriteU32(c.S2, c.V0);
            // S2 moves to the next piece early. The remaining fields are addressed through A2,
            // which still points at the current piece's +32.
            c.S2 = c.S2 + 44u;
            c.V0 = ps.ReadU32(c.A2 - 24u);
            c.V1 = ps.ReadU32(c.A2 - 20u);
            c.A0 = ps.ReadU32(c.A2 - 12u);
            c.A1 = ps.ReadU16(c.A2 - 6u);
            c.V0 = unchecked(c.V0 + c.V1);
            ps.WriteU32(c.A2 - 24u, c.V0);
            c.V0 = ps.ReadU32(c.A2 - 16u);
            c.V1 = ps.ReadU16(c.A2 - 8u);
            c.V0 = unchecked(c.V0 + c.A0);
            ps.WriteU32(c.A2 - 16u, c.V0);
            c.V0 = ps.ReadU16(c.A2 - 4u);
            c.A0 = ps.ReadU16(c.A2 - 2u);
            c.V1 = unchecked(c.V1 + c.A1);
            ps.WriteU16(c.A2 - 8u, (ushort)c.V1);
            c.V1 = ps.ReadU16(c.A2 + 0u);
            c.A1 = ps.ReadU16(c.A2 + 2u);
            c.V0 = unchecked(c.V0 + c.A0);
            c.V1 = unchecked(c.V1 + c.A1);
            ps.WriteU16(c.A2 - 4u, (ushort)c.V0);
            ps.WriteU16(c.A2 + 0u, (ushort)c.V1);
            c.V0 = (uint)(((int)c.S4 < 24) ? 1 : 0);
            if (c.V0 == 0u)
            {
                break;
            }
            c.A2 = c.A2 + 44u;
        }
        c.A2 = c.A2 + 44u;
        c.T2 = ps.ReadU32(c.SP + 112u);
        // After 128 decrements the timer reaches 0 and control falls into L5, so the last frame
        // destroys the entity without drawing it.
        c.V0 = ps.ReadU16(c.T2 + 124u);
        c.V0 = c.V0 - 1u;
        ps.WriteU16(c.T2 + 124u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u)
        {
            goto L1;
        }
        // L5 is shared with the failed allocation in step 0. DestroyEntity clears the record and,
        // through +52, releases the index at +100.
        L5:;
        c.A0 = ps.ReadU32(c.SP + 112u);
        c.RA = 0x8017ADE8u;
        DestroyEntity_w0_017(c, m);
        goto L4;
        // Drawing: SetGeomScreen(512) sets the projection distance. S0 is then the entity's head
        // record, at 0x80086FEC + 52 times the index at +100.
        L1:;
        c.A0 = 512u;
        c.RA = 0x8017ADF8u;
        SoTN_main.SetGeomScreen(c, m);
        c.T2 = ps.ReadU32(c.SP + 112u);
        c.V1 = ps.ReadU32(c.T2 + 100u);
        c.A0 = 0x80080000u;
        c.A0 += 28652u;
        c.V0 = c.V1 << 1;
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = c.V0 << 2;
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = c.V0 << 2;
        c.V1 = ps.ReadU16(c.T2 + 48u);
        c.V1 = c.V1 & 0x00007F00u;
        // With no bit of 0x7F00 at +48, head +14 becomes the draw value plus bit 1 of the word at
        // 0x8003C8C4. The stored value therefore flips between two neighbours, for example 272 and
        // 273, as that word changes.
        if (c.V1 != 0u)
        {
            c.S0 = unchecked(c.V0 + c.A0);
        }
        else
        {
            c.S0 = unchecked(c.V0 + c.A0);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14140u);
            c.T2 = ps.ReadU16(c.SP + 120u);
            c.V0 = c.V0 >> 1;
            c.V0 = c.V0 & 1u;
            c.V0 = unchecked(c.T2 + c.V0);
            ps.WriteU16(c.S0 + 14u, (ushort)c.V0);
        }
        // When S7 is 0 (steps 0, 1 and 3 or more), drawing ends with the head record; the T2
        // assignment has no effect.
        if (c.S7 == 0u)
        {
            c.T2 = c.SP + 64u;
        }
        else
        {
            // Pointer slots: SP+128 points to the matrix at SP+64. SP+136, SP+144 and SP+152 point
            // to SP+96, SP+100 and SP+104, the three output words passed to RotAverageNclip3.
            // SP+160 holds the piece state offset, i*44.
            c.T2 = c.SP + 64u;
            ps.WriteU32(c.SP + 128u, c.T2);
            c.T2 = c.SP + 96u;
            ps.WriteU32(c.SP + 136u, c.T2);
            c.T2 = c.SP + 100u;
            ps.WriteU32(c.SP + 144u, c.T2);
            c.T2 = c.SP + 104u;
            ps.WriteU32(c.SP + 152u, c.T2);
            c.V0 = ps.ReadU16(c.S0 + 50u);
            c.S6 = 0u;
            ps.WriteU32(c.SP + 160u, 0u);
            // In step 2 the head record gets bit 8 set in +50, before the links are followed to
            // the pieces.
            c.V0 = c.V0 | 8u;
            ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.S0 = ps.ReadU32(c.S0 + 0u);
            while (true)
            {
                Interrupts.Poll(c, m);
                // Rotation vector at SP+40 is (angle +24, +28, +32). Translation at SP+48 is (0,
                // 0, the sign-extended integer part of z at +18).
                c.T2 = ps.ReadU32(c.SP + 160u);
                c.V0 = 0x80180000u;
                c.V0 = c.V0 - 19468u;
                c.S2 = unchecked(c.T2 + c.V0);
                c.V0 = ps.ReadU16(c.S2 + 24u);
                ps.WriteU16(c.SP + 40u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S2 + 32u);
                ps.WriteU16(c.SP + 44u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S2 + 28u);
                c.A0 = c.S6 << 5;
                ps.WriteU32(c.SP + 48u, 0u);
                ps.WriteU32(c.SP + 52u, 0u);
                ps.WriteU16(c.SP + 42u, (ushort)c.V0);
                c.V0 = 0x80180000u;
                c.V0 = c.V0 - 20236u;
                c.V1 = (uint)(short)ps.ReadU16(c.S2 + 18u);
                c.S3 = unchecked(c.A0 + c.V0);
                ps.WriteU32(c.SP + 56u, c.V1);
                // Screen offset = integer x (+2) + 128 and integer y (+10) + 104, the same pair
                // written to entity +2/+6 in step 0. Example: x word 0x00150000 gives 21, then
                // 149.
                c.A0 = (uint)(short)ps.ReadU16(c.S2 + 2u);
                c.A1 = (uint)(short)ps.ReadU16(c.S2 + 10u);
                c.A0 = unchecked(c.A0 + 128u);
                c.A1 = unchecked(c.A1 + 104u);
                c.RA = 0x8017AEF0u;
                SoTN_main.SetGeomOffset(c, m);
                c.A1 = ps.ReadU32(c.SP + 128u);
                c.A0 = c.SP + 40u;
                c.RA = 0x8017AEFCu;
                // Builds the matrix at SP+64 from the rotation, adds the translation, and loads
                // both into the geometry state. SetRotMatrix and SetTransMatrix are each issued
                // twice with the same matrix.
                SoTN_main.RotMatrix(c, m);
                c.A0 = ps.ReadU32(c.SP + 128u);
                c.A1 = c.SP + 48u;
                c.RA = 0x8017AF08u;
                SoTN_main.TransMatrix(c, m);
                c.A0 = ps.ReadU32(c.SP + 128u);
                c.S7 = c.S3 + 8u;
                c.RA = 0x8017AF14u;
                SoTN_main.SetRotMatrix(c, m);
                c.A0 = ps.ReadU32(c.SP + 128u);
                c.S2 = c.S3 + 16u;
                c.RA = 0x8017AF20u;
                SoTN_main.SetTransMatrix(c, m);
                c.A0 = ps.ReadU32(c.SP + 128u);
                c.S4 = c.S0 + 8u;
                c.RA = 0x8017AF2Cu;
                SoTN_main.SetRotMatrix(c, m);
                c.A0 = ps.ReadU32(c.SP + 128u);
                c.S5 = c.S0 + 20u;
                c.RA = 0x8017AF38u;
                SoTN_main.SetTransMatrix(c, m);
                // RotAverageNclip3 takes this piece's three relative vertices (S3, S3+8, S3+16)
                // and the record's screen-coordinate slots +8, +20 and +32. Stack words at SP+16
                // to SP+32 carry the second and third slots, then the p, otz and flag pointers.
                // otz at SP+100 is zeroed first.
                c.A0 = c.S3;
                c.A1 = c.S7;
                c.A2 = c.S2;
                c.T2 = ps.ReadU32(c.SP + 136u);
                c.A3 = c.S4;
                ps.WriteU32(c.SP + 100u, 0u);
                ps.WriteU32(c.SP + 24u, c.T2);
                c.T2 = ps.ReadU32(c.SP + 144u);
                ps.WriteU32(c.SP + 28u, c.T2);
                c.T2 = ps.ReadU32(c.SP + 152u);
                c.S1 = c.S0 + 32u;
                ps.WriteU32(c.SP + 16u, c.S5);
                ps.WriteU32(c.SP + 20u, c.S1);
                ps.WriteU32(c.SP + 32u, c.T2);
                c.RA = 0x8017AF78u;
                SoTN_main.RotAverageNclip3(c, m);
                // FP keeps the first call's result. When it is negative, a second call swaps
                // vertices 1 and 2 and their output slots, reversing the order of the stored
                // screen points. The second call's result is discarded.
                c.FP = c.V0;
                if ((int)c.FP >= 0)
                {
                    c.A0 = c.S3;
                }
                else
                {
                    c.A0 = c.S3;
                    c.T2 = ps.ReadU32(c.SP + 136u);
                    c.A1 = c.S2;
                    ps.WriteU32(c.SP + 100u, 0u);
                    ps.WriteU32(c.SP + 24u, c.T2);
                    c.T2 = ps.ReadU32(c.SP + 144u);
                    c.A2 = c.S7;
                    ps.WriteU32(c.SP + 28u, c.T2);
                    c.T2 = ps.ReadU32(c.SP + 152u);
                    c.A3 = c.S4;
                    ps.WriteU32(c.SP + 16u, c.S1);
                    ps.WriteU32(c.SP + 20u, c.S5);
                    ps.WriteU32(c.SP + 32u, c.T2);
                    c.RA = 0x8017AFB8u;
                    SoTN_main.RotAverageNclip3(c, m);
                }
                // Bit 8 is set again. otz-1 < 446, compared unsigned, accepts otz from 1 to 446;
                // otz = 0 wraps to 0xFFFFFFFF and fails. Out-of-range pieces keep bit 8 set.
                c.V0 = ps.ReadU16(c.S0 + 50u);
                c.V1 = ps.ReadU32(c.SP + 100u);
                c.V0 = c.V0 | 8u;
                c.V1 = c.V1 - 1u;
                c.V1 = (uint)((c.V1 < 446u) ? 1 : 0);
                if (c.V1 == 0u)
                {
                    ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                }
                else
                {
                    ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    // In range and with no bit of 0x7F00 at +48, +14 = draw value + bit 1, plus 2
                    // when FP was negative. Example: 272 with the bit set and FP < 0 gives 275.
                    c.T2 = ps.ReadU32(c.SP + 112u);
                    c.V0 = ps.ReadU16(c.T2 + 48u);
                    c.V0 = c.V0 & 0x00007F00u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = 0x80040000u;
                        c.V0 = ps.ReadU32(c.V0 - 14140u);
                        c.T2 = ps.ReadU16(c.SP + 120u);
                        c.V0 = c.V0 >> 1;
                        c.V0 = c.V0 & 1u;
                        c.V0 = unchecked(c.T2 + c.V0);
                        if ((int)c.FP >= 0)
                        {
                            ps.WriteU16(c.S0 + 14u, (ushort)c.V0);
                        }
                        else
                        {
                            ps.WriteU16(c.S0 + 14u, (ushort)c.V0);
                            c.V0 = c.V0 + 2u;
                            ps.WriteU16(c.S0 + 14u, (ushort)c.V0);
                        }
                    }
                    // Every in-range piece gets +38 = 442 and byte +7 = 5, and bit 8 is cleared
                    // from +50.
                    c.V1 = ps.ReadU16(c.S0 + 50u);
                    c.V0 = 442u;
                    ps.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    c.V0 = 5u;
                    ps.WriteU8(c.S0 + 7u, (byte)c.V0);
                    c.V1 = c.V1 & 0x0000FFF7;
                    ps.WriteU16(c.S0 + 50u, (ushort)c.V1);
                }
                // Next piece: the state offset grows by 44 and S0 follows the record link. The
                // loop stops after 24 pieces.
                c.S6 = c.S6 + 1u;
                c.V0 = (uint)(((int)c.S6 < 24) ? 1 : 0);
                c.T2 = ps.ReadU32(c.SP + 160u);
                c.S0 = ps.ReadU32(c.S0 + 0u);
                c.T2 = c.T2 + 44u;
                if (c.V0 == 0u)
                {
                    break;
                }
                ps.WriteU32(c.SP + 160u, c.T2);
            }
            ps.WriteU32(c.SP + 160u, c.T2);
        }
        L4:;
        // Restores every saved register and pops the 208-byte frame. L4 is reached after drawing
        // or after destruction.
        c.RA = ps.ReadU32(c.SP + 204u);
        c.FP = ps.ReadU32(c.SP + 200u);
        c.S7 = ps.ReadU32(c.SP + 196u);
        c.S6 = ps.ReadU32(c.SP + 192u);
        c.S5 = ps.ReadU32(c.SP + 188u);
        c.S4 = ps.ReadU32(c.SP + 184u);
        c.S3 = ps.ReadU32(c.SP + 180u);
        c.S2 = ps.ReadU32(c.SP + 176u);
        c.S1 = ps.ReadU32(c.SP + 172u);
        c.S0 = ps.ReadU32(c.SP + 168u);
        c.SP += 208u;
        return;
    }
    /// <summary>
    /// Same body as EntityWeaponAttack from the step dispatch onward, but with no prologue. It
    /// reads SP+112 and SP+120, then restores RA, FP and S0 to S7 from SP+168 to SP+204 and pops
    /// 208 bytes. It therefore needs SP pointing at a frame laid out as EntityWeaponAttack builds
    /// it, V1 holding the step, S0 and S1 the u and v bases, and T2 the entity for the step 1 path.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8017A7DC_w0_017(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        // Dispatch on V1 exactly as in EntityWeaponAttack: 1 counts down, 0 initialises, 2 moves
        // pieces, anything else only draws.
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.S7 = 0u;
        }
        else
        {
            c.S7 = 0u;
            c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 == 0u)
                {
                    c.A0 = 5u;
                    goto L0;
                }
                c.A0 = 5u;
                goto L1;
            }
            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.S4 = 0u;
                goto L2;
            }
            c.S4 = 0u;
            goto L1;
            L0:;
            // Allocation through the pointer at 0x8003C7B8. A 16-bit -1 stores -1 at +100 and
            // destroys the entity via L5.
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14408u);
            c.A1 = 25u;
            c.RA = 0x8017A82Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.T2 = ps.ReadU32(c.SP + 112u);
            c.V1 = uint.MaxValue;
            if (c.V0 == c.V1)
            {
                ps.WriteU32(c.T2 + 100u, c.V0);
                goto L5;
            }
            ps.WriteU32(c.T2 + 100u, c.V0);
            c.A0 = 4u;
            c.S3 = 0x80180000u;
            c.S3 -= 20236u;
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14308u);
            c.S4 = 0u;
            c.RA = 0x8017A864u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14372u);
            c.A0 = 1764u;
            c.RA = 0x8017A878u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14400u);
            c.A0 = 3u;
            c.RA = 0x8017A88Cu;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = ps.ReadU32(c.SP + 112u);
            c.A1 = 0u;
            c.RA = 0x8017A898u;
            Dispatcher.Call(c, m, 0x8017A650u);
            // Centroid split of the 24 triangles into the 32-byte blocks at 0x8017B0F4, with the
            // same division by 3 through 0x55555556.
            c.T0 = 0x80180000u;
            c.T0 -= 23968u;
            c.T1 = 0x55550000u;
            c.T1 |= 21846u;
            c.A3 = c.T0 + 2u;
            c.T2 = ps.ReadU32(c.SP + 112u);
            c.V0 = 24u;
            ps.WriteU16(c.T2 + 124u, (ushort)c.V0);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)(short)ps.ReadU16(c.T0);
                c.V1 = (uint)(short)ps.ReadU16(c.A3 + 2u);
                c.A0 = (uint)(short)ps.ReadU16(c.A3 + 6u);
                c.V0 = unchecked(c.V0 + c.V1);
                c.V0 = unchecked(c.V0 + c.A0);
                long res0 = unchecked((long)(int)c.V0 * (long)(int)c.T1);
                c.LO = (uint)res0;
                c.HI = (uint)(res0 >> 32);
                c.A1 = (uint)(short)ps.ReadU16(c.A3 + 8u);
                c.V1 = (uint)(short)ps.ReadU16(c.A3 + 0u);
                c.A0 = (uint)(short)ps.ReadU16(c.A3 + 4u);
                c.A2 = c.HI;
                c.V1 = unchecked(c.V1 + c.A0);
                c.V1 = unchecked(c.V1 + c.A1);
                long res1 = unchecked((long)(int)c.V1 * (long)(int)c.T1);
                c.LO = (uint)res1;
                c.HI = (uint)(res1 >> 32);
                c.S6 = 0u;
                c.V0 = (uint)((int)c.V0 >> 31);
                c.A0 = c.S3 + 4u;
                c.A2 = unchecked(c.A2 - c.V0);
                c.V1 = (uint)((int)c.V1 >> 31);
                c.V0 = c.HI;
                c.V1 = unchecked(c.V0 - c.V1);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU16(c.T0);
                    c.T0 += 4;
                    c.S6 += 1;
                    c.V0 = unchecked(c.V0 - c.A2);
                    ps.WriteU16(c.S3, (ushort)c.V0);
                    c.S3 += 8;
                    c.V0 = ps.ReadU16(c.A3);
                    c.A3 += 4;
                    ps.WriteU16(c.A0, (ushort)0u);
                    c.V0 = unchecked(c.V0 - c.V1);
                    ps.WriteU16(c.A0 - 2u, (ushort)c.V0);
                    c.V0 = (uint)(((int)c.S6 < 3) ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.A0 += 8;
                }
                c.A0 += 8;
                c.V0 = c.A2 - 64u;
                ps.WriteU16(c.S3, (ushort)c.V0);
                c.V0 = c.V1 - 64u;
                ps.WriteU16(c.S3 + 2u, (ushort)c.V0);
                c.V0 = 640u;
                ps.WriteU16(c.S3 + 4u, (ushort)c.V0);
                c.S4 = c.S4 + 1u;
                c.V0 = (uint)(((int)c.S4 < 24) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S3 = c.S3 + 8u;
            }
            c.S3 = c.S3 + 8u;
            // u and v bases come straight from the incoming S0 and S1, so the caller must already
            // have chosen them from the slot word and entity+48.
            c.A3 = unchecked(c.S0);
            c.A0 = c.A3 | 127u;
            c.A2 = unchecked(c.S1);
            c.T2 = ps.ReadU32(c.SP + 112u);
            c.A1 = c.A2 | 127u;
            c.V1 = ps.ReadU32(c.T2 + 100u);
            c.V0 = 128u;
            ps.WriteU16(c.T2 + 2u, (ushort)c.V0);
            c.V0 = 104u;
            ps.WriteU16(c.T2 + 6u, (ushort)c.V0);
            c.V0 = 75497472u;
            ps.WriteU32(c.T2 + 52u, c.V0);
            // Head record at 0x80086FEC + 52*index, set up as the same 128x128 square, then 24
            // linked piece records.
            c.V0 = c.V1 << 1;
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 += 28652u;
            c.S0 = unchecked(c.V0 + c.V1);
            c.V0 = 25u;
            ps.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.T2 = ps.ReadU16(c.SP + 120u);
            c.V0 = 64u;
            ps.WriteU16(c.S0 + 32u, (ushort)c.V0);
            ps.WriteU16(c.S0 + 8u, (ushort)c.V0);
            c.V0 = 192u;
            ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
            ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = 40u;
            ps.WriteU16(c.S0 + 22u, (ushort)c.V0);
            ps.WriteU16(c.S0 + 10u, (ushort)c.V0);
            c.V0 = 168u;
            ps.WriteU16(c.S0 + 46u, (ushort)c.V0);
            ps.WriteU16(c.S0 + 34u, (ushort)c.V0);
            c.V0 = 442u;
            ps.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V0 = 17u;
            ps.WriteU8(c.S0 + 36u, (byte)c.A3);
            ps.WriteU8(c.S0 + 12u, (byte)c.A3);
            ps.WriteU8(c.S0 + 48u, (byte)c.A0);
            ps.WriteU8(c.S0 + 24u, (byte)c.A0);
            ps.WriteU8(c.S0 + 25u, (byte)c.A2);
            ps.WriteU8(c.S0 + 13u, (byte)c.A2);
            ps.WriteU8(c.S0 + 49u, (byte)c.A1);
            ps.WriteU8(c.S0 + 37u, (byte)c.A1);
            ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
            ps.WriteU16(c.S0 + 14u, (ushort)c.T2);
            c.T2 = ps.ReadU32(c.SP + 112u);
            c.V0 = ps.ReadU16(c.T2 + 48u);
            c.V0 = c.V0 & 0x00007F00u;
            if (c.V0 == 0u)
            {
                c.S4 = 0u;
            }
            else
            {
                c.S4 = 0u;
                ps.WriteU16(c.S0 + 50u, (ushort)0u);
            }
            c.T0 = 0x80180000u;
            c.T0 -= 23968u;
            c.A0 = c.A3;
            c.A1 = c.A2;
            c.T1 = 25u;
            c.A3 = 438u;
            c.A2 = 17u;
            c.V1 = c.T0 + 10u;
            c.V0 = 4u;
            ps.WriteU8(c.S0 + 7u, (byte)c.V0);
            c.S0 = ps.ReadU32(c.S0 + 0u);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU8(c.T0 + 0u);
                c.V0 = unchecked(c.V0 + c.A0);
                ps.WriteU8(c.S0 + 12u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.V1 - 8u);
                c.V0 = unchecked(c.V0 + c.A1);
                ps.WriteU8(c.S0 + 13u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.V1 - 6u);
                c.V0 = unchecked(c.V0 + c.A0);
                ps.WriteU8(c.S0 + 24u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.V1 - 4u);
                c.V0 = unchecked(c.V0 + c.A1);
                ps.WriteU8(c.S0 + 25u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.V1 - 2u);
                c.V0 = unchecked(c.V0 + c.A0);
                ps.WriteU8(c.S0 + 36u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.V1 + 0u);
                c.T2 = ps.ReadU16(c.SP + 120u);
                ps.WriteU16(c.S0 + 26u, (ushort)c.T1);
                ps.WriteU16(c.S0 + 38u, (ushort)c.A3);
                ps.WriteU16(c.S0 + 50u, (ushort)c.A2);
                c.V0 = unchecked(c.V0 + c.A1);
                ps.WriteU16(c.S0 + 14u, (ushort)c.T2);
                ps.WriteU8(c.S0 + 37u, (byte)c.V0);
                c.T2 = ps.ReadU32(c.SP + 112u);
                c.T0 = c.T0 + 12u;
                c.V0 = ps.ReadU16(c.T2 + 48u);
                c.V0 = c.V0 & 0x00007F00u;
                if (c.V0 == 0u)
                {
                    c.V1 = c.V1 + 12u;
                }
                else
                {
                    c.V1 = c.V1 + 12u;
                    ps.WriteU16(c.S0 + 50u, (ushort)0u);
                }
                c.S0 = ps.ReadU32(c.S0 + 0u);
                c.S4 = c.S4 + 1u;
                c.V0 = (uint)(((int)c.S4 < 24) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V0 = 4u;
            }
            c.V0 = 4u;
            c.T2 = ps.ReadU32(c.SP + 112u);
            c.At = 0x80070000u;
            ps.WriteU16(c.At + 12056u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.T2 + 44u);
            c.V0 = c.V0 + 1u;
            goto L3;
        }
        // Step 1 reads +124 through the incoming T2, so T2 must hold the entity on entry.
        c.V0 = ps.ReadU16(c.T2 + 124u);
        c.V0 = c.V0 - 1u;
        ps.WriteU16(c.T2 + 124u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u)
        {
            c.S4 = 0u;
            goto L1;
        }
        c.S4 = 0u;
        ps.WriteU16(c.T2 + 60u, (ushort)0u);
        // Launch setup identical to EntityWeaponAttack: 16.16 positions, angles in six bands of
        // 682, and speeds from -80 to 79.
        c.S3 = 0x80180000u;
        c.S3 -= 20212u;
        c.S2 = 0x80180000u;
        c.S2 -= 19468u;
        c.S6 = 0x66660000u;
        c.S6 |= 0x6667u;
        c.S1 = c.S2 + 34u;
        c.S5 = c.S3 + 4u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = (uint)(short)ps.ReadU16(c.S3);
            c.V0 = c.V0 << 16;
            ps.WriteU32(c.S2, c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S5 - 2u);
            c.V0 = c.V0 << 16;
            ps.WriteU32(c.S1 - 26u, c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S5);
            c.V0 = c.V0 << 16;
            ps.WriteU32(c.S1 - 18u, c.V0);
            c.RA = 0x8017ABA4u;
            SoTN_main.rand(c, m);
            c.V1 = 0x300C0000u;
            c.V1 |= 0x301u;
            // Quotient by 682 from HI>>7; the remainder keeps the angle inside its band.
            long res2 = unchecked((long)(int)c.V0 * (long)(int)c.V1);
            c.LO = (uint)res2;
            c.HI = (uint)(res2 >> 32);
            c.A2 = c.S4;
            c.V1 = (uint)((int)c.V0 >> 31);
            c.A1 = c.HI;
            c.A1 = (uint)((int)c.A1 >> 7);
            c.A1 = unchecked(c.A1 - c.V1);
            c.V1 = c.A1 << 2;
            c.V1 = unchecked(c.V1 + c.A1);
            c.A0 = c.V1 << 4;
            c.V1 = unchecked(c.V1 + c.A0);
            c.V1 = c.V1 << 2;
            c.V1 = unchecked(c.V1 + c.A1);
            c.V1 = c.V1 << 1;
            if ((int)c.S4 >= 0)
            {
                c.A0 = unchecked(c.V0 - c.V1);
            }
            else
            {
                c.A0 = unchecked(c.V0 - c.V1);
                c.A2 = c.S4 + 3u;
            }
            c.V1 = (uint)((int)c.A2 >> 2);
            c.S0 = c.V1 << 2;
            c.S0 = unchecked(c.S0 + c.V1);
            c.V0 = c.S0 << 4;
            c.S0 = unchecked(c.S0 + c.V0);
            c.S0 = c.S0 << 2;
            c.S0 = unchecked(c.S0 + c.V1);
            c.S0 = c.S0 << 1;
            c.S0 = unchecked(c.A0 + c.S0);
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x8017AC20u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 << 4;
            ps.WriteU32(c.S1 - 30u, c.V0);
            c.RA = 0x8017AC30u;
            SoTN_main.rsin(c, m);
            c.A0 = c.S0 + 1536u;
            c.V0 = 0u - c.V0;
            c.V0 = c.V0 << 4;
            ps.WriteU32(c.S1 - 22u, c.V0);
            c.RA = 0x8017AC44u;
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 6;
            c.V0 = c.S4 & 1u;
            if (c.V0 == 0u)
            {
                ps.WriteU32(c.S1 - 14u, c.V1);
            }
            else
            {
                ps.WriteU32(c.S1 - 14u, c.V1);
                c.V0 = 0u - c.V1;
                ps.WriteU32(c.S1 - 14u, c.V0);
            }
            ps.WriteU16(c.S1 - 2u, (ushort)0u);
            ps.WriteU16(c.S1 - 6u, (ushort)0u);
            ps.WriteU16(c.S1 - 10u, (ushort)0u);
            c.RA = 0x8017AC6Cu;
            SoTN_main.rand(c, m);
            // rand % 160 - 80 through 0x66666667 and >>6, repeated for the three speeds.
            long res3 = unchecked((long)(int)c.V0 * (long)(int)c.S6);
            c.LO = (uint)res3;
            c.HI = (uint)(res3 >> 32);
            c.V1 = (uint)((int)c.V0 >> 31);
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 6);
            c.A0 = unchecked(c.A0 - c.V1);
            c.V1 = c.A0 << 2;
            c.V1 = unchecked(c.V1 + c.A0);
            c.V1 = c.V1 << 5;
            c.V0 = unchecked(c.V0 - c.V1);
            c.V0 = c.V0 - 80u;
            ps.WriteU16(c.S1 - 8u, (ushort)c.V0);
            c.RA = 0x8017AC9Cu;
            SoTN_main.rand(c, m);
            long res4 = unchecked((long)(int)c.V0 * (long)(int)c.S6);
            c.LO = (uint)res4;
            c.HI = (uint)(res4 >> 32);
            c.V1 = (uint)((int)c.V0 >> 31);
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 6);
            c.A0 = unchecked(c.A0 - c.V1);
            c.V1 = c.A0 << 2;
            c.V1 = unchecked(c.V1 + c.A0);
            c.V1 = c.V1 << 5;
            c.V0 = unchecked(c.V0 - c.V1);
            c.V0 = c.V0 - 80u;
            ps.WriteU16(c.S1 - 4u, (ushort)c.V0);
            c.RA = 0x8017ACCCu;
            SoTN_main.rand(c, m);
            long res5 = unchecked((long)(int)c.V0 * (long)(int)c.S6);
            c.LO = (uint)res5;
            c.HI = (uint)(res5 >> 32);
            c.S5 = c.S5 + 32u;
            c.S3 = c.S3 + 32u;
            c.S2 = c.S2 + 44u;
            c.S4 = c.S4 + 1u;
            c.V1 = (uint)((int)c.V0 >> 31);
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 6);
            c.A0 = unchecked(c.A0 - c.V1);
            c.V1 = c.A0 << 2;
            c.V1 = unchecked(c.V1 + c.A0);
            c.V1 = c.V1 << 5;
            c.V0 = unchecked(c.V0 - c.V1);
            c.V0 = c.V0 - 80u;
            ps.WriteU16(c.S1, (ushort)c.V0);
            c.V0 = (uint)(((int)c.S4 < 24) ? 1 : 0);
            if (c.V0 == 0u)
            {
                break;
            }
            c.S1 = c.S1 + 44u;
        }
        c.S1 = c.S1 + 44u;
        c.T2 = ps.ReadU32(c.SP + 112u);
        c.V0 = ps.ReadU16(c.T2 + 44u);
        c.V1 = 128u;
        ps.WriteU16(c.T2 + 124u, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        L3:;
        ps.WriteU16(c.T2 + 44u, (ushort)c.V0);
        goto L1;
        // Step 2 integration over 24 pieces of 44 bytes each, then a timer decrement. Reaching
        // zero destroys the entity.
        L2:;
        c.S7 = 1u;
        c.S2 = 0x80180000u;
        c.S2 -= 19468u;
        c.A2 = c.S2 + 32u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = ps.ReadU32(c.S2 + 0u);
            c.V1 = ps.ReadU32(c.A2 - 28u);
            c.S4 = c.S4 + 1u;
            c.V0 = unchecked(c.V0 + c.V1);
            ps.WriteU32(c.S2, c.V0);
            c.S2 = c.S2 + 44u;
            c.V0 = ps.ReadU32(c.A2 - 24u);
            c.V1 = ps.ReadU32(c.A2 - 20u);
            c.A0 = ps.ReadU32(c.A2 - 12u);
            c.A1 = ps.ReadU16(c.A2 - 6u);
            c.V0 = unchecked(c.V0 + c.V1);
            ps.WriteU32(c.A2 - 24u, c.V0);
            c.V0 = ps.ReadU32(c.A2 - 16u);
            c.V1 = ps.ReadU16(c.A2 - 8u);
            c.V0 = unchecked(c.V0 + c.A0);
            ps.WriteU32(c.A2 - 16u, c.V0);
            c.V0 = ps.ReadU16(c.A2 - 4u);
            c.A0 = ps.ReadU16(c.A2 - 2u);
            c.V1 = unchecked(c.V1 + c.A1);
            ps.WriteU16(c.A2 - 8u, (ushort)c.V1);
            c.V1 = ps.ReadU16(c.A2 + 0u);
            c.A1 = ps.ReadU16(c.A2 + 2u);
            c.V0 = unchecked(c.V0 + c.A0);
            c.V1 = unchecked(c.V1 + c.A1);
            ps.WriteU16(c.A2 - 4u, (ushort)c.V0);
            ps.WriteU16(c.A2 + 0u, (ushort)c.V1);
            c.V0 = (uint)(((int)c.S4 < 24) ? 1 : 0);
            if (c.V0 == 0u)
            {
                break;
            }
            c.A2 = c.A2 + 44u;
        }
        c.A2 = c.A2 + 44u;
        c.T2 = ps.ReadU32(c.SP + 112u);
        c.V0 = ps.ReadU16(c.T2 + 124u);
        c.V0 = c.V0 - 1u;
        ps.WriteU16(c.T2 + 124u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u)
        {
            goto L1;
        }
        // Destroy path, shared with the failed allocation, with no drawing.
        L5:;
        c.A0 = ps.ReadU32(c.SP + 112u);
        c.RA = 0x8017ADE8u;
        DestroyEntity_w0_017(c, m);
        goto L4;
        // Drawing uses the draw value saved at SP+120 by whichever caller built the frame.
        L1:;
        c.A0 = 512u;
        c.RA = 0x8017ADF8u;
        SoTN_main.SetGeomScreen(c, m);
        c.T2 = ps.ReadU32(c.SP + 112u);
        c.V1 = ps.ReadU32(c.T2 + 100u);
        c.A0 = 0x80080000u;
        c.A0 += 28652u;
        c.V0 = c.V1 << 1;
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = c.V0 << 2;
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = c.V0 << 2;
        c.V1 = ps.ReadU16(c.T2 + 48u);
        c.V1 = c.V1 & 0x00007F00u;
        if (c.V1 != 0u)
        {
            c.S0 = unchecked(c.V0 + c.A0);
        }
        else
        {
            c.S0 = unchecked(c.V0 + c.A0);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14140u);
            c.T2 = ps.ReadU16(c.SP + 120u);
            c.V0 = c.V0 >> 1;
            c.V0 = c.V0 & 1u;
            c.V0 = unchecked(c.T2 + c.V0);
            ps.WriteU16(c.S0 + 14u, (ushort)c.V0);
        }
        // Only when S7 = 1, set by the step 2 path, are the pieces projected.
        if (c.S7 == 0u)
        {
            c.T2 = c.SP + 64u;
        }
        else
        {
            c.T2 = c.SP + 64u;
            ps.WriteU32(c.SP + 128u, c.T2);
            c.T2 = c.SP + 96u;
            ps.WriteU32(c.SP + 136u, c.T2);
            c.T2 = c.SP + 100u;
            ps.WriteU32(c.SP + 144u, c.T2);
            c.T2 = c.SP + 104u;
            ps.WriteU32(c.SP + 152u, c.T2);
            c.V0 = ps.ReadU16(c.S0 + 50u);
            c.S6 = 0u;
            ps.WriteU32(c.SP + 160u, 0u);
            c.V0 = c.V0 | 8u;
            ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.S0 = ps.ReadU32(c.S0 + 0u);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.T2 = ps.ReadU32(c.SP + 160u);
                c.V0 = 0x80180000u;
                c.V0 = c.V0 - 19468u;
                c.S2 = unchecked(c.T2 + c.V0);
                c.V0 = ps.ReadU16(c.S2 + 24u);
                ps.WriteU16(c.SP + 40u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S2 + 32u);
                ps.WriteU16(c.SP + 44u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S2 + 28u);
                c.A0 = c.S6 << 5;
                ps.WriteU32(c.SP + 48u, 0u);
                ps.WriteU32(c.SP + 52u, 0u);
                ps.WriteU16(c.SP + 42u, (ushort)c.V0);
                c.V0 = 0x80180000u;
                c.V0 = c.V0 - 20236u;
                c.V1 = (uint)(short)ps.ReadU16(c.S2 + 18u);
                c.S3 = unchecked(c.A0 + c.V0);
                ps.WriteU32(c.SP + 56u, c.V1);
                c.A0 = (uint)(short)ps.ReadU16(c.S2 + 2u);
                c.A1 = (uint)(short)ps.ReadU16(c.S2 + 10u);
                c.A0 = unchecked(c.A0 + 128u);
                c.A1 = unchecked(c.A1 + 104u);
                c.RA = 0x8017AEF0u;
                SoTN_main.SetGeomOffset(c, m);
                c.A1 = ps.ReadU32(c.SP + 128u);
                c.A0 = c.SP + 40u;
                c.RA = 0x8017AEFCu;
                SoTN_main.RotMatrix(c, m);
                c.A0 = ps.ReadU32(c.SP + 128u);
                c.A1 = c.SP + 48u;
                c.RA = 0x8017AF08u;
                SoTN_main.TransMatrix(c, m);
                c.A0 = ps.ReadU32(c.SP + 128u);
                c.S7 = c.S3 + 8u;
                c.RA = 0x8017AF14u;
                SoTN_main.SetRotMatrix(c, m);
                c.A0 = ps.ReadU32(c.SP + 128u);
                c.S2 = c.S3 + 16u;
                c.RA = 0x8017AF20u;
                SoTN_main.SetTransMatrix(c, m);
                c.A0 = ps.ReadU32(c.SP + 128u);
                c.S4 = c.S0 + 8u;
                c.RA = 0x8017AF2Cu;
                SoTN_main.SetRotMatrix(c, m);
                c.A0 = ps.ReadU32(c.SP + 128u);
                c.S5 = c.S0 + 20u;
                c.RA = 0x8017AF38u;
                SoTN_main.SetTransMatrix(c, m);
                c.A0 = c.S3;
                c.A1 = c.S7;
                c.A2 = c.S2;
                c.T2 = ps.ReadU32(c.SP + 136u);
                c.A3 = c.S4;
                ps.WriteU32(c.SP + 100u, 0u);
                ps.WriteU32(c.SP + 24u, c.T2);
                c.T2 = ps.ReadU32(c.SP + 144u);
                ps.WriteU32(c.SP + 28u, c.T2);
                c.T2 = ps.ReadU32(c.SP + 152u);
                c.S1 = c.S0 + 32u;
                ps.WriteU32(c.SP + 16u, c.S5);
                ps.WriteU32(c.SP + 20u, c.S1);
                ps.WriteU32(c.SP + 32u, c.T2);
                c.RA = 0x8017AF78u;
                // First projection. A negative result triggers a second call with vertices 1 and 2
                // swapped.
                SoTN_main.RotAverageNclip3(c, m);
                c.FP = c.V0;
                if ((int)c.FP >= 0)
                {
                    c.A0 = c.S3;
                }
                else
                {
                    c.A0 = c.S3;
                    c.T2 = ps.ReadU32(c.SP + 136u);
                    c.A1 = c.S2;
                    ps.WriteU32(c.SP + 100u, 0u);
                    ps.WriteU32(c.SP + 24u, c.T2);
                    c.T2 = ps.ReadU32(c.SP + 144u);
                    c.A2 = c.S7;
                    ps.WriteU32(c.SP + 28u, c.T2);
                    c.T2 = ps.ReadU32(c.SP + 152u);
                    c.A3 = c.S4;
                    ps.WriteU32(c.SP + 16u, c.S1);
                    ps.WriteU32(c.SP + 20u, c.S5);
                    ps.WriteU32(c.SP + 32u, c.T2);
                    c.RA = 0x8017AFB8u;
                    SoTN_main.RotAverageNclip3(c, m);
                }
                c.V0 = ps.ReadU16(c.S0 + 50u);
                c.V1 = ps.ReadU32(c.SP + 100u);
                c.V0 = c.V0 | 8u;
                c.V1 = c.V1 - 1u;
                // Depth window 1 to 446 by unsigned comparison. Pieces outside it keep bit 8 set
                // in +50.
                c.V1 = (uint)((c.V1 < 446u) ? 1 : 0);
                if (c.V1 == 0u)
                {
                    ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                }
                else
                {
                    ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.T2 = ps.ReadU32(c.SP + 112u);
                    c.V0 = ps.ReadU16(c.T2 + 48u);
                    c.V0 = c.V0 & 0x00007F00u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = 0x80040000u;
                        c.V0 = ps.ReadU32(c.V0 - 14140u);
                        c.T2 = ps.ReadU16(c.SP + 120u);
                        c.V0 = c.V0 >> 1;
                        c.V0 = c.V0 & 1u;
                        c.V0 = unchecked(c.T2 + c.V0);
                        if ((int)c.FP >= 0)
                        {
                            ps.WriteU16(c.S0 + 14u, (ushort)c.V0);
                        }
                        else
                        {
                            ps.WriteU16(c.S0 + 14u, (ushort)c.V0);
                            c.V0 = c.V0 + 2u;
                            ps.WriteU16(c.S0 + 14u, (ushort)c.V0);
                        }
                    }
                    c.V1 = ps.ReadU16(c.S0 + 50u);
                    c.V0 = 442u;
                    ps.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    c.V0 = 5u;
                    ps.WriteU8(c.S0 + 7u, (byte)c.V0);
                    c.V1 = c.V1 & 0x0000FFF7;
                    ps.WriteU16(c.S0 + 50u, (ushort)c.V1);
                }
                c.S6 = c.S6 + 1u;
                c.V0 = (uint)(((int)c.S6 < 24) ? 1 : 0);
                c.T2 = ps.ReadU32(c.SP + 160u);
                c.S0 = ps.ReadU32(c.S0 + 0u);
                c.T2 = c.T2 + 44u;
                if (c.V0 == 0u)
                {
                    break;
                }
                ps.WriteU32(c.SP + 160u, c.T2);
            }
            ps.WriteU32(c.SP + 160u, c.T2);
        }
        L4:;
        // Unwinds a frame this routine never built; the caller's layout must match exactly.
        c.RA = ps.ReadU32(c.SP + 204u);
        c.FP = ps.ReadU32(c.SP + 200u);
        c.S7 = ps.ReadU32(c.SP + 196u);
        c.S6 = ps.ReadU32(c.SP + 192u);
        c.S5 = ps.ReadU32(c.SP + 188u);
        c.S4 = ps.ReadU32(c.SP + 184u);
        c.S3 = ps.ReadU32(c.SP + 180u);
        c.S2 = ps.ReadU32(c.SP + 176u);
        c.S1 = ps.ReadU32(c.SP + 172u);
        c.S0 = ps.ReadU32(c.SP + 168u);
        c.SP += 208u;
        return;
    }
    /// <summary>
    /// Returns at once, leaving registers and memory unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170004_w0_017(CpuContext c, IMemory m)
    {
        return;
    }
    /// <summary>
    /// Returns at once, leaving registers and memory unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170008_w0_017(CpuContext c, IMemory m)
    {
        return;
    }
    /// <summary>
    /// Returns at once, leaving registers and memory unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_8017000C_w0_017(CpuContext c, IMemory m)
    {
        return;
    }
    /// <summary>
    /// Returns at once, leaving registers and memory unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170010_w0_017(CpuContext c, IMemory m)
    {
        return;
    }
    /// <summary>
    /// Returns at once, leaving registers and memory unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170014_w0_017(CpuContext c, IMemory m)
    {
        return;
    }
    /// <summary>
    /// Puts the constant 17 in V0 and changes nothing else.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetWeaponId_w0_017(CpuContext c, IMemory m)
    {
        c.V0 = 17u;
        return;
    }
    /// <summary>
    /// Returns at once, leaving registers and memory unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponShieldSpell_w0_017(CpuContext c, IMemory m)
    {
        return;
    }
    /// <summary>
    /// Returns at once, leaving registers and memory unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170024_w0_017(CpuContext c, IMemory m)
    {
        return;
    }
    /// <summary>
    /// Returns at once, leaving registers and memory unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170028_w0_017(CpuContext c, IMemory m)
    {
        return;
    }
    /// <summary>
    /// Returns at once, leaving registers and memory unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused2C_w0_017(CpuContext c, IMemory m)
    {
        return;
    }
    /// <summary>
    /// Returns at once, leaving registers and memory unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused30_w0_017(CpuContext c, IMemory m)
    {
        return;
    }
    /// <summary>
    /// Returns at once, leaving registers and memory unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused34_w0_017(CpuContext c, IMemory m)
    {
        return;
    }
    /// <summary>
    /// Returns at once, leaving registers and memory unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused38_w0_017(CpuContext c, IMemory m)
    {
        return;
    }
    /// <summary>
    /// Returns at once, leaving registers and memory unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused3C_w0_017(CpuContext c, IMemory m)
    {
        return;
    }
}
