/*
 * Runs one weapon's entities and its spell effect on an emulated CPU register context c and memory
 * m. Each method takes arguments in A0/A1, returns results in V0, and saves the registers it must
 * keep in a stack frame carved from SP. The small helpers edit fields of an entity record:
 * per-frame deltas at offsets 8/12, a direction halfword at 20, animation fields at 80, 82 and
 * 172, and the step halfword at 44. The entity is either passed in A0 or reached through a pointer
 * stored at a fixed address. EntityWeaponAttack and EntityWeaponShieldSpell are per-frame state
 * machines that pick a step body by looking up the step in an address table. Calls to other
 * routines go through Dispatcher.Call or SoTN_main with RA set first, and afterwards the code
 * relies only on S-registers, FP, SP and values it reloads from memory. Many methods branch on the
 * same selector word at 2149056512 − 21824.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static class SoTN_w0_009
{
    /// <summary>
    /// Wipes the entity record whose address arrives in A0. First it checks bit 23 (mask 8388608)
    /// of the word at offset 52. When that bit is set, it calls the routine whose address is stored
    /// at 2147745792 − 14412, passing the word at offset 100. That value is handed over before the
    /// zeroing erases it. The record is then cleared as 47 consecutive words, 188 bytes, and S0 and
    /// RA are kept in a 24-byte frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_w0_009(CpuContext c, IMemory m)
    {
        PSMemory mm = (PSMemory)m;
        c.SP = c.SP - 24;
        mm.WriteU32(c.SP + 16, c.S0);
        // S0 holds the record address across the optional call, because the call reuses A0 for its
        // own argument.
        c.S0 = c.A0;
        mm.WriteU32(c.SP + 20, c.RA);
        c.V0 = mm.ReadU32(c.S0 + 52);
        c.V1 = 8388608;
        c.V0 = c.V0 & c.V1;
        // Only records with bit 23 set at offset 52 trigger the callback. The check must come
        // before the loop, since the loop zeroes offsets 52 and 100.
        if (c.V0 != 0)
        {
            c.V0 = 2147745792;
            c.V0 = mm.ReadU32(c.V0 - 14412);
            c.A0 = mm.ReadU32(c.S0 + 100);
            c.RA = 2149034884;
            Dispatcher.Call(c, mm, c.V0);
        }
        c.A0 = c.S0;
        c.A1 = 47;
        c.V1 = 0;
        // Trace: V1 counts stores from 0 and is compared with 47 after each one. So stores land at
        // A0, A0+4, …, A0+184, 47 words in all. The loop breaks before the increment that would
        // follow the last store, and the increment after the loop supplies it.
        while (true)
        {
            // interrupt_check
            ZalriVel.Runtime.Interrupts.Poll(c, mm);
            mm.WriteU32(c.A0, 0);
            c.V1 = c.V1 + 1;
            c.V0 = c.V1 < c.A1 ? 1u : 0u;
            if (c.V0 == 0)
            {
                break;
            }
            // addiu        $a0, $a0, $0004
            c.A0 = c.A0 + 4;
        }
        // addiu        $a0, $a0, $0004
        c.A0 = c.A0 + 4;
        // RA and S0 come back from the frame. A0 is left pointing just past the 188 cleared bytes.
        c.RA = mm.ReadU32(c.SP + 20);
        c.S0 = mm.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Copies one 768-byte block into a shared buffer and uploads the buffer with LoadImage. A0
    /// indexes the word table at 2149056512 − 21832 (entry A0·4), which gives the source address; a
    /// zero entry skips both the copy and the upload. The destination is the buffer at 2147942400 −
    /// 4660 plus 768 times the selector word. RA is kept at SP+24 in a 32-byte frame, whose lower
    /// part also holds the upload rectangle.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadWeaponPalette_w0_009(CpuContext c, IMemory m)
    {
        PSMemory mm = (PSMemory)m;
        c.SP = c.SP - 32;
        c.V1 = 2149056512;
        c.V1 = mm.ReadU32(c.V1 - 21824);
        c.A0 = c.A0 << 2;
        mm.WriteU32(c.SP + 24, c.RA);
        c.At = 2149056512;
        c.At = c.At + c.A0;
        c.A1 = mm.ReadU32(c.At - 21832);
        // V0 = selector × 2 + selector, then × 256, which is selector × 768. That equals the size
        // of one 384-halfword block, so selector 1 writes to buffer + 768 and selector 0 to the
        // buffer start.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 8;
        c.V1 = 2147942400;
        c.V1 = c.V1 - 4660;
        // A null source pointer leaves the buffer untouched and skips LoadImage; the frame is
        // still popped at the end.
        if (c.A1 == 0)
        {
            // addu         $v1, $v0, $v1
            c.V1 = c.V0 + c.V1;
        }
        else
        {
            // addu         $v1, $v0, $v1
            c.V1 = c.V0 + c.V1;
            // A0 counts halfwords while A1 walks the source and V1 the destination. After the
            // store for count 384 the loop exits without the final V1 += 2, which the step after
            // the loop performs.
            c.A0 = 0;
            while (true)
            {
                // interrupt_check
                ZalriVel.Runtime.Interrupts.Poll(c, mm);
                c.V0 = mm.ReadU16(c.A1);
                // addiu        $a1, $a1, $0002
                c.A1 = c.A1 + 2;
                // addiu        $a0, $a0, $0001
                c.A0 = c.A0 + 1;
                // sh           $v0, ($v1)
                mm.WriteU16(c.V1, (ushort)c.V0);
                // slti         $v0, $a0, $0180
                c.V0 = c.A0 < 384 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                // addiu        $v1, $v1, $0002
                c.V1 = c.V1 + 2;
            }
            // addiu        $v1, $v1, $0002
            c.V1 = c.V1 + 2;
            // addiu        $v0, $zero, $0100
            c.V0 = 256;
            // sh           $v0, $0014($sp)
            mm.WriteU16(c.SP + 20, (ushort)c.V0);
            // addiu        $v0, $zero, $0003
            c.V0 = 3;
            // sh           $v0, $0016($sp)
            mm.WriteU16(c.SP + 22, (ushort)c.V0);
            // addiu        $v0, $zero, $00F1
            c.V0 = 241;
            // addiu        $a0, $sp, $0010
            c.A0 = c.SP + 16;
            // A1 is the buffer start, not the slot just written. Together with the zero stored at
            // SP+16 just after, SP+16..23 hold the halfwords 0, 241, 256 and 3 in LoadImage's x,
            // y, width, height order. A 256 × 3 rectangle is 768 halfwords, so both 768-byte slots
            // are uploaded whichever one changed.
            c.A1 = 2147942400;
            c.A1 = c.A1 - 4660;
            // sh           $zero, $0010($sp)
            mm.WriteU16(c.SP + 16, (ushort)0);
            // sh           $v0, $0012($sp)
            mm.WriteU16(c.SP + 18, (ushort)c.V0);
            // LoadImage reads the rectangle from this frame, so SP is restored only after the call
            // returns.
            c.RA = 2149035072;
            SoTN_main.LoadImage(c, mm);
        }
        c.RA = mm.ReadU32(c.SP + 24);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Writes A0 into the structure whose address is stored at 2147745792 − 14456. It uses offset
    /// 64 when the selector word is zero and offset 72 for any non-zero selector. No frame and no
    /// call are involved; only V0 and V1 are clobbered.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank1_w0_009(CpuContext c, IMemory m)
    {
        PSMemory mm = (PSMemory)m;
        c.V1 = 2147745792;
        c.V1 = mm.ReadU32(c.V1 - 14456);
        c.V0 = 2149056512;
        c.V0 = mm.ReadU32(c.V0 - 21824);
        if (c.V0 == 0)
        {
            c.V1 = c.V1 + 64;
        }
        else
        {
            c.V1 = c.V1 + 64;
            c.V1 = c.V1 + 8;
        }
        mm.WriteU32(c.V1, c.A0);
    }

    /// <summary>
    /// Same pattern as SetSpriteBank1, one word higher: offset 68 for a zero selector, 76
    /// otherwise. The two setters therefore fill the pairs 64/68 and 72/76 of the same structure.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank2_w0_009(CpuContext c, IMemory m)
    {
        PSMemory mm = (PSMemory)m;
        c.V1 = 2147745792;
        c.V1 = mm.ReadU32(c.V1 - 14456);
        c.V0 = 2149056512;
        c.V0 = mm.ReadU32(c.V0 - 21824);
        if (c.V0 == 0)
        {
            c.V1 = c.V1 + 68;
        }
        else
        {
            c.V1 = c.V1 + 68;
            c.V1 = c.V1 + 8;
        }
        mm.WriteU32(c.V1, c.A0);
    }

    /// <summary>
    /// Stores the low byte of A0 at offset 172 of the entity whose pointer sits at 2147942400 −
    /// 15432, then zeroes its halfwords at 82 and 80. These are the three fields EntityWeaponAttack
    /// resets when it changes animation. Only 8 bits survive, so A0 = 300 stores 44.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponAnimation_w0_009(CpuContext c, IMemory m)
    {
        PSMemory mm = (PSMemory)m;
        c.V0 = 2147942400;
        c.V0 = mm.ReadU32(c.V0 - 15432);
        mm.WriteU8(c.V0 + 172, (byte)c.A0);
        c.V0 = 2147942400;
        c.V0 = mm.ReadU32(c.V0 - 15432);
        mm.WriteU16(c.V0 + 82, (ushort)0);
        mm.WriteU16(c.V0 + 80, (ushort)0);
    }

    /// <summary>
    /// Moves the word at offset 8 of the entity pointed to from 2147942400 − 15432 toward zero by
    /// A0 without crossing zero. Negative values get A0 added, zero or positive values get it
    /// subtracted, and a result that would change sign ends as 0. Example with A0 = 3000: −5000
    /// becomes −2000, then 1000 is computed, stored and overwritten with 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateX_w0_009(CpuContext c, IMemory m)
    {
        PSMemory mm = (PSMemory)m;
        c.V1 = 2147942400;
        c.V1 = mm.ReadU32(c.V1 - 15432);
        c.V0 = mm.ReadU32(c.V1 + 8);
        // The sign test is on the stored value, so 0 takes the subtracting path. For a positive
        // A0, 0 − A0 is negative and the field ends at 0 again.
        if ((int)c.V0 < 0)
        {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0)
            {
                mm.WriteU32(c.V1 + 8, c.V0);
                return;
            }
            // The sum passed zero. It is written and then immediately replaced by 0, so the clamp
            // is the value that remains.
            mm.WriteU32(c.V1 + 8, c.V0);
            mm.WriteU32(c.V1 + 8, 0);
            return;
        }
        c.V0 = c.V0 - c.A0;
        if ((int)c.V0 >= 0)
        {
            // sw           $v0, $0008($v1)
            mm.WriteU32(c.V1 + 8, c.V0);
            return;
        }
        mm.WriteU32(c.V1 + 8, c.V0);
        mm.WriteU32(c.V1 + 8, 0);
    }

    /// <summary>
    /// Same rule as DecelerateX on the word at offset 12 of the same entity. Example with A0 =
    /// 2500: 7000 becomes 4500, then 2000, and on the third call −500 is clamped to 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateY_w0_009(CpuContext c, IMemory m)
    {
        PSMemory mm = (PSMemory)m;
        c.V1 = 2147942400;
        c.V1 = mm.ReadU32(c.V1 - 15432);
        c.V0 = mm.ReadU32(c.V1 + 12);
        if ((int)c.V0 < 0)
        {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0)
            {
                mm.WriteU32(c.V1 + 12, c.V0);
                return;
            }
            mm.WriteU32(c.V1 + 12, c.V0);
            mm.WriteU32(c.V1 + 12, 0);
            return;
        }
        c.V0 = c.V0 - c.A0;
        if ((int)c.V0 >= 0)
        {
            // sw           $v0, $000C($v1)
            mm.WriteU32(c.V1 + 12, c.V0);
            return;
        }
        mm.WriteU32(c.V1 + 12, c.V0);
        mm.WriteU32(c.V1 + 12, 0);
    }

    /// <summary>
    /// Stores A0 into the word at offset 8 of the entity pointed to from 2147942400 − 15432. A0 is
    /// negated first only when the halfword at offset 20 is exactly 1. Any other value there, such
    /// as 0 or 2, keeps the sign, so A0 = 20000 becomes −20000 only for 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpeedX_w0_009(CpuContext c, IMemory m)
    {
        PSMemory mm = (PSMemory)m;
        c.A1 = 2147942400;
        c.A1 = mm.ReadU32(c.A1 - 15432);
        // lhu          $v1, $0014($a1)
        c.V1 = mm.ReadU16(c.A1 + 20);
        c.V0 = 1;
        // subu         $a0, $zero, $a0
        if (c.V1 == c.V0)
        {
            c.A0 = 0 - c.A0;
        }
        mm.WriteU32(c.A1 + 8, c.A0);
    }

    /// <summary>
    /// Takes a mode in A0 and keeps it in S0. Mode 0 always calls the routine at 2149034828 with A0
    /// = 2147942400 + 16280. Mode 1 makes the same call only while the halfword at 2147942400 +
    /// 12136 is non-zero, then clears that halfword, so a second mode-1 call does nothing.
    /// EntityWeaponAttack raises that halfword in step 0 and clears it in steps 3 and 4. Other
    /// modes only save and restore S0 and RA.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntityWeapon_w0_009(CpuContext c, IMemory m)
    {
        PSMemory mm = (PSMemory)m;
        c.SP = c.SP - 24;
        mm.WriteU32(c.SP + 16, c.S0);
        // or           $s0, $a0, $zero
        c.S0 = c.A0;
        if (c.S0 != 0)
        {
            mm.WriteU32(c.SP + 20, c.RA);
        }
        else
        {
            mm.WriteU32(c.SP + 20, c.RA);
            c.A0 = 2147942400;
            c.A0 = c.A0 + 16280;
            c.RA = 2149035428;
            Dispatcher.Call(c, mm, 2149034828);
        }
        c.V0 = 1;
        // S0 still holds the mode here. Mode 0 fails the equality with 1 and goes straight to the
        // epilogue after its unconditional call.
        if (c.S0 == c.V0)
        {
            c.S0 = 2147942400;
            c.S0 = c.S0 + 12136;
            // lhu          $v0, ($s0)
            c.V0 = mm.ReadU16(c.S0);
            if (c.V0 != 0)
            {
                c.A0 = 2147942400;
                c.A0 = c.A0 + 16280;
                c.RA = 2149035480;
                Dispatcher.Call(c, mm, 2149034828);
                // sh           $zero, ($s0)
                mm.WriteU16(c.S0, (ushort)0);
            }
        }
        c.RA = mm.ReadU32(c.SP + 20);
        c.S0 = mm.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Fills a stack buffer at SP+16 through a routine, then copies selected fields into the entity
    /// passed in A0. The routine's address is read from 2147745792 − 14384; it receives the
    /// selector word in A0, the buffer in A1 and the signed halfword at entity offset 174 in A2.
    /// The mode in A1, kept in S1, chooses what is copied. Afterwards, for every mode, a value of 4
    /// in the entity's halfword at 60 forces its halfword at 64 to 255.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponProperties_w0_009(CpuContext c, IMemory m)
    {
        PSMemory mm = (PSMemory)m;
        c.SP = c.SP - 88;
        mm.WriteU32(c.SP + 72, c.S0);
        // or           $s0, $a0, $zero
        c.S0 = c.A0;
        c.A0 = 2149056512;
        c.A0 = mm.ReadU32(c.A0 - 21824);
        c.V0 = 2147745792;
        // The routine address is loaded from memory on each call, and Dispatcher.Call resolves
        // whatever V0 holds.
        c.V0 = mm.ReadU32(c.V0 - 14384);
        mm.WriteU32(c.SP + 76, c.S1);
        // or           $s1, $a1, $zero
        c.S1 = c.A1;
        mm.WriteU32(c.SP + 80, c.RA);
        // lh           $a2, $00AE($s0)
        c.A2 = (uint)(short)mm.ReadU16(c.S0 + 174);
        // addiu        $a1, $sp, $0010
        c.A1 = c.SP + 16;
        // The entity and mode live in S0 and S1 because the call is free to change A0–A2.
        c.RA = 2149035556;
        Dispatcher.Call(c, mm, c.V0);
        // The mode is compared as signed. Any negative mode skips all copying and goes to the
        // final check at L1, but the buffer routine has already run.
        if ((int)c.S1 < 0)
        {
            c.V0 = (int)c.S1 < 2 ? 1u : 0u;
        }
        else
        {
            // slti         $v0, $s1, $0002
            c.V0 = (int)c.S1 < 2 ? 1u : 0u;
            // Modes 0 and 1 take the full copy. Buffer and entity offsets differ (SP+24 goes to
            // 64, SP+56 to 60, the byte at SP+42 to 73), so these pairs must stay in step with the
            // layout the filling routine writes.
            if (c.V0 != 0)
            {
                c.V0 = 2;
            }
            else
            {
                c.V0 = 2;
                // Mode 2 jumps to L0 for a single copy. Every mode above 2 goes straight to L1.
                if (c.S1 != c.V0)
                {
                    goto L1;
                }
                goto L0;
            }
            c.V0 = mm.ReadU16(c.SP + 24);
            mm.WriteU16(c.S0 + 64, (ushort)c.V0);
            c.V0 = mm.ReadU16(c.SP + 28);
            mm.WriteU16(c.S0 + 66, (ushort)c.V0);
            c.V0 = mm.ReadU16(c.SP + 56);
            mm.WriteU16(c.S0 + 60, (ushort)c.V0);
            c.V0 = mm.ReadU8(c.SP + 42);
            mm.WriteU8(c.S0 + 73, (byte)c.V0);
            c.V0 = mm.ReadU16(c.SP + 54);
            mm.WriteU16(c.S0 + 88, (ushort)c.V0);
            c.V0 = mm.ReadU16(c.SP + 58);
            mm.WriteU16(c.S0 + 106, (ushort)c.V0);
            c.V0 = mm.ReadU16(c.SP + 64);
            mm.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = 2147745792;
            // A second routine, whose address is stored at 2147745792 − 14332, gets the entity
            // only after the seven fields are written, so it sees the new values.
            c.V0 = mm.ReadU32(c.V0 - 14332);
            c.A0 = c.S0;
            c.RA = 2149035692;
            Dispatcher.Call(c, mm, c.V0);
            goto L1;
            // Mode 2 refreshes only the halfword at entity+64. The halfword at entity+60 keeps its
            // earlier value, and that value still drives the check at L1.
            L0:;
            c.V0 = mm.ReadU16(c.SP + 24);
            mm.WriteU16(c.S0 + 64, (ushort)c.V0);
        }
        // Runs for every mode. If entity+60 is 4, entity+64 becomes 255, even if it was just
        // copied from the buffer.
        L1:;
        c.V1 = mm.ReadU16(c.S0 + 60);
        c.V0 = 4;
        if (c.V1 != c.V0)
        {
            c.V0 = 255;
        }
        else
        {
            // addiu        $v0, $zero, $00FF
            c.V0 = 255;
            // sh           $v0, $0040($s0)
            mm.WriteU16(c.S0 + 64, (ushort)c.V0);
        }
        c.RA = mm.ReadU32(c.SP + 80);
        c.S1 = mm.ReadU32(c.SP + 76);
        c.S0 = mm.ReadU32(c.SP + 72);
        c.SP = c.SP + 88;
    }

    /// <summary>
    /// Runs one frame of the weapon entity in A0, kept in S0, whose state is the step halfword at
    /// offset 44. Before dispatching it may force step 3 or step 4 from bits in fixed words. While
    /// the step is not 4 it re-copies offsets 0, 4 and 20 from fixed addresses each frame. Steps
    /// 0–4 are found through the table at 2149056512 − 21820. Most paths finish at L17, which
    /// refreshes three fields; ending paths call the routine at 2149034828 instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponAttack_w0_009(CpuContext c, IMemory m)
    {
        PSMemory mm = (PSMemory)m;
        c.SP = c.SP - 32;
        mm.WriteU32(c.SP + 16, c.S0);
        // or           $s0, $a0, $zero
        c.S0 = c.A0;
        // or           $a0, $zero, $zero
        c.A0 = 0;
        mm.WriteU32(c.SP + 20, c.S1);
        // or           $s1, $zero, $zero
        c.S1 = 0;
        c.V0 = 2149056512;
        c.V0 = mm.ReadU32(c.V0 - 21824);
        // addiu        $v1, $zero, $0080
        c.V1 = 128;
        // The tested mask depends on the selector word: 128 when it is zero, 32 otherwise.
        if (c.V0 == 0)
        {
            mm.WriteU32(c.SP + 24, c.RA);
        }
        else
        {
            // addiu        $v1, $zero, $0020
            mm.WriteU32(c.SP + 24, c.RA);
            c.V1 = 32;
        }
        c.V0 = 2147942400;
        c.V0 = mm.ReadU32(c.V0 + 12008);
        c.V0 = c.V1 & c.V0;
        // When the masked bit of the word at 2147942400 + 12008 is clear and the step is 0, 1 or
        // 2, the halfwords at 80 and 82 are zeroed and the step becomes 3. Steps 3 and above are
        // left alone, and a set bit skips the change entirely.
        if (c.V0 != 0)
        {
            c.A1 = 4;
        }
        else
        {
            // addiu        $a1, $zero, $0004
            c.A1 = 4;
            c.V0 = mm.ReadU16(c.S0 + 44);
            c.V0 = c.V0 < 3 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = 3;
            }
            else
            {
                c.V0 = 3;
                mm.WriteU16(c.S0 + 82, (ushort)0);
                mm.WriteU16(c.S0 + 80, (ushort)0);
                mm.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
        }
        c.V0 = mm.ReadU16(c.S0 + 44);
        c.V1 = 65536;
        // Outside step 4, offsets 0 and 4 take the words at 2147942400 + 13272 and + 13276, and
        // offset 20 takes the halfword at + 13292, every frame. In step 4 the entity instead moves
        // by its own deltas at 8 and 12.
        if (c.V0 != c.A1)
        {
            c.V0 = 2147942400;
            c.V0 = mm.ReadU32(c.V0 + 13272);
            // sw           $v0, ($s0)
            mm.WriteU32(c.S0, c.V0);
            c.V0 = 2147942400;
            c.V0 = mm.ReadU32(c.V0 + 13276);
            // sw           $v0, $0004($s0)
            mm.WriteU32(c.S0 + 4, c.V0);
            c.V0 = 2147942400;
            c.V0 = mm.ReadU16(c.V0 + 13292);
            mm.WriteU16(c.S0 + 20, (ushort)c.V0);
        }
        c.V0 = 2147942400;
        c.V0 = mm.ReadU32(c.V0 + 12076);
        c.V0 = c.V0 & c.V1;
        // Bit 16 of the word at 2147942400 + 12076 moves the entity into step 4 once. On entry:
        // offset 36 = (halfword at + 13308) + 2; offset 8 = the word at + 13280, doubled when bit
        // 0 of the word at + 12064 is clear; offset 12 = −229376; countdown at 124 = 128; offset
        // 52 = 134217728; offset 86 = 62. An entity already in step 4 is not set up again.
        if (c.V0 != 0)
        {
            c.V0 = mm.ReadU16(c.S0 + 44);
            if (c.V0 == c.A1)
            {
                // addiu        $v1, $zero, $0004
                c.V1 = 4;
            }
            else
            {
                // addiu        $v1, $zero, $0004
                c.V1 = 4;
                c.V0 = 2147942400;
                c.V0 = mm.ReadU16(c.V0 + 13308);
                // sh           $v1, $002C($s0)
                mm.WriteU16(c.S0 + 44, (ushort)c.V1);
                // addiu        $v0, $v0, $0002
                c.V0 = c.V0 + 2;
                // sh           $v0, $0024($s0)
                mm.WriteU16(c.S0 + 36, (ushort)c.V0);
                c.V0 = 2147942400;
                c.V0 = mm.ReadU32(c.V0 + 12064);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0)
                {
                    c.V0 = 2147942400;
                    c.V0 = mm.ReadU32(c.V0 + 13280);
                    // sw           $v0, $0008($s0)
                    mm.WriteU32(c.S0 + 8, c.V0);
                }
                else
                {
                    c.V0 = 2147942400;
                    c.V0 = mm.ReadU32(c.V0 + 13280);
                    // sll          $v0, $v0, $01
                    c.V0 = c.V0 << 1;
                    // sw           $v0, $0008($s0)
                    mm.WriteU32(c.S0 + 8, c.V0);
                }
                c.V0 = 4294705152;
                c.V0 = c.V0 | 32768;
                // sw           $v0, $000C($s0)
                mm.WriteU32(c.S0 + 12, c.V0);
                // addiu        $v0, $zero, $0080
                c.V0 = 128;
                // sh           $v0, $007C($s0)
                mm.WriteU16(c.S0 + 124, (ushort)c.V0);
                // lui          $v0, $0800
                c.V0 = 134217728;
                // sw           $v0, $0034($s0)
                mm.WriteU32(c.S0 + 52, c.V0);
                // addiu        $v0, $zero, $003E
                c.V0 = 62;
                // sh           $v0, $0056($s0)
                mm.WriteU16(c.S0 + 86, (ushort)c.V0);
            }
        }
        c.V1 = 2147942400;
        c.V1 = mm.ReadU16(c.V1 + 13316);
        // addiu        $v0, $zero, $0002
        c.V0 = 2;
        // S1 becomes 1 only when the halfword at 2147942400 + 13316 is 2 and the one at + 13318 is
        // not 2. S1 is then added to the animation indexes chosen in steps 1, 2 and 3.
        if (c.V1 == c.V0)
        {
            c.V0 = 2147942400;
            c.V0 = mm.ReadU16(c.V0 + 13318);
            if (c.V0 != c.V1)
            {
                // addiu        $s1, $s1, $0001
                c.S1 = c.S1 + 1;
            }
        }
        c.V1 = mm.ReadU16(c.S0 + 44);
        c.V0 = c.V1 < 5 ? 1u : 0u;
        // Steps 0–4 read the table entry at 2149056512 − 21820 + step·4. A step of 5 or more skips
        // the table and reaches the tail with V1 still holding the step.
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V0 = mm.ReadU32(c.At - 21820);
            uint target = c.V0;
            uint bound = 2149036316;
            // The loaded address is matched against the five step bodies known here. Any other
            // address goes to Dispatcher.Call and the method returns at once.
            if (target <= bound)
            {
                bound = 2149036168;
                if (target == bound)
                {
                    goto L0;
                }
                bound = 2149036316;
                if (target == bound)
                {
                    goto L2;
                }
            }
            else
            {
                bound = 2149036352;
                if (target == bound)
                {
                    goto L3;
                }
                bound = 2149036476;
                if (target == bound)
                {
                    goto L14;
                }
                bound = 2149036508;
                if (target == bound)
                {
                    goto L15;
                }
            }
            Dispatcher.Call(c, mm, c.V0);
            return;
            // Step 0 calls the routine at 2149035088 with A0 = 2149056512 − 24512, then picks
            // constants by the selector word. Zero gives offset 84 = 32784, 22 = 272 and 90 = 100;
            // non-zero gives 32786, 296 and 102. The two halfwords are the low 16 bits of
            // 4294934544 and 4294934546.
            L0:;
            c.A0 = 2149056512;
            c.A0 = c.A0 - 24512;
            c.RA = 2149036184;
            Dispatcher.Call(c, mm, 2149035088);
            c.V0 = 2149056512;
            c.V0 = mm.ReadU32(c.V0 - 21824);
            if (c.V0 == 0)
            {
                c.V0 = 4294934546;
            }
            else
            {
                c.V0 = 4294934546;
                mm.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = 296;
                mm.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 102;
                goto L1;
            }
            c.V0 = 4294934544;
            mm.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 272;
            mm.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 100;
            // Shared end of step 0. It sets offset 52 = 393216 and offset 36 = (halfword at
            // 2147942400 + 13308) − 2, and raises the halfword at 2147942400 + 12136 to 1. It then
            // calls the routine at 2149035504 with the entity and 0, and sets the step to 1.
            // Execution falls into the step-1 body in the same frame.
            L1:;
            mm.WriteU16(c.S0 + 90, (ushort)c.V0);
            c.A0 = c.S0;
            c.V0 = 393216;
            mm.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 2147942400;
            c.V0 = mm.ReadU16(c.V0 + 13308);
            c.V0 = c.V0 - 2;
            mm.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = 1;
            c.At = 2147942400;
            mm.WriteU16(c.At + 12136, (ushort)c.V0);
            c.A1 = 0;
            c.RA = 2149036300;
            Dispatcher.Call(c, mm, 2149035504);
            c.V0 = mm.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            mm.WriteU16(c.S0 + 44, (ushort)c.V0);
            // Step 1 sets animation byte 172 to 10 + S1 every frame. The step advances only once
            // the signed halfword at offset 82 goes negative.
            L2:;
            c.V1 = (uint)(short)mm.ReadU16(c.S0 + 82);
            c.V0 = c.S1 + 10;
            if ((int)c.V1 >= 0)
            {
                mm.WriteU8(c.S0 + 172, (byte)c.V0);
                goto L17;
            }
            mm.WriteU8(c.S0 + 172, (byte)c.V0);
            c.V0 = mm.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            mm.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L17;
            // Step 2 subtracts 7 from the byte at 2147942400 + 13444 and uses the unsigned result
            // to pick from a 20-entry table at 2149056512 − 21796. Bytes 7–26 are looked up.
            // Smaller bytes wrap to huge unsigned values and, like bytes above 26, fall through to
            // L12.
            L3:;
            c.V0 = 2147942400;
            c.V0 = mm.ReadU8(c.V0 + 13444);
            c.V1 = c.V0 - 7;
            c.V0 = c.V1 < 20 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = mm.ReadU32(c.At - 21796);
                target = c.V0;
                if (target <= 2149036432)
                {
                    if (target <= 2149036416)
                    {
                        if (target <= 2149036408)
                        {
                            if (target == 2149036404)
                            {
                                goto L4;
                            }
                            if (target == 2149036408)
                            {
                                goto L5;
                            }
                        }
                        else
                        {
                            if (target == 2149036412)
                            {
                                goto L6;
                            }
                            if (target == 2149036416)
                            {
                                goto L7;
                            }
                        }
                    }
                    else if (target <= 2149036424)
                    {
                        if (target == 2149036420)
                        {
                            goto L8;
                        }
                        if (target == 2149036424)
                        {
                            goto L9;
                        }
                    }
                    else
                    {
                        if (target == 2149036428)
                        {
                            goto L10;
                        }
                        if (target == 2149036432)
                        {
                            goto L11;
                        }
                    }
                }
                else if (target <= 2149037912)
                {
                    if (target <= 2149036936)
                    {
                        if (target == 2149036452)
                        {
                            goto L12;
                        }
                        if (target == 2149036936)
                        {
                            goto L19;
                        }
                    }
                    else
                    {
                        if (target == 2149037764)
                        {
                            goto L21;
                        }
                        if (target == 2149037912)
                        {
                            goto L22;
                        }
                    }
                }
                else if (target <= 2149038188)
                {
                    if (target == 2149037952)
                    {
                        goto L23;
                    }
                    if (target == 2149038188)
                    {
                        goto L25;
                    }
                }
                else
                {
                    if (target == 2149038468)
                    {
                        goto L26;
                    }
                    if (target == 2149038508)
                    {
                        goto L27;
                    }
                    if (target == 2149038644)
                    {
                        goto L30;
                    }
                }
                // A table address outside the list is handed to Dispatcher.Call and the method
                // returns.
                Dispatcher.Call(c, mm, c.V0);
                return;
                // L4 to L11 fall through one another, each adding 1 to A0, which is still 0 from
                // the start, and then add 2. So L4 yields 9, L5 yields 8, and so on down to L11
                // yielding 2. That value becomes byte 172, S1 is not added, and offset 80 takes
                // the halfword at 2147942400 + 13352.
                L4:;
                // addiu        $a0, $a0, $0001
                c.A0 = c.A0 + 1;
                L5:;
                // addiu        $a0, $a0, $0001
                c.A0 = c.A0 + 1;
                L6:;
                // addiu        $a0, $a0, $0001
                c.A0 = c.A0 + 1;
                L7:;
                // addiu        $a0, $a0, $0001
                c.A0 = c.A0 + 1;
                L8:;
                // addiu        $a0, $a0, $0001
                c.A0 = c.A0 + 1;
                L9:;
                // addiu        $a0, $a0, $0001
                c.A0 = c.A0 + 1;
                L10:;
                // addiu        $a0, $a0, $0001
                c.A0 = c.A0 + 1;
                L11:;
                c.V0 = 2147942400;
                c.V0 = mm.ReadU16(c.V0 + 13352);
                // addiu        $a0, $a0, $0002
                c.A0 = c.A0 + 2;
                // sh           $v0, $0050($s0)
                mm.WriteU16(c.S0 + 80, (ushort)c.V0);
                goto L13;
            }
            // Reached through L12 or by a byte outside 7–26. Offset 80 is zeroed and the index is
            // just S1, so 0 or 1.
            L12:;
            mm.WriteU16(c.S0 + 80, (ushort)0);
            // addu         $a0, $a0, $s1
            c.A0 = c.A0 + c.S1;
            // Both paths store the index at byte 172 and set offset 82 to 2, then go to L17 with
            // the step unchanged. Step 2 is left only through the forced jumps at the top.
            L13:;
            c.V0 = 2;
            mm.WriteU8(c.S0 + 172, (byte)c.A0);
            mm.WriteU16(c.S0 + 82, (ushort)c.V0);
            goto L17;
            // Step 3 clears the halfword at 2147942400 + 12136 and sets byte 172 to 12 + S1. Once
            // the signed halfword at 82 turns negative, the entity is ended through L16 rather
            // than reaching the tail.
            L14:;
            c.At = 2147942400;
            mm.WriteU16(c.At + 12136, (ushort)0);
            c.V1 = (uint)(short)mm.ReadU16(c.S0 + 82);
            c.V0 = c.S1 + 12;
            if ((int)c.V1 >= 0)
            {
                mm.WriteU8(c.S0 + 172, (byte)c.V0);
                goto L17;
            }
            mm.WriteU8(c.S0 + 172, (byte)c.V0);
            goto L16;
            // Step 4, each frame: clears offset 60 and the halfword at 2147942400 + 12136, and
            // sets bit 2 of byte 25. It then adds the delta at 8 to the word at 0 and the delta at
            // 12 to the word at 4, adds 10240 to the delta at 12, and adds 128 to the halfword at
            // 30.
            L15:;
            // sh           $zero, $003C($s0)
            mm.WriteU16(c.S0 + 60, (ushort)0);
            c.At = 2147942400;
            mm.WriteU16(c.At + 12136, (ushort)0);
            // lbu          $v0, $0019($s0)
            c.V0 = mm.ReadU8(c.S0 + 25);
            c.V1 = mm.ReadU32(c.S0 + 4);
            c.A0 = mm.ReadU32(c.S0 + 12);
            // ori          $v0, $v0, $0004
            c.V0 = c.V0 | 4;
            // sb           $v0, $0019($s0)
            mm.WriteU8(c.S0 + 25, (byte)c.V0);
            // lw           $v0, ($s0)
            c.V0 = mm.ReadU32(c.S0);
            c.V1 = c.V1 + c.A0;
            mm.WriteU32(c.S0 + 4, c.V1);
            c.V1 = mm.ReadU32(c.S0 + 12);
            c.A0 = mm.ReadU32(c.S0 + 8);
            c.V1 = c.V1 + 10240;
            mm.WriteU32(c.S0 + 12, c.V1);
            c.V1 = mm.ReadU16(c.S0 + 30);
            c.V0 = c.V0 + c.A0;
            mm.WriteU32(c.S0, c.V0);
            // The countdown at 124 drops by 2 per frame through two decrements. After the first
            // decrement, a signed value below 16 sets bit 7 of byte 25. Starting from 128, the
            // second decrement reaches 0 on the 64th frame and the entity is ended.
            c.V0 = mm.ReadU16(c.S0 + 124);
            c.V1 = c.V1 + 128;
            c.V0 = c.V0 - 1;
            mm.WriteU16(c.S0 + 124, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 16 ? 1u : 0u;
            if (c.V0 == 0)
            {
                mm.WriteU16(c.S0 + 30, (ushort)c.V1);
            }
            else
            {
                mm.WriteU16(c.S0 + 30, (ushort)c.V1);
                c.V0 = mm.ReadU8(c.S0 + 25);
                c.V0 = c.V0 | 128;
                mm.WriteU8(c.S0 + 25, (byte)c.V0);
            }
            c.V0 = mm.ReadU16(c.S0 + 124);
            c.V0 = c.V0 - 1;
            mm.WriteU16(c.S0 + 124, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                goto L17;
            }
            // Ends the entity through the routine at 2149034828 with the entity in A0, then jumps
            // past the tail to the epilogue.
            L16:;
            // or           $a0, $s0, $zero
            c.A0 = c.S0;
            c.RA = 2149036668;
            Dispatcher.Call(c, mm, 2149034828);
            goto L18;
            // Shared tail. V1 reloads the step so the test below sees any advance made this frame.
            L17:;
            c.V1 = mm.ReadU16(c.S0 + 44);
        }
        c.V0 = 4;
        // Outside step 4, the routine whose address is stored at 2147745792 − 14312 is called
        // every frame. It gets the fixed addresses 2149056512 − 22024 and − 21952 in A0 and A1.
        if (c.V1 != c.V0)
        {
            c.A0 = 2149056512;
            c.A0 = c.A0 - 22024;
            c.V0 = 2147745792;
            c.V0 = mm.ReadU32(c.V0 - 14312);
            c.A1 = 2149056512;
            c.A1 = c.A1 - 21952;
            c.RA = 2149036724;
            Dispatcher.Call(c, mm, c.V0);
        }
        // Every path reaching here overwrites byte 25 and the halfwords at 28 and 34 from
        // 2147942400 + 13297, + 13300 and + 13306. This includes step 4, so the bits it set in
        // byte 25 this frame are replaced.
        c.V0 = 2147942400;
        c.V0 = mm.ReadU8(c.V0 + 13297);
        mm.WriteU8(c.S0 + 25, (byte)c.V0);
        c.V0 = 2147942400;
        c.V0 = mm.ReadU16(c.V0 + 13300);
        mm.WriteU16(c.S0 + 28, (ushort)c.V0);
        c.V0 = 2147942400;
        c.V0 = mm.ReadU16(c.V0 + 13306);
        mm.WriteU16(c.S0 + 34, (ushort)c.V0);
        L18:;
        c.RA = mm.ReadU32(c.SP + 24);
        c.S1 = mm.ReadU32(c.SP + 20);
        c.S0 = mm.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
        // L19 and the labels after it are reached only through the step-2 table. Their code
        // matches the step bodies of EntityWeaponShieldSpell, uses S1 as the entity pointer, and
        // leaves through L34, which reloads ten registers from SP+56..92 and pops 96 bytes.
        L19:;
        c.A0 = 4;
        c.V0 = 2147745792;
        c.V0 = mm.ReadU32(c.V0 - 14408);
        c.A1 = 12;
        c.RA = 2149036960;
        Dispatcher.Call(c, mm, c.V0);
        // The shift pair sign-extends the routine's 16-bit result, so 0xFFFF compares equal to V1
        // = 4294967295 (−1).
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 4294967295;
        if (c.V0 == c.V1)
        {
            mm.WriteU32(c.S1 + 100, c.V0);
            goto L31;
        }
        mm.WriteU32(c.S1 + 100, c.V0);
        c.A0 = 2149056512;
        c.A0 = c.A0 - 24512;
        c.RA = 2149036996;
        Dispatcher.Call(c, mm, 2149035088);
        c.V0 = 2149056512;
        c.V0 = mm.ReadU32(c.V0 - 21824);
        if (c.V0 == 0)
        {
            c.V0 = 4294934546;
        }
        else
        {
            c.V0 = 4294934546;
            mm.WriteU16(c.S1 + 84, (ushort)c.V0);
            c.V0 = 296;
            mm.WriteU16(c.S1 + 22, (ushort)c.V0);
            c.V0 = 297;
            mm.WriteU16(c.S1 + 136, (ushort)c.V0);
            c.V0 = 102;
            mm.WriteU16(c.S1 + 90, (ushort)c.V0);
            c.V0 = 128;
            mm.WriteU8(c.S1 + 124, (byte)0);
            mm.WriteU8(c.S1 + 125, (byte)c.V0);
            goto L20;
        }
        c.V0 = 4294934544;
        mm.WriteU16(c.S1 + 84, (ushort)c.V0);
        c.V0 = 272;
        mm.WriteU16(c.S1 + 22, (ushort)c.V0);
        c.V0 = 273;
        mm.WriteU16(c.S1 + 136, (ushort)c.V0);
        c.V0 = 100;
        mm.WriteU16(c.S1 + 90, (ushort)c.V0);
        c.V0 = 128;
        mm.WriteU8(c.S1 + 124, (byte)c.V0);
        mm.WriteU8(c.S1 + 125, (byte)0);
        L20:;
        c.V0 = 75563008;
        c.A0 = 2148007936;
        c.A0 = c.A0 + 28652;
        c.A1 = 25;
        mm.WriteU32(c.S1 + 52, c.V0);
        c.V0 = mm.ReadU16(c.S1 + 6);
        c.V1 = mm.ReadU32(c.S1 + 100);
        c.V0 = c.V0 - 8;
        mm.WriteU16(c.S1 + 6, (ushort)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.S0 = c.V0 + c.A0;
        c.V1 = 2147942400;
        c.V1 = mm.ReadU16(c.V1 + 13308);
        c.V0 = 62;
        c.V1 = c.V1 - 2;
        mm.WriteU16(c.S1 + 36, (ushort)c.V1);
        c.V1 = 2147942400;
        c.V1 = mm.ReadU16(c.V1 + 13292);
        c.A0 = 128;
        mm.WriteU16(c.S1 + 86, (ushort)c.V0);
        c.V0 = 3;
        mm.WriteU8(c.S1 + 25, (byte)c.V0);
        c.V0 = 415;
        mm.WriteU16(c.S1 + 28, (ushort)0);
        mm.WriteU16(c.S1 + 26, (ushort)0);
        mm.WriteU16(c.S1 + 20, (ushort)c.V1);
        mm.WriteU16(c.S0 + 14, (ushort)c.V0);
        c.V0 = 207;
        mm.WriteU16(c.S0 + 26, (ushort)c.A1);
        mm.WriteU8(c.S0 + 36, (byte)c.A0);
        mm.WriteU8(c.S0 + 12, (byte)c.A0);
        mm.WriteU8(c.S0 + 48, (byte)c.V0);
        mm.WriteU8(c.S0 + 24, (byte)c.V0);
        c.V0 = mm.ReadU8(c.S1 + 124);
        mm.WriteU8(c.S0 + 25, (byte)c.V0);
        mm.WriteU8(c.S0 + 13, (byte)c.V0);
        c.V0 = mm.ReadU8(c.S1 + 124);
        c.V0 = c.V0 + 79;
        mm.WriteU8(c.S0 + 49, (byte)c.V0);
        mm.WriteU8(c.S0 + 37, (byte)c.V0);
        mm.WriteU16(c.S1 + 130, (ushort)0);
        mm.WriteU8(c.S0 + 42, (byte)c.A0);
        mm.WriteU8(c.S0 + 41, (byte)c.A0);
        mm.WriteU8(c.S0 + 40, (byte)c.A0);
        mm.WriteU8(c.S0 + 30, (byte)c.A0);
        mm.WriteU8(c.S0 + 29, (byte)c.A0);
        mm.WriteU8(c.S0 + 28, (byte)c.A0);
        mm.WriteU8(c.S0 + 18, (byte)c.A0);
        mm.WriteU8(c.S0 + 17, (byte)c.A0);
        mm.WriteU8(c.S0 + 16, (byte)c.A0);
        mm.WriteU8(c.S0 + 6, (byte)c.A0);
        mm.WriteU8(c.S0 + 5, (byte)c.A0);
        mm.WriteU8(c.S0 + 4, (byte)c.A0);
        c.V0 = mm.ReadU16(c.S1 + 36);
        c.V1 = 117;
        mm.WriteU16(c.S0 + 50, (ushort)c.V1);
        c.V0 = c.V0 - 4;
        mm.WriteU16(c.S0 + 38, (ushort)c.V0);
        c.S0 = mm.ReadU32(c.S0);
        c.V0 = mm.ReadU16(c.S1 + 136);
        c.S2 = 0;
        mm.WriteU16(c.S0 + 14, (ushort)c.V0);
        c.V0 = 95;
        mm.WriteU16(c.S0 + 26, (ushort)c.A1);
        mm.WriteU8(c.S0 + 36, (byte)0);
        mm.WriteU8(c.S0 + 12, (byte)0);
        mm.WriteU8(c.S0 + 48, (byte)c.V0);
        mm.WriteU8(c.S0 + 24, (byte)c.V0);
        c.V0 = mm.ReadU8(c.S1 + 125);
        c.T3 = 351;
        c.V0 = c.V0 + 48;
        mm.WriteU8(c.S0 + 25, (byte)c.V0);
        mm.WriteU8(c.S0 + 13, (byte)c.V0);
        c.V0 = mm.ReadU8(c.S1 + 125);
        c.T2 = 446;
        c.V0 = c.V0 + 127;
        mm.WriteU8(c.S0 + 49, (byte)c.V0);
        mm.WriteU8(c.S0 + 37, (byte)c.V0);
        c.V0 = 444;
        mm.WriteU16(c.S1 + 134, (ushort)0);
        mm.WriteU16(c.S1 + 132, (ushort)0);
        mm.WriteU8(c.S0 + 42, (byte)c.A0);
        mm.WriteU8(c.S0 + 41, (byte)c.A0);
        mm.WriteU8(c.S0 + 40, (byte)c.A0);
        mm.WriteU8(c.S0 + 30, (byte)c.A0);
        mm.WriteU8(c.S0 + 29, (byte)c.A0);
        mm.WriteU8(c.S0 + 28, (byte)c.A0);
        mm.WriteU8(c.S0 + 18, (byte)c.A0);
        mm.WriteU8(c.S0 + 17, (byte)c.A0);
        mm.WriteU8(c.S0 + 16, (byte)c.A0);
        mm.WriteU8(c.S0 + 6, (byte)c.A0);
        mm.WriteU8(c.S0 + 5, (byte)c.A0);
        mm.WriteU8(c.S0 + 4, (byte)c.A0);
        mm.WriteU16(c.S0 + 38, (ushort)c.V0);
        c.V0 = 8;
        mm.WriteU16(c.S0 + 50, (ushort)c.V0);
        // Same cloning loop as in EntityWeaponShieldSpell. Each pass copies the current 52-byte
        // record into the next one, then restores the next record's link word.
        while (true)
        {
            // interrupt_check
            ZalriVel.Runtime.Interrupts.Poll(c, mm);
            c.V0 = c.S0;
            c.A3 = c.V0;
            c.S0 = mm.ReadU32(c.S0);
            c.T1 = c.A3 + 48;
            c.A2 = c.S0;
            c.T0 = mm.ReadU32(c.S0);
            while (true)
            {
                // interrupt_check
                ZalriVel.Runtime.Interrupts.Poll(c, mm);
                c.V0 = mm.ReadU32(c.A3);
                c.V1 = mm.ReadU32(c.A3 + 4);
                c.A0 = mm.ReadU32(c.A3 + 8);
                c.A1 = mm.ReadU32(c.A3 + 12);
                mm.WriteU32(c.A2, c.V0);
                mm.WriteU32(c.A2 + 4, c.V1);
                mm.WriteU32(c.A2 + 8, c.A0);
                mm.WriteU32(c.A2 + 12, c.A1);
                c.A3 = c.A3 + 16;
                if (c.A3 == c.T1)
                {
                    break;
                }
                c.A2 = c.A2 + 16;
            }
            c.A2 = c.A2 + 16;
            c.V0 = mm.ReadU32(c.A3);
            mm.WriteU32(c.A2, c.V0);
            c.V0 = c.S2 << 3;
            c.V0 = c.V0 + 48;
            mm.WriteU32(c.S0, c.T0);
            c.V1 = mm.ReadU8(c.S1 + 125);
            c.A0 = c.S2 + 1;
            c.V1 = c.V1 + c.V0;
            mm.WriteU8(c.S0 + 25, (byte)c.V1);
            mm.WriteU8(c.S0 + 13, (byte)c.V1);
            c.V1 = mm.ReadU8(c.S1 + 125);
            c.V0 = mm.ReadU16(c.S0 + 50);
            c.S2 = c.A0;
            mm.WriteU16(c.S0 + 14, (ushort)c.T3);
            mm.WriteU16(c.S0 + 38, (ushort)c.T2);
            c.V0 = c.V0 | 53;
            mm.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = c.S2 << 3;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 + 47;
            c.V0 = c.S2 < 10 ? 1u : 0u;
            mm.WriteU8(c.S0 + 49, (byte)c.V1);
            if (c.V0 == 0)
            {
                break;
            }
            mm.WriteU8(c.S0 + 37, (byte)c.V1);
        }
        mm.WriteU8(c.S0 + 37, (byte)c.V1);
        c.A0 = 4294836224;
        c.V0 = 64;
        mm.WriteU16(c.S1 + 138, (ushort)c.V0);
        c.V0 = 256;
        mm.WriteU16(c.S1 + 148, (ushort)0);
        mm.WriteU16(c.S1 + 146, (ushort)0);
        mm.WriteU16(c.S1 + 144, (ushort)c.V0);
        c.RA = 2149037712;
        Dispatcher.Call(c, mm, 2149035352);
        c.A0 = 1;
        mm.WriteU32(c.S1 + 12, 0);
        c.RA = 2149037724;
        Dispatcher.Call(c, mm, 2149035392);
        c.V0 = 2147745792;
        c.V0 = mm.ReadU32(c.V0 - 14372);
        c.A0 = 1601;
        c.RA = 2149037744;
        Dispatcher.Call(c, mm, c.V0);
        c.V0 = 1;
        c.At = 2148073472;
        mm.WriteU32(c.At + 29728, c.V0);
        goto L28;
        // Same body as step 1 of EntityWeaponShieldSpell, applied to the record set of the entity
        // in S1.
        L21:;
        c.A0 = 4096;
        c.RA = 2149037772;
        Dispatcher.Call(c, mm, 2149035208);
        c.V0 = mm.ReadU32(c.S1 + 12);
        c.V1 = mm.ReadU16(c.S1 + 26);
        c.A0 = mm.ReadU32(c.S1 + 8);
        c.V0 = c.V0 - 10240;
        mm.WriteU32(c.S1 + 12, c.V0);
        c.V0 = mm.ReadU32(c.S1);
        c.V1 = c.V1 + 12;
        mm.WriteU16(c.S1 + 26, (ushort)c.V1);
        c.A1 = (uint)(short)mm.ReadU16(c.S1 + 26);
        mm.WriteU16(c.S1 + 28, (ushort)c.V1);
        c.V1 = mm.ReadU32(c.S1 + 4);
        c.V0 = c.V0 + c.A0;
        mm.WriteU32(c.S1, c.V0);
        c.V0 = c.A1 << 2;
        c.V0 = c.V0 + c.A1;
        c.A0 = mm.ReadU32(c.S1 + 12);
        c.A1 = c.V0 << 3;
        c.V1 = c.V1 + c.A0;
        if ((int)c.A1 >= 0)
        {
            mm.WriteU32(c.S1 + 4, c.V1);
        }
        else
        {
            mm.WriteU32(c.S1 + 4, c.V1);
            c.A1 = c.A1 + 255;
        }
        c.V0 = (uint)(short)mm.ReadU16(c.S1 + 26);
        c.V1 = (uint)((int)c.A1 >> 8);
        c.V0 = (int)c.V0 < 256 ? 1u : 0u;
        if (c.V0 != 0)
        {
            mm.WriteU16(c.S1 + 130, (ushort)c.V1);
            goto L32;
        }
        mm.WriteU16(c.S1 + 130, (ushort)c.V1);
        c.V0 = 40;
        mm.WriteU16(c.S1 + 130, (ushort)c.V0);
        c.V0 = 256;
        mm.WriteU16(c.S1 + 26, (ushort)c.V0);
        mm.WriteU16(c.S1 + 28, (ushort)c.V0);
        c.V0 = mm.ReadU16(c.S1 + 44);
        c.V1 = 8;
        mm.WriteU16(c.S1 + 128, (ushort)c.V1);
        goto L29;
        // Timer wait at offset 128, matching step 2 of EntityWeaponShieldSpell: reload with 16 and
        // advance when it reaches 0.
        L22:;
        c.V0 = mm.ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1;
        mm.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
            c.V1 = 16;
            goto L32;
        }
        c.V1 = 16;
        c.V0 = mm.ReadU16(c.S1 + 44);
        mm.WriteU16(c.S1 + 128, (ushort)c.V1);
        goto L29;
        // Matches step 3 of EntityWeaponShieldSpell: alternate the second record's offset 38,
        // shrink offset 26 by 16, and on expiry clear bit 3 on the chained records.
        L23:;
        c.V1 = mm.ReadU32(c.S1 + 100);
        c.A0 = 2148007936;
        c.A0 = c.A0 + 28652;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = mm.ReadU16(c.S1 + 128);
        c.V1 = c.V1 & 1;
        if (c.V1 != 0)
        {
            c.S0 = c.V0 + c.A0;
        }
        else
        {
            c.S0 = c.V0 + c.A0;
            c.V0 = 444;
            goto L24;
        }
        c.V0 = mm.ReadU16(c.S1 + 36);
        c.V0 = c.V0 - 2;
        L24:;
        mm.WriteU16(c.S0 + 38, (ushort)c.V0);
        c.V0 = mm.ReadU16(c.S1 + 26);
        c.V0 = c.V0 - 16;
        mm.WriteU16(c.S1 + 26, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 <= 0)
        {
            mm.WriteU16(c.S1 + 26, (ushort)0);
        }
        c.V0 = mm.ReadU16(c.S1 + 128);
        c.V1 = mm.ReadU16(c.S1 + 26);
        c.V0 = c.V0 - 1;
        mm.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
            mm.WriteU16(c.S1 + 28, (ushort)c.V1);
            goto L32;
        }
        mm.WriteU16(c.S1 + 28, (ushort)c.V1);
        mm.WriteU16(c.S1 + 86, (ushort)0);
        c.S0 = mm.ReadU32(c.S0);
        c.V0 = mm.ReadU16(c.S0 + 50);
        c.S2 = 0;
        c.V0 = c.V0 & 65527;
        mm.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.S0 = mm.ReadU32(c.S0);
        while (true)
        {
            // interrupt_check
            ZalriVel.Runtime.Interrupts.Poll(c, mm);
            c.V0 = mm.ReadU16(c.S0 + 50);
            c.S2 = c.S2 + 1;
            c.V0 = c.V0 & 65527;
            mm.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = c.S2 < 10 ? 1u : 0u;
            c.S0 = mm.ReadU32(c.S0);
            if (c.V0 == 0)
            {
                break;
            }
            c.V0 = 32;
        }
        c.V0 = 32;
        mm.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = 2147745792;
        c.V0 = mm.ReadU32(c.V0 - 14372);
        c.A0 = 1713;
        c.RA = 2149038180;
        Dispatcher.Call(c, mm, c.V0);
        goto L28;
        // Matches step 4 of EntityWeaponShieldSpell: grow offsets 130 and 26, derive 132 and 134,
        // and lower byte 42 of the first record by 4 while it is 9 or more.
        L25:;
        c.V1 = mm.ReadU16(c.S1 + 130);
        c.V0 = mm.ReadU16(c.S1 + 26);
        c.V1 = c.V1 + 8;
        c.V0 = c.V0 + 16;
        mm.WriteU16(c.S1 + 26, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 256 ? 1u : 0u;
        if (c.V0 != 0)
        {
            mm.WriteU16(c.S1 + 130, (ushort)c.V1);
        }
        else
        {
            mm.WriteU16(c.S1 + 130, (ushort)c.V1);
            c.V0 = 256;
            mm.WriteU16(c.S1 + 26, (ushort)c.V0);
        }
        c.V1 = (uint)(short)mm.ReadU16(c.S1 + 26);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 4;
        if ((int)c.V0 < 0)
        {
            c.V0 = c.V0 + 255;
        }
        c.V0 = (uint)((int)c.V0 >> 8);
        mm.WriteU16(c.S1 + 132, (ushort)c.V0);
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 3;
        if ((int)c.V0 < 0)
        {
            c.V0 = c.V0 + 255;
        }
        c.V1 = mm.ReadU32(c.S1 + 100);
        c.V0 = (uint)((int)c.V0 >> 8);
        mm.WriteU16(c.S1 + 134, (ushort)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        c.V0 = mm.ReadU8(c.S0 + 42);
        c.V0 = c.V0 < 9 ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = mm.ReadU8(c.S0 + 42);
            c.V0 = c.V0 + 252;
            mm.WriteU8(c.S0 + 42, (byte)c.V0);
        }
        c.V0 = mm.ReadU8(c.S0 + 42);
        mm.WriteU8(c.S0 + 41, (byte)c.V0);
        mm.WriteU8(c.S0 + 40, (byte)c.V0);
        mm.WriteU8(c.S0 + 30, (byte)c.V0);
        mm.WriteU8(c.S0 + 29, (byte)c.V0);
        mm.WriteU8(c.S0 + 28, (byte)c.V0);
        mm.WriteU8(c.S0 + 18, (byte)c.V0);
        mm.WriteU8(c.S0 + 17, (byte)c.V0);
        mm.WriteU8(c.S0 + 16, (byte)c.V0);
        mm.WriteU8(c.S0 + 6, (byte)c.V0);
        mm.WriteU8(c.S0 + 5, (byte)c.V0);
        mm.WriteU8(c.S0 + 4, (byte)c.V0);
        c.V0 = mm.ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1;
        mm.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
            goto L32;
        }
        goto L28;
        // Matches step 5 of EntityWeaponShieldSpell: offset 144 falls by 4 and is clamped to 0
        // when it goes negative.
        L26:;
        c.V0 = mm.ReadU16(c.S1 + 144);
        c.V0 = c.V0 - 4;
        mm.WriteU16(c.S1 + 144, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0)
        {
            goto L32;
        }
        c.V0 = mm.ReadU16(c.S1 + 44);
        mm.WriteU16(c.S1 + 144, (ushort)0);
        goto L29;
        // Matches step 6 of EntityWeaponShieldSpell: offset 144 rises by 16 until it reaches 289
        // or more.
        L27:;
        c.V0 = mm.ReadU16(c.S1 + 144);
        c.V0 = c.V0 + 16;
        mm.WriteU16(c.S1 + 144, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 289 ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.A0 = c.S1;
            goto L32;
        }
        c.A0 = c.S1;
        c.V1 = mm.ReadU32(c.S1 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936;
        c.At = c.At + c.V0;
        c.S0 = mm.ReadU32(c.At + 28652);
        c.A1 = 458752;
        c.V0 = mm.ReadU16(c.S0 + 50);
        c.A1 = c.A1 | 55;
        c.V0 = c.V0 | 8;
        mm.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.V0 = 2147745792;
        c.V0 = mm.ReadU32(c.V0 - 14348);
        c.A2 = 0;
        c.RA = 2149038624;
        Dispatcher.Call(c, mm, c.V0);
        L28:;
        c.V0 = mm.ReadU16(c.S1 + 44);
        L29:;
        c.V0 = c.V0 + 1;
        mm.WriteU16(c.S1 + 44, (ushort)c.V0);
        goto L32;
        // Matches step 7 of EntityWeaponShieldSpell, ending the entity once offset 144 is below 4.
        L30:;
        c.V0 = mm.ReadU16(c.S1 + 144);
        c.V1 = (uint)(short)mm.ReadU16(c.S1 + 134);
        c.V0 = c.V0 - 8;
        mm.WriteU16(c.S1 + 144, (ushort)c.V0);
        c.V0 = c.V1;
        c.V1 = (int)c.V1 < 3 ? 1u : 0u;
        if (c.V1 != 0)
        {
            c.V0 = c.V0 - 1;
        }
        else
        {
            c.V0 = c.V0 - 1;
            mm.WriteU16(c.S1 + 134, (ushort)c.V0);
        }
        c.V0 = mm.ReadU16(c.S1 + 146);
        c.V1 = (uint)(short)mm.ReadU16(c.S1 + 144);
        c.V0 = c.V0 + 6;
        mm.WriteU16(c.S1 + 146, (ushort)c.V0);
        c.V0 = mm.ReadU16(c.S1 + 138);
        c.V1 = (int)c.V1 < 4 ? 1u : 0u;
        c.V0 = c.V0 + 4;
        if (c.V1 == 0)
        {
            mm.WriteU16(c.S1 + 138, (ushort)c.V0);
            goto L32;
        }
        mm.WriteU16(c.S1 + 138, (ushort)c.V0);
        c.At = 2148073472;
        mm.WriteU32(c.At + 29728, 0);
        L31:;
        c.A0 = c.S1;
        c.RA = 2149038732;
        Dispatcher.Call(c, mm, 2149034828);
        goto L34;
        // Same per-frame layout as L13 of EntityWeaponShieldSpell, built from the halfwords at
        // offsets 2 and 6 of S1's entity.
        L32:;
        c.V1 = mm.ReadU32(c.S1 + 100);
        c.A1 = mm.ReadU16(c.S1 + 2);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        c.V0 = mm.ReadU8(c.S0 + 42);
        c.A0 = mm.ReadU16(c.S1 + 6);
        c.V0 = c.V0 < 9 ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = 2147745792;
            c.V0 = mm.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                c.V0 = mm.ReadU16(c.S0 + 50);
                c.V0 = c.V0 | 8;
            }
            else
            {
                c.V0 = mm.ReadU16(c.S0 + 50);
                c.V0 = c.V0 & 65527;
            }
            mm.WriteU16(c.S0 + 50, (ushort)c.V0);
        }
        c.V0 = mm.ReadU16(c.S1 + 130);
        c.V0 = c.A1 - c.V0;
        mm.WriteU16(c.S0 + 32, (ushort)c.V0);
        mm.WriteU16(c.S0 + 8, (ushort)c.V0);
        c.V0 = mm.ReadU16(c.S1 + 130);
        c.V0 = c.A1 + c.V0;
        c.V0 = c.V0 - 1;
        mm.WriteU16(c.S0 + 44, (ushort)c.V0);
        mm.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V0 = mm.ReadU16(c.S1 + 130);
        c.V0 = c.A0 - c.V0;
        mm.WriteU16(c.S0 + 22, (ushort)c.V0);
        mm.WriteU16(c.S0 + 10, (ushort)c.V0);
        c.V0 = mm.ReadU16(c.S1 + 130);
        c.V0 = c.A0 + c.V0;
        c.V0 = c.V0 - 1;
        mm.WriteU16(c.S0 + 46, (ushort)c.V0);
        mm.WriteU16(c.S0 + 34, (ushort)c.V0);
        c.V1 = mm.ReadU16(c.S1 + 134);
        c.S0 = mm.ReadU32(c.S0);
        c.V1 = c.A0 - c.V1;
        mm.WriteU16(c.S0 + 22, (ushort)c.V1);
        mm.WriteU16(c.S0 + 10, (ushort)c.V1);
        c.V0 = mm.ReadU16(c.S1 + 134);
        c.V0 = c.A0 + c.V0;
        c.V0 = c.V0 - 1;
        mm.WriteU16(c.SP + 24, (ushort)c.V0);
        mm.WriteU16(c.S0 + 46, (ushort)c.V0);
        mm.WriteU16(c.S0 + 34, (ushort)c.V0);
        c.V0 = mm.ReadU16(c.S1 + 20);
        if (c.V0 != 0)
        {
            mm.WriteU16(c.SP + 16, (ushort)c.V1);
        }
        else
        {
            mm.WriteU16(c.SP + 16, (ushort)c.V1);
            c.V0 = mm.ReadU16(c.S1 + 132);
            c.V0 = c.A1 - c.V0;
            mm.WriteU16(c.S0 + 32, (ushort)c.V0);
            mm.WriteU16(c.S0 + 8, (ushort)c.V0);
            c.V1 = mm.ReadU16(c.S1 + 132);
            c.FP = c.V0;
            c.V1 = c.A1 + c.V1;
            c.V1 = c.V1 - 1;
            c.S6 = c.V1;
            mm.WriteU16(c.S0 + 44, (ushort)c.S6);
            mm.WriteU16(c.S0 + 20, (ushort)c.S6);
            goto L33;
        }
        c.V0 = mm.ReadU16(c.S1 + 132);
        c.V0 = c.A1 - c.V0;
        mm.WriteU16(c.S0 + 44, (ushort)c.V0);
        mm.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V1 = mm.ReadU16(c.S1 + 132);
        c.S6 = c.V0;
        c.V1 = c.A1 + c.V1;
        c.V1 = c.V1 - 1;
        c.FP = c.V1;
        mm.WriteU16(c.S0 + 32, (ushort)c.FP);
        mm.WriteU16(c.S0 + 8, (ushort)c.FP);
        L33:;
        c.S6 = c.S6 + 1;
        c.S2 = 0;
        c.S5 = 2149056512;
        c.S5 = c.S5 - 21896;
        // S3 = 1717986919 drives the remainder-by-10 sequences in the loop below, as in
        // EntityWeaponShieldSpell.
        c.S3 = 1717960704;
        c.T4 = mm.ReadU16(c.SP + 24);
        c.S3 = c.S3 | 26215;
        c.T4 = c.T4 + 1;
        mm.WriteU16(c.SP + 24, (ushort)c.T4);
        c.S0 = mm.ReadU32(c.S0);
        c.T4 = c.S2 << 2;
        while (true)
        {
            // interrupt_check
            ZalriVel.Runtime.Interrupts.Poll(c, mm);
            // addu         $s7, $t4, $s5
            c.S7 = c.T4 + c.S5;
            mm.WriteU32(c.SP + 40, c.T4);
            c.A0 = (uint)(short)mm.ReadU16(c.S7);
            c.RA = 2149039168;
            SoTN_main.rsin(c, mm);
            c.V1 = (uint)(short)mm.ReadU16(c.S1 + 146);
            c.V0 = (uint)((int)c.V0 >> 5);
            long product1 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product1;
            c.HI = (uint)(product1 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.S4 = c.S2 + 1;
            }
            else
            {
                c.S4 = c.S2 + 1;
                c.V0 = c.V0 + 255;
            }
            long product2 = (long)(int)c.S4 * (long)(int)c.S3;
            c.LO = (uint)product2;
            c.HI = (uint)(product2 >> 32);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V1 = c.FP + c.V0;
            c.V0 = c.S6 + c.V0;
            c.V0 = c.V0 - 1;
            mm.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = (uint)((int)c.S4 >> 31);
            mm.WriteU16(c.S0 + 8, (ushort)c.V1);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.V0 = c.S4 - c.V0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S5;
            mm.WriteU32(c.SP + 48, c.V0);
            c.A0 = (uint)(short)mm.ReadU16(c.V0);
            c.RA = 2149039280;
            SoTN_main.rsin(c, mm);
            c.V1 = (uint)(short)mm.ReadU16(c.S1 + 146);
            c.V0 = (uint)((int)c.V0 >> 5);
            long product3 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product3;
            c.HI = (uint)(product3 >> 32);
            c.A1 = c.LO;
            if ((int)c.A1 < 0)
            {
                c.A1 = c.A1 + 255;
            }
            c.T4 = mm.ReadU16(c.SP + 24);
            c.V1 = c.T4 << 16;
            c.T4 = mm.ReadU16(c.SP + 16);
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.T4 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = c.V1 - c.V0;
            long product4 = (long)(int)c.V1 * (long)(int)c.S2;
            c.LO = (uint)product4;
            c.HI = (uint)(product4 >> 32);
            c.A2 = c.LO;
            long product5 = (long)(int)c.A2 * (long)(int)c.S3;
            c.LO = (uint)product5;
            c.HI = (uint)(product5 >> 32);
            c.A0 = c.HI;
            long product6 = (long)(int)c.V1 * (long)(int)c.S4;
            c.LO = (uint)product6;
            c.HI = (uint)(product6 >> 32);
            c.A3 = c.LO;
            long product7 = (long)(int)c.A3 * (long)(int)c.S3;
            c.LO = (uint)product7;
            c.HI = (uint)(product7 >> 32);
            c.A2 = (uint)((int)c.A2 >> 31);
            c.V1 = (uint)((int)c.A1 >> 8);
            c.V0 = c.FP + c.V1;
            c.V1 = c.S6 + c.V1;
            c.V1 = c.V1 - 1;
            c.A1 = c.S2 + 6;
            mm.WriteU16(c.S0 + 32, (ushort)c.V0);
            c.V0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 2);
            c.A0 = c.A0 - c.A2;
            long product8 = (long)(int)c.A1 * (long)(int)c.S3;
            c.LO = (uint)product8;
            c.HI = (uint)(product8 >> 32);
            c.A0 = c.T4 + c.A0;
            mm.WriteU16(c.S0 + 44, (ushort)c.V1);
            mm.WriteU16(c.S0 + 22, (ushort)c.A0);
            mm.WriteU16(c.S0 + 10, (ushort)c.A0);
            c.A3 = (uint)((int)c.A3 >> 31);
            c.V0 = (uint)((int)c.V0 >> 2);
            c.V0 = c.V0 - c.A3;
            c.V0 = c.T4 + c.V0;
            mm.WriteU16(c.S0 + 46, (ushort)c.V0);
            mm.WriteU16(c.S0 + 34, (ushort)c.V0);
            c.V0 = (uint)((int)c.A1 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.A1 = c.A1 - c.V0;
            c.A1 = c.A1 << 2;
            c.A1 = c.A1 + c.S5;
            c.A0 = (uint)(short)mm.ReadU16(c.A1);
            c.RA = 2149039528;
            SoTN_main.rsin(c, mm);
            c.V1 = (uint)(short)mm.ReadU16(c.S1 + 148);
            c.V0 = (uint)((int)c.V0 >> 5);
            long product9 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product9;
            c.HI = (uint)(product9 >> 32);
            c.V1 = c.LO;
            if ((int)c.V1 >= 0)
            {
                c.A0 = c.S2 + 7;
            }
            else
            {
                c.A0 = c.S2 + 7;
                c.V1 = c.V1 + 255;
            }
            long product10 = (long)(int)c.A0 * (long)(int)c.S3;
            c.LO = (uint)product10;
            c.HI = (uint)(product10 >> 32);
            c.V1 = (uint)((int)c.V1 >> 8);
            c.V0 = mm.ReadU16(c.S0 + 10);
            c.A1 = mm.ReadU16(c.S0 + 34);
            c.V0 = c.V1 + c.V0;
            c.V1 = c.V1 + c.A1;
            mm.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.V0 = (uint)((int)c.A0 >> 31);
            mm.WriteU16(c.S0 + 34, (ushort)c.V1);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.S5;
            c.A0 = (uint)(short)mm.ReadU16(c.A0);
            c.RA = 2149039640;
            SoTN_main.rsin(c, mm);
            c.V1 = (uint)(short)mm.ReadU16(c.S1 + 148);
            c.V0 = (uint)((int)c.V0 >> 5);
            long product11 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product11;
            c.HI = (uint)(product11 >> 32);
            c.V1 = c.LO;
            if ((int)c.V1 < 0)
            {
                c.V1 = c.V1 + 255;
            }
            c.V1 = (uint)((int)c.V1 >> 8);
            c.V0 = mm.ReadU16(c.S0 + 22);
            c.A0 = mm.ReadU16(c.S0 + 46);
            c.V0 = c.V1 + c.V0;
            c.V1 = c.V1 + c.A0;
            mm.WriteU16(c.S0 + 22, (ushort)c.V0);
            mm.WriteU16(c.S0 + 46, (ushort)c.V1);
            c.A0 = (uint)(short)mm.ReadU16(c.S7);
            c.RA = 2149039708;
            SoTN_main.rsin(c, mm);
            c.V0 = c.V0 + 4096;
            c.V1 = (uint)(short)mm.ReadU16(c.S1 + 144);
            c.V0 = (uint)((int)c.V0 >> 6);
            long product12 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product12;
            c.HI = (uint)(product12 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.S2 + 4;
            }
            else
            {
                c.A0 = c.S2 + 4;
                c.V0 = c.V0 + 255;
            }
            long product13 = (long)(int)c.A0 * (long)(int)c.S3;
            c.LO = (uint)product13;
            c.HI = (uint)(product13 >> 32);
            c.V0 = c.V0 >> 8;
            mm.WriteU8(c.S0 + 16, (byte)c.V0);
            mm.WriteU8(c.S0 + 4, (byte)c.V0);
            c.V0 = (uint)((int)c.A0 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.S5;
            c.A0 = (uint)(short)mm.ReadU16(c.A0);
            c.RA = 2149039808;
            SoTN_main.rsin(c, mm);
            c.V0 = c.V0 + 4096;
            c.V1 = (uint)(short)mm.ReadU16(c.S1 + 144);
            c.V0 = (uint)((int)c.V0 >> 6);
            long product14 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product14;
            c.HI = (uint)(product14 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.S2 + 8;
            }
            else
            {
                c.A0 = c.S2 + 8;
                c.V0 = c.V0 + 255;
            }
            long product15 = (long)(int)c.A0 * (long)(int)c.S3;
            c.LO = (uint)product15;
            c.HI = (uint)(product15 >> 32);
            c.V0 = c.V0 >> 8;
            mm.WriteU8(c.S0 + 17, (byte)c.V0);
            mm.WriteU8(c.S0 + 5, (byte)c.V0);
            c.V0 = (uint)((int)c.A0 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.S5;
            c.A0 = (uint)(short)mm.ReadU16(c.A0);
            c.RA = 2149039908;
            SoTN_main.rsin(c, mm);
            c.V0 = c.V0 + 4096;
            c.V1 = (uint)(short)mm.ReadU16(c.S1 + 144);
            c.V0 = (uint)((int)c.V0 >> 6);
            long product16 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product16;
            c.HI = (uint)(product16 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 255;
            }
            c.V0 = c.V0 >> 8;
            mm.WriteU8(c.S0 + 18, (byte)c.V0);
            mm.WriteU8(c.S0 + 6, (byte)c.V0);
            c.T4 = mm.ReadU32(c.SP + 48);
            c.A0 = (uint)(short)mm.ReadU16(c.T4);
            c.RA = 2149039972;
            SoTN_main.rsin(c, mm);
            c.V0 = c.V0 + 4096;
            c.V1 = (uint)(short)mm.ReadU16(c.S1 + 144);
            c.V0 = (uint)((int)c.V0 >> 6);
            long product17 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product17;
            c.HI = (uint)(product17 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.S2 + 5;
            }
            else
            {
                c.A0 = c.S2 + 5;
                c.V0 = c.V0 + 255;
            }
            long product18 = (long)(int)c.A0 * (long)(int)c.S3;
            c.LO = (uint)product18;
            c.HI = (uint)(product18 >> 32);
            c.V0 = c.V0 >> 8;
            mm.WriteU8(c.S0 + 40, (byte)c.V0);
            mm.WriteU8(c.S0 + 28, (byte)c.V0);
            c.V0 = (uint)((int)c.A0 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.S5;
            c.A0 = (uint)(short)mm.ReadU16(c.A0);
            c.RA = 2149040072;
            SoTN_main.rsin(c, mm);
            c.V0 = c.V0 + 4096;
            c.V1 = (uint)(short)mm.ReadU16(c.S1 + 144);
            c.V0 = (uint)((int)c.V0 >> 6);
            long product19 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product19;
            c.HI = (uint)(product19 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.S2 + 9;
            }
            else
            {
                c.A0 = c.S2 + 9;
                c.V0 = c.V0 + 255;
            }
            long product20 = (long)(int)c.A0 * (long)(int)c.S3;
            c.LO = (uint)product20;
            c.HI = (uint)(product20 >> 32);
            c.V0 = c.V0 >> 8;
            mm.WriteU8(c.S0 + 41, (byte)c.V0);
            mm.WriteU8(c.S0 + 29, (byte)c.V0);
            c.V0 = (uint)((int)c.A0 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.S5;
            c.A0 = (uint)(short)mm.ReadU16(c.A0);
            c.RA = 2149040172;
            SoTN_main.rsin(c, mm);
            c.V0 = c.V0 + 4096;
            c.V1 = (uint)(short)mm.ReadU16(c.S1 + 144);
            c.V0 = (uint)((int)c.V0 >> 6);
            long product21 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product21;
            c.HI = (uint)(product21 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.S2 = c.S4;
            }
            else
            {
                c.S2 = c.S4;
                c.V0 = c.V0 + 255;
            }
            c.V0 = c.V0 >> 8;
            mm.WriteU8(c.S0 + 42, (byte)c.V0);
            mm.WriteU8(c.S0 + 30, (byte)c.V0);
            c.T4 = mm.ReadU32(c.SP + 40);
            c.V0 = (uint)(short)mm.ReadU16(c.S1 + 138);
            c.A0 = c.T4 + c.S5;
            c.V1 = mm.ReadU32(c.A0);
            c.V0 = c.V0 + c.V1;
            mm.WriteU32(c.A0, c.V0);
            c.V0 = c.S2 < 10 ? 1u : 0u;
            // Each strip ends by following the link word to the next record; ten strips are
            // processed.
            c.S0 = mm.ReadU32(c.S0);
            if (c.V0 == 0)
            {
                break;
            }
            c.T4 = c.S2 << 2;
        }
        c.T4 = c.S2 << 2;
        L34:;
        c.RA = mm.ReadU32(c.SP + 92);
        c.FP = mm.ReadU32(c.SP + 88);
        c.S7 = mm.ReadU32(c.SP + 84);
        c.S6 = mm.ReadU32(c.SP + 80);
        c.S5 = mm.ReadU32(c.SP + 76);
        c.S4 = mm.ReadU32(c.SP + 72);
        c.S3 = mm.ReadU32(c.SP + 68);
        c.S2 = mm.ReadU32(c.SP + 64);
        c.S1 = mm.ReadU32(c.SP + 60);
        c.S0 = mm.ReadU32(c.SP + 56);
        c.SP = c.SP + 96;
    }

    /// <summary>
    /// Empty entry point: returns without touching registers or memory, so a call through it has no
    /// effect.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170004_w0_009(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170008_w0_009(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_8017000C_w0_009(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170010_w0_009(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170014_w0_009(CpuContext c, IMemory m)
    {
    }

    /// <summary>
    /// Leaves 9 in V0, the register callers read results from, and changes nothing else.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetWeaponId_w0_009(CpuContext c, IMemory m)
    {
        c.V0 = 9;
        // v0 = 0x9,                 // (weapon ID)
    }

    /// <summary>
    /// Runs one frame of the spell entity passed in A0 and kept in S1, stepping through eight
    /// states at offset 44 via the table at 2149056512 − 21716. Step 0 obtains a record index, kept
    /// at offset 100, and sets up twelve linked 52-byte records. Later steps change the sizes at
    /// 130–134, the scale at 144 and the angle step at 138 over timed counts, then end the entity.
    /// Every frame that does not end the entity runs L13, which lays out the records and moves ten
    /// strips with rsin. The 96-byte frame saves S0–S7, FP and RA because the strip loop keeps its
    /// state in those registers across rsin calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponShieldSpell_w0_009(CpuContext c, IMemory m)
    {
        PSMemory mm = (PSMemory)m;
        c.SP = c.SP - 96;
        mm.WriteU32(c.SP + 60, c.S1);
        // or           $s1, $a0, $zero
        c.S1 = c.A0;
        mm.WriteU32(c.SP + 92, c.RA);
        mm.WriteU32(c.SP + 88, c.FP);
        mm.WriteU32(c.SP + 84, c.S7);
        mm.WriteU32(c.SP + 80, c.S6);
        mm.WriteU32(c.SP + 76, c.S5);
        mm.WriteU32(c.SP + 72, c.S4);
        mm.WriteU32(c.SP + 68, c.S3);
        mm.WriteU32(c.SP + 64, c.S2);
        mm.WriteU32(c.SP + 56, c.S0);
        // Steps 0–7 use the table. A step of 8 or more skips straight to L13 and redraws without
        // changing state.
        c.V1 = mm.ReadU16(c.S1 + 44);
        c.V0 = c.V1 < 8 ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V0 = mm.ReadU32(c.At - 21716);
            uint target = c.V0;
            uint bound = 2149037952;
            // Eight step bodies are matched by address. An unknown address goes to Dispatcher.Call
            // and the method returns at once.
            if (target <= bound)
            {
                bound = 2149037764;
                if (target <= bound)
                {
                    bound = 2149036936;
                    if (target == bound)
                    {
                        goto L0;
                    }
                    bound = 2149037764;
                    if (target == bound)
                    {
                        goto L2;
                    }
                }
                else
                {
                    bound = 2149037912;
                    if (target == bound)
                    {
                        goto L3;
                    }
                    bound = 2149037952;
                    if (target == bound)
                    {
                        goto L4;
                    }
                }
            }
            else
            {
                bound = 2149038468;
                if (target <= bound)
                {
                    bound = 2149038188;
                    if (target == bound)
                    {
                        goto L6;
                    }
                    bound = 2149038468;
                    if (target == bound)
                    {
                        goto L7;
                    }
                }
                else
                {
                    bound = 2149038508;
                    if (target == bound)
                    {
                        goto L8;
                    }
                    bound = 2149038644;
                    if (target == bound)
                    {
                        goto L11;
                    }
                }
            }
            Dispatcher.Call(c, mm, c.V0);
            return;
            // Step 0 asks the routine whose address is stored at 2147745792 − 14408 for a record
            // index, passing 4 and 12.
            L0:;
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = mm.ReadU32(c.V0 - 14408);
            c.A1 = 12;
            c.RA = 2149036960;
            Dispatcher.Call(c, mm, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The sign-extended result is stored at offset 100 on both branches. Only −1 takes L12
            // and ends the entity before any record is touched.
            c.V1 = 4294967295;
            if (c.V0 == c.V1)
            {
                mm.WriteU32(c.S1 + 100, c.V0);
                goto L12;
            }
            mm.WriteU32(c.S1 + 100, c.V0);
            // addiu        $a0, $a0, -$5FC0
            c.A0 = 2149056512;
            c.A0 = c.A0 - 24512;
            c.RA = 2149036996;
            // Same call, with 2149056512 − 24512, as step 0 of EntityWeaponAttack. The entity
            // stays in S1 across it.
            Dispatcher.Call(c, mm, 2149035088);
            c.V0 = 2149056512;
            c.V0 = mm.ReadU32(c.V0 - 21824);
            // A zero selector gives offsets 84 = 32784, 22 = 272, 136 = 273, 90 = 100 and bytes
            // 124/125 = 128/0. A non-zero selector gives 32786, 296, 297, 102 and bytes 0/128.
            // Byte 124 feeds the first record's bytes 13, 25, 37 and 49; byte 125 feeds the later
            // records' bytes.
            if (c.V0 == 0)
            {
                c.V0 = 4294934546;
            }
            else
            {
                c.V0 = 4294934546;
                // sh           $v0, $0054($s1)
                mm.WriteU16(c.S1 + 84, (ushort)c.V0);
                // addiu        $v0, $zero, $0128
                c.V0 = 296;
                // sh           $v0, $0016($s1)
                mm.WriteU16(c.S1 + 22, (ushort)c.V0);
                // addiu        $v0, $zero, $0129
                c.V0 = 297;
                // sh           $v0, $0088($s1)
                mm.WriteU16(c.S1 + 136, (ushort)c.V0);
                // addiu        $v0, $zero, $0066
                c.V0 = 102;
                // sh           $v0, $005A($s1)
                mm.WriteU16(c.S1 + 90, (ushort)c.V0);
                // addiu        $v0, $zero, $0080
                c.V0 = 128;
                // sb           $zero, $007C($s1)
                mm.WriteU8(c.S1 + 124, (byte)0);
                // sb           $v0, $007D($s1)
                mm.WriteU8(c.S1 + 125, (byte)c.V0);
                goto L1;
            }
            c.V0 = 4294934544;
            // sh           $v0, $0054($s1)
            mm.WriteU16(c.S1 + 84, (ushort)c.V0);
            // addiu        $v0, $zero, $0110
            c.V0 = 272;
            // sh           $v0, $0016($s1)
            mm.WriteU16(c.S1 + 22, (ushort)c.V0);
            // addiu        $v0, $zero, $0111
            c.V0 = 273;
            // sh           $v0, $0088($s1)
            mm.WriteU16(c.S1 + 136, (ushort)c.V0);
            // addiu        $v0, $zero, $0064
            c.V0 = 100;
            // sh           $v0, $005A($s1)
            mm.WriteU16(c.S1 + 90, (ushort)c.V0);
            // addiu        $v0, $zero, $0080
            c.V0 = 128;
            // sb           $v0, $007C($s1)
            mm.WriteU8(c.S1 + 124, (byte)c.V0);
            // sb           $zero, $007D($s1)
            mm.WriteU8(c.S1 + 125, (byte)0);
            // Both selector paths meet here. Offset 52 becomes 75563008 and the entity's halfword
            // at 6 decreases by 8.
            L1:;
            c.V0 = 75563008;
            c.A0 = 2148007936;
            c.A0 = c.A0 + 28652;
            c.A1 = 25;
            mm.WriteU32(c.S1 + 52, c.V0);
            c.V0 = mm.ReadU16(c.S1 + 6);
            c.V1 = mm.ReadU32(c.S1 + 100);
            c.V0 = c.V0 - 8;
            mm.WriteU16(c.S1 + 6, (ushort)c.V0);
            // Record address = 2148007936 + 28652 + 52 × index, since the shifts compute ((2i +
            // i)·4 + i)·4 = 52i; for example, index 3 gives base + 156. Each record begins with a
            // word linking to the next record, which the code follows with ReadU32.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            // addu         $v0, $v0, $v1
            c.V0 = c.V0 + c.V1;
            // sll          $v0, $v0, $02
            c.V0 = c.V0 << 2;
            // addu         $s0, $v0, $a0
            c.S0 = c.V0 + c.A0;
            c.V1 = 2147942400;
            c.V1 = mm.ReadU16(c.V1 + 13308);
            // addiu        $v0, $zero, $003E
            c.V0 = 62;
            // addiu        $v1, $v1, -$0002
            c.V1 = c.V1 - 2;
            // sh           $v1, $0024($s1)
            mm.WriteU16(c.S1 + 36, (ushort)c.V1);
            c.V1 = 2147942400;
            c.V1 = mm.ReadU16(c.V1 + 13292);
            // addiu        $a0, $zero, $0080
            c.A0 = 128;
            // sh           $v0, $0056($s1)
            mm.WriteU16(c.S1 + 86, (ushort)c.V0);
            // addiu        $v0, $zero, $0003
            c.V0 = 3;
            // sb           $v0, $0019($s1)
            mm.WriteU8(c.S1 + 25, (byte)c.V0);
            // First record setup. Halfword 14 = 415 and 26 = 25. Bytes 12/36 = 128, 24/48 = 207,
            // 13/25 = byte 124, and 37/49 = byte 124 + 79. The twelve bytes at 4–6, 16–18, 28–30
            // and 40–42 are all 128. Offset 50 = 117, and 38 = entity offset 36 − 4.
            c.V0 = 415;
            mm.WriteU16(c.S1 + 28, (ushort)0);
            mm.WriteU16(c.S1 + 26, (ushort)0);
            // sh           $v1, $0014($s1)
            mm.WriteU16(c.S1 + 20, (ushort)c.V1);
            // sh           $v0, $000E($s0)
            mm.WriteU16(c.S0 + 14, (ushort)c.V0);
            // addiu        $v0, $zero, $00CF
            c.V0 = 207;
            // sh           $a1, $001A($s0)
            mm.WriteU16(c.S0 + 26, (ushort)c.A1);
            // sb           $a0, $0024($s0)
            mm.WriteU8(c.S0 + 36, (byte)c.A0);
            // sb           $a0, $000C($s0)
            mm.WriteU8(c.S0 + 12, (byte)c.A0);
            // sb           $v0, $0030($s0)
            mm.WriteU8(c.S0 + 48, (byte)c.V0);
            // sb           $v0, $0018($s0)
            mm.WriteU8(c.S0 + 24, (byte)c.V0);
            // lbu          $v0, $007C($s1)
            c.V0 = mm.ReadU8(c.S1 + 124);
            // sb           $v0, $0019($s0)
            mm.WriteU8(c.S0 + 25, (byte)c.V0);
            // sb           $v0, $000D($s0)
            mm.WriteU8(c.S0 + 13, (byte)c.V0);
            // lbu          $v0, $007C($s1)
            c.V0 = mm.ReadU8(c.S1 + 124);
            // addiu        $v0, $v0, $004F
            c.V0 = c.V0 + 79;
            // sb           $v0, $0031($s0)
            mm.WriteU8(c.S0 + 49, (byte)c.V0);
            // sb           $v0, $0025($s0)
            mm.WriteU8(c.S0 + 37, (byte)c.V0);
            // sh           $zero, $0082($s1)
            mm.WriteU16(c.S1 + 130, (ushort)0);
            // sb           $a0, $002A($s0)
            mm.WriteU8(c.S0 + 42, (byte)c.A0);
            // sb           $a0, $0029($s0)
            mm.WriteU8(c.S0 + 41, (byte)c.A0);
            // sb           $a0, $0028($s0)
            mm.WriteU8(c.S0 + 40, (byte)c.A0);
            // sb           $a0, $001E($s0)
            mm.WriteU8(c.S0 + 30, (byte)c.A0);
            // sb           $a0, $001D($s0)
            mm.WriteU8(c.S0 + 29, (byte)c.A0);
            // sb           $a0, $001C($s0)
            mm.WriteU8(c.S0 + 28, (byte)c.A0);
            // sb           $a0, $0012($s0)
            mm.WriteU8(c.S0 + 18, (byte)c.A0);
            // sb           $a0, $0011($s0)
            mm.WriteU8(c.S0 + 17, (byte)c.A0);
            // sb           $a0, $0010($s0)
            mm.WriteU8(c.S0 + 16, (byte)c.A0);
            // sb           $a0, $0006($s0)
            mm.WriteU8(c.S0 + 6, (byte)c.A0);
            // sb           $a0, $0005($s0)
            mm.WriteU8(c.S0 + 5, (byte)c.A0);
            // sb           $a0, $0004($s0)
            mm.WriteU8(c.S0 + 4, (byte)c.A0);
            // lhu          $v0, $0024($s1)
            c.V0 = mm.ReadU16(c.S1 + 36);
            // addiu        $v1, $zero, $0075
            c.V1 = 117;
            // sh           $v1, $0032($s0)
            mm.WriteU16(c.S0 + 50, (ushort)c.V1);
            // addiu        $v0, $v0, -$0004
            c.V0 = c.V0 - 4;
            // sh           $v0, $0026($s0)
            mm.WriteU16(c.S0 + 38, (ushort)c.V0);
            // lw           $s0, ($s0)
            c.S0 = mm.ReadU32(c.S0);
            // lhu          $v0, $0088($s1)
            c.V0 = mm.ReadU16(c.S1 + 136);
            // or           $s2, $zero, $zero
            c.S2 = 0;
            // sh           $v0, $000E($s0)
            mm.WriteU16(c.S0 + 14, (ushort)c.V0);
            // addiu        $v0, $zero, $005F
            c.V0 = 95;
            // sh           $a1, $001A($s0)
            mm.WriteU16(c.S0 + 26, (ushort)c.A1);
            // sb           $zero, $0024($s0)
            mm.WriteU8(c.S0 + 36, (byte)0);
            // sb           $zero, $000C($s0)
            mm.WriteU8(c.S0 + 12, (byte)0);
            // sb           $v0, $0030($s0)
            mm.WriteU8(c.S0 + 48, (byte)c.V0);
            // sb           $v0, $0018($s0)
            mm.WriteU8(c.S0 + 24, (byte)c.V0);
            // lbu          $v0, $007D($s1)
            c.V0 = mm.ReadU8(c.S1 + 125);
            // addiu        $t3, $zero, $015F
            c.T3 = 351;
            // addiu        $v0, $v0, $0030
            c.V0 = c.V0 + 48;
            // sb           $v0, $0019($s0)
            mm.WriteU8(c.S0 + 25, (byte)c.V0);
            // sb           $v0, $000D($s0)
            mm.WriteU8(c.S0 + 13, (byte)c.V0);
            // lbu          $v0, $007D($s1)
            c.V0 = mm.ReadU8(c.S1 + 125);
            // addiu        $t2, $zero, $01BE
            c.T2 = 446;
            // addiu        $v0, $v0, $007F
            c.V0 = c.V0 + 127;
            // sb           $v0, $0031($s0)
            mm.WriteU8(c.S0 + 49, (byte)c.V0);
            // sb           $v0, $0025($s0)
            mm.WriteU8(c.S0 + 37, (byte)c.V0);
            // addiu        $v0, $zero, $01BC
            c.V0 = 444;
            // sh           $zero, $0086($s1)
            mm.WriteU16(c.S1 + 134, (ushort)0);
            // sh           $zero, $0084($s1)
            mm.WriteU16(c.S1 + 132, (ushort)0);
            // sb           $a0, $002A($s0)
            mm.WriteU8(c.S0 + 42, (byte)c.A0);
            // sb           $a0, $0029($s0)
            mm.WriteU8(c.S0 + 41, (byte)c.A0);
            // sb           $a0, $0028($s0)
            mm.WriteU8(c.S0 + 40, (byte)c.A0);
            // sb           $a0, $001E($s0)
            mm.WriteU8(c.S0 + 30, (byte)c.A0);
            // sb           $a0, $001D($s0)
            mm.WriteU8(c.S0 + 29, (byte)c.A0);
            // sb           $a0, $001C($s0)
            mm.WriteU8(c.S0 + 28, (byte)c.A0);
            // sb           $a0, $0012($s0)
            mm.WriteU8(c.S0 + 18, (byte)c.A0);
            // sb           $a0, $0011($s0)
            mm.WriteU8(c.S0 + 17, (byte)c.A0);
            // sb           $a0, $0010($s0)
            mm.WriteU8(c.S0 + 16, (byte)c.A0);
            // sb           $a0, $0006($s0)
            mm.WriteU8(c.S0 + 6, (byte)c.A0);
            // sb           $a0, $0005($s0)
            mm.WriteU8(c.S0 + 5, (byte)c.A0);
            // sb           $a0, $0004($s0)
            mm.WriteU8(c.S0 + 4, (byte)c.A0);
            // sh           $v0, $0026($s0)
            mm.WriteU16(c.S0 + 38, (ushort)c.V0);
            // addiu        $v0, $zero, $0008
            c.V0 = 8;
            // sh           $v0, $0032($s0)
            mm.WriteU16(c.S0 + 50, (ushort)c.V0);
            // Cloning loop, starting from the second record. Each pass copies the current record
            // into the next one, restores the next record's own link word (saved in T0) so the
            // chain stays intact, and then gives the copy halfword 14 = 351, halfword 38 = 446 and
            // bits 53 in offset 50. Bytes 13/25 get byte 125 + 8·S2 + 48 and bytes 37/49 get byte
            // 125 + 8·(S2+1) + 47. With byte 125 = 128, the tenth copy gets 248 and 255.
            while (true)
            {
                // interrupt_check
                ZalriVel.Runtime.Interrupts.Poll(c, mm);
                // or           $v0, $s0, $zero
                c.V0 = c.S0;
                // or           $a3, $v0, $zero
                c.A3 = c.V0;
                // lw           $s0, ($s0)
                c.S0 = mm.ReadU32(c.S0);
                // addiu        $t1, $a3, $0030
                c.T1 = c.A3 + 48;
                // or           $a2, $s0, $zero
                c.A2 = c.S0;
                // lwu          $t0, ($s0)
                c.T0 = mm.ReadU32(c.S0);
                // A3 walks the source in 16-byte blocks until it reaches source + 48, with A2
                // trailing on the destination. The word at source + 48 is copied after the loop,
                // for 52 bytes in all.
                while (true)
                {
                    // interrupt_check
                    ZalriVel.Runtime.Interrupts.Poll(c, mm);
                    // lwu          $v0, ($a3)
                    c.V0 = mm.ReadU32(c.A3);
                    // lwu          $v1, $0004($a3)
                    c.V1 = mm.ReadU32(c.A3 + 4);
                    // lwu          $a0, $0008($a3)
                    c.A0 = mm.ReadU32(c.A3 + 8);
                    // lwu          $a1, $000C($a3)
                    c.A1 = mm.ReadU32(c.A3 + 12);
                    // sw           $v0, ($a2)
                    mm.WriteU32(c.A2, c.V0);
                    // sw           $v1, $0004($a2)
                    mm.WriteU32(c.A2 + 4, c.V1);
                    // sw           $a0, $0008($a2)
                    mm.WriteU32(c.A2 + 8, c.A0);
                    // sw           $a1, $000C($a2)
                    mm.WriteU32(c.A2 + 12, c.A1);
                    // addiu        $a3, $a3, $0010
                    c.A3 = c.A3 + 16;
                    if (c.A3 == c.T1)
                    {
                        break;
                    }
                    // addiu        $a2, $a2, $0010
                    c.A2 = c.A2 + 16;
                }
                // addiu        $a2, $a2, $0010
                c.A2 = c.A2 + 16;
                // lwu          $v0, ($a3)
                c.V0 = mm.ReadU32(c.A3);
                // sw           $v0, ($a2)
                mm.WriteU32(c.A2, c.V0);
                // sll          $v0, $s2, $03
                c.V0 = c.S2 << 3;
                // addiu        $v0, $v0, $0030
                c.V0 = c.V0 + 48;
                // sw           $t0, ($s0)
                mm.WriteU32(c.S0, c.T0);
                // lbu          $v1, $007D($s1)
                c.V1 = mm.ReadU8(c.S1 + 125);
                // addiu        $a0, $s2, $0001
                c.A0 = c.S2 + 1;
                // addu         $v1, $v1, $v0
                c.V1 = c.V1 + c.V0;
                // sb           $v1, $0019($s0)
                mm.WriteU8(c.S0 + 25, (byte)c.V1);
                // sb           $v1, $000D($s0)
                mm.WriteU8(c.S0 + 13, (byte)c.V1);
                // lbu          $v1, $007D($s1)
                c.V1 = mm.ReadU8(c.S1 + 125);
                // lhu          $v0, $0032($s0)
                c.V0 = mm.ReadU16(c.S0 + 50);
                // or           $s2, $a0, $zero
                c.S2 = c.A0;
                // sh           $t3, $000E($s0)
                mm.WriteU16(c.S0 + 14, (ushort)c.T3);
                // sh           $t2, $0026($s0)
                mm.WriteU16(c.S0 + 38, (ushort)c.T2);
                // ori          $v0, $v0, $0035
                c.V0 = c.V0 | 53;
                // sh           $v0, $0032($s0)
                mm.WriteU16(c.S0 + 50, (ushort)c.V0);
                // sll          $v0, $a0, $03
                c.V0 = c.S2 << 3;
                // addu         $v1, $v1, $v0
                c.V1 = c.V1 + c.V0;
                // addiu        $v1, $v1, $002F
                c.V1 = c.V1 + 47;
                // slti         $v0, $a0, $000A
                c.V0 = c.S2 < 10 ? 1u : 0u;
                // sb           $v1, $0031($s0)
                mm.WriteU8(c.S0 + 49, (byte)c.V1);
                // S2 counts finished copies. The loop breaks after the tenth, before the store at
                // offset 37, which is repeated after the loop.
                if (c.V0 == 0)
                {
                    break;
                }
                mm.WriteU8(c.S0 + 37, (byte)c.V1);
            }
            mm.WriteU8(c.S0 + 37, (byte)c.V1);
            // Halfword 138 = 64 is the amount added to each table angle per frame at L13. Offset
            // 144 = 256 scales the twelve per-strip bytes, and offsets 146 and 148 = 0 scale the x
            // and y offsets. Then the routine at 2149035352 is called with −131072, offset 12 is
            // zeroed, the routine at 2149035392 is called with 1, and the one stored at 2147745792
            // − 14372 with 1601. Finally the word at 2148073472 + 29728 is set to 1.
            c.A0 = 4294836224;
            // addiu        $v0, $zero, $0040
            c.V0 = 64;
            // sh           $v0, $008A($s1)
            mm.WriteU16(c.S1 + 138, (ushort)c.V0);
            // addiu        $v0, $zero, $0100
            c.V0 = 256;
            // sh           $zero, $0094($s1)
            mm.WriteU16(c.S1 + 148, (ushort)0);
            // sh           $zero, $0092($s1)
            mm.WriteU16(c.S1 + 146, (ushort)0);
            // sh           $v0, $0090($s1)
            mm.WriteU16(c.S1 + 144, (ushort)c.V0);
            c.RA = 2149037712;
            Dispatcher.Call(c, mm, 2149035352);
            c.A0 = 1;
            // sw           $zero, $000C($s1)
            mm.WriteU32(c.S1 + 12, 0);
            c.RA = 2149037724;
            Dispatcher.Call(c, mm, 2149035392);
            c.V0 = 2147745792;
            c.V0 = mm.ReadU32(c.V0 - 14372);
            c.A0 = 1601;
            c.RA = 2149037744;
            Dispatcher.Call(c, mm, c.V0);
            c.V0 = 1;
            c.At = 2148073472;
            mm.WriteU32(c.At + 29728, c.V0);
            goto L9;
            // Step 1 calls the routine at 2149035208 with 4096 each frame. Offset 12 falls by
            // 10240 and the words at 0 and 4 advance by the deltas at 8 and 12. Offset 26, copied
            // to 28, rises by 12, and offset 130 becomes 26 × 40 / 256; for example, 120 gives 18.
            L2:;
            c.A0 = 4096;
            c.RA = 2149037772;
            Dispatcher.Call(c, mm, 2149035208);
            c.V0 = mm.ReadU32(c.S1 + 12);
            c.V1 = mm.ReadU16(c.S1 + 26);
            c.A0 = mm.ReadU32(c.S1 + 8);
            c.V0 = c.V0 - 10240;
            mm.WriteU32(c.S1 + 12, c.V0);
            c.V0 = mm.ReadU32(c.S1);
            c.V1 = c.V1 + 12;
            mm.WriteU16(c.S1 + 26, (ushort)c.V1);
            c.A1 = (uint)(short)mm.ReadU16(c.S1 + 26);
            mm.WriteU16(c.S1 + 28, (ushort)c.V1);
            c.V1 = mm.ReadU32(c.S1 + 4);
            c.V0 = c.V0 + c.A0;
            mm.WriteU32(c.S1, c.V0);
            c.V0 = c.A1 << 2;
            c.V0 = c.V0 + c.A1;
            c.A0 = mm.ReadU32(c.S1 + 12);
            c.A1 = c.V0 << 3;
            c.V1 = c.V1 + c.A0;
            // Adding 255 before the arithmetic shift makes the division by 256 round toward zero
            // for negative products.
            if ((int)c.A1 >= 0)
            {
                mm.WriteU32(c.S1 + 4, c.V1);
            }
            else
            {
                mm.WriteU32(c.S1 + 4, c.V1);
                c.A1 = c.A1 + 255;
            }
            c.V0 = (uint)(short)mm.ReadU16(c.S1 + 26);
            c.V1 = (uint)((int)c.A1 >> 8);
            c.V0 = (int)c.V0 < 256 ? 1u : 0u;
            // At 256 or more, which happens on the 22nd frame since 22 × 12 = 264, the values are
            // pinned: 130 = 40, 26 = 28 = 256, the timer at 128 = 8, and the step advances.
            if (c.V0 != 0)
            {
                mm.WriteU16(c.S1 + 130, (ushort)c.V1);
                goto L13;
            }
            mm.WriteU16(c.S1 + 130, (ushort)c.V1);
            c.V0 = 40;
            mm.WriteU16(c.S1 + 130, (ushort)c.V0);
            // addiu        $v0, $zero, $0100
            c.V0 = 256;
            mm.WriteU16(c.S1 + 26, (ushort)c.V0);
            mm.WriteU16(c.S1 + 28, (ushort)c.V0);
            // lhu          $v0, $002C($s1)
            c.V0 = mm.ReadU16(c.S1 + 44);
            // addiu        $v1, $zero, $0008
            c.V1 = 8;
            // sh           $v1, $0080($s1)
            mm.WriteU16(c.S1 + 128, (ushort)c.V1);
            goto L10;
            // Step 2 waits until the timer at 128 reaches 0, 8 frames after step 1. It then
            // reloads the timer with 16 and advances.
            L3:;
            c.V0 = mm.ReadU16(c.S1 + 128);
            c.V0 = c.V0 - 1;
            mm.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                c.V1 = 16;
                goto L13;
            }
            c.V1 = 16;
            c.V0 = mm.ReadU16(c.S1 + 44);
            mm.WriteU16(c.S1 + 128, (ushort)c.V1);
            goto L10;
            // Step 3: the second record's offset 38 alternates each frame between entity offset 36
            // − 2 (timer odd) and 444 (timer even). Offset 26 drops by 16 and is copied to 28;
            // from 256 it reaches 0 on the 16th frame, when the 16-frame timer also runs out.
            L4:;
            c.V1 = mm.ReadU32(c.S1 + 100);
            c.A0 = 2148007936;
            c.A0 = c.A0 + 28652;
            // sll          $v0, $v1, $01
            c.V0 = c.V1 << 1;
            // addu         $v0, $v0, $v1
            c.V0 = c.V0 + c.V1;
            // sll          $v0, $v0, $02
            c.V0 = c.V0 << 2;
            // addu         $v0, $v0, $v1
            c.V0 = c.V0 + c.V1;
            // sll          $v0, $v0, $02
            c.V0 = c.V0 << 2;
            // lhu          $v1, $0080($s1)
            c.V1 = mm.ReadU16(c.S1 + 128);
            // andi         $v1, $v1, $0001
            c.V1 = c.V1 & 1;
            // addu         $s0, $v0, $a0
            if (c.V1 != 0)
            {
                c.S0 = c.V0 + c.A0;
            }
            else
            {
                c.S0 = c.V0 + c.A0;
                c.V0 = 444;
                goto L5;
            }
            // lhu          $v0, $0024($s1)
            c.V0 = mm.ReadU16(c.S1 + 36);
            // addiu        $v0, $v0, -$0002
            c.V0 = c.V0 - 2;
            L5:;
            mm.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = mm.ReadU16(c.S1 + 26);
            // addiu        $v0, $v0, -$0010
            c.V0 = c.V0 - 16;
            mm.WriteU16(c.S1 + 26, (ushort)c.V0);
            // sll          $v0, $v0, $10
            c.V0 = c.V0 << 16;
            // Shifting the halfword into the top of the register makes the test treat offset 26 as
            // signed 16-bit, so 0 or a negative value is stored as 0.
            if ((int)c.V0 <= 0)
            {
                mm.WriteU16(c.S1 + 26, (ushort)0);
            }
            c.V0 = mm.ReadU16(c.S1 + 128);
            c.V1 = mm.ReadU16(c.S1 + 26);
            // addiu        $v0, $v0, -$0001
            c.V0 = c.V0 - 1;
            // sh           $v0, $0080($s1)
            mm.WriteU16(c.S1 + 128, (ushort)c.V0);
            // sll          $v0, $v0, $10
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                mm.WriteU16(c.S1 + 28, (ushort)c.V1);
                goto L13;
            }
            // When the timer runs out: offset 86 is cleared, bit 3 of offset 50 is cleared (mask
            // 65527) on the second record and the ten copies after it, the timer is set to 32, and
            // the routine stored at 2147745792 − 14372 is called with 1713 before the step
            // advances.
            mm.WriteU16(c.S1 + 28, (ushort)c.V1);
            // sh           $zero, $0056($s1)
            mm.WriteU16(c.S1 + 86, (ushort)0);
            // lw           $s0, ($s0)
            c.S0 = mm.ReadU32(c.S0);
            // lhu          $v0, $0032($s0)
            c.V0 = mm.ReadU16(c.S0 + 50);
            // or           $s2, $zero, $zero
            c.S2 = 0;
            // andi         $v0, $v0, $FFF7
            c.V0 = c.V0 & 65527;
            // sh           $v0, $0032($s0)
            mm.WriteU16(c.S0 + 50, (ushort)c.V0);
            // lw           $s0, ($s0)
            c.S0 = mm.ReadU32(c.S0);
            while (true)
            {
                // interrupt_check
                ZalriVel.Runtime.Interrupts.Poll(c, mm);
                // lhu          $v0, $0032($s0)
                c.V0 = mm.ReadU16(c.S0 + 50);
                c.S2 = c.S2 + 1;
                // andi         $v0, $v0, $FFF7
                c.V0 = c.V0 & 65527;
                // sh           $v0, $0032($s0)
                mm.WriteU16(c.S0 + 50, (ushort)c.V0);
                // slti         $v0, $s2, $000A
                c.V0 = c.S2 < 10 ? 1u : 0u;
                // lw           $s0, ($s0)
                c.S0 = mm.ReadU32(c.S0);
                if (c.V0 == 0)
                {
                    break;
                }
                // addiu        $v0, $zero, $0020
                c.V0 = 32;
            }
            // addiu        $v0, $zero, $0020
            c.V0 = 32;
            mm.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = 2147745792;
            c.V0 = mm.ReadU32(c.V0 - 14372);
            c.A0 = 1713;
            c.RA = 2149038180;
            Dispatcher.Call(c, mm, c.V0);
            goto L9;
            // Step 4, each frame: offset 130 grows by 8 and offset 26 by 16, capped at 256. Offset
            // 132 = 26 × 48 / 256 and 134 = 26 × 40 / 256, so both reach 48 and 40 once 26 is 256,
            // after 16 frames.
            L6:;
            c.V1 = mm.ReadU16(c.S1 + 130);
            c.V0 = mm.ReadU16(c.S1 + 26);
            c.V1 = c.V1 + 8;
            c.V0 = c.V0 + 16;
            mm.WriteU16(c.S1 + 26, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 256 ? 1u : 0u;
            if (c.V0 != 0)
            {
                mm.WriteU16(c.S1 + 130, (ushort)c.V1);
            }
            else
            {
                mm.WriteU16(c.S1 + 130, (ushort)c.V1);
                c.V0 = 256;
                mm.WriteU16(c.S1 + 26, (ushort)c.V0);
            }
            c.V1 = (uint)(short)mm.ReadU16(c.S1 + 26);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 255;
            }
            c.V0 = (uint)((int)c.V0 >> 8);
            mm.WriteU16(c.S1 + 132, (ushort)c.V0);
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 3;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 255;
            }
            c.V1 = mm.ReadU32(c.S1 + 100);
            c.V0 = (uint)((int)c.V0 >> 8);
            mm.WriteU16(c.S1 + 134, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.V0 = mm.ReadU8(c.S0 + 42);
            c.V0 = c.V0 < 9 ? 1u : 0u;
            // While byte 42 of the first record is 9 or more it drops by 4 (adding 252 wraps the
            // byte), and the other eleven bytes copy it. From 128 it reaches 8 after 30 frames and
            // then stays there. Step 4 ends when the 32-frame timer expires.
            if (c.V0 == 0)
            {
                c.V0 = mm.ReadU8(c.S0 + 42);
                c.V0 = c.V0 + 252;
                mm.WriteU8(c.S0 + 42, (byte)c.V0);
            }
            c.V0 = mm.ReadU8(c.S0 + 42);
            mm.WriteU8(c.S0 + 41, (byte)c.V0);
            mm.WriteU8(c.S0 + 40, (byte)c.V0);
            mm.WriteU8(c.S0 + 30, (byte)c.V0);
            mm.WriteU8(c.S0 + 29, (byte)c.V0);
            mm.WriteU8(c.S0 + 28, (byte)c.V0);
            mm.WriteU8(c.S0 + 18, (byte)c.V0);
            mm.WriteU8(c.S0 + 17, (byte)c.V0);
            mm.WriteU8(c.S0 + 16, (byte)c.V0);
            mm.WriteU8(c.S0 + 6, (byte)c.V0);
            mm.WriteU8(c.S0 + 5, (byte)c.V0);
            mm.WriteU8(c.S0 + 4, (byte)c.V0);
            c.V0 = mm.ReadU16(c.S1 + 128);
            c.V0 = c.V0 - 1;
            mm.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                goto L13;
            }
            goto L9;
            // Step 5: offset 144 falls by 4 per frame. From 256 it reaches 0 on the 64th frame and
            // −4 on the 65th, when it is set to 0 and the step advances.
            L7:;
            c.V0 = mm.ReadU16(c.S1 + 144);
            c.V0 = c.V0 - 4;
            mm.WriteU16(c.S1 + 144, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0)
            {
                goto L13;
            }
            c.V0 = mm.ReadU16(c.S1 + 44);
            mm.WriteU16(c.S1 + 144, (ushort)0);
            goto L10;
            // Step 6: offset 144 rises by 16 per frame. After 18 frames it is 288, still below
            // 289. On the 19th frame (304), the second record, found through the first record's
            // link word, gets bit 3 in offset 50, and the routine stored at 2147745792 − 14348 is
            // called with the entity, 458807 and 0.
            L8:;
            c.V0 = mm.ReadU16(c.S1 + 144);
            c.V0 = c.V0 + 16;
            mm.WriteU16(c.S1 + 144, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 289 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.A0 = c.S1;
                goto L13;
            }
            c.A0 = c.S1;
            c.V1 = mm.ReadU32(c.S1 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936;
            c.At = c.At + c.V0;
            c.S0 = mm.ReadU32(c.At + 28652);
            c.A1 = 458752;
            c.V0 = mm.ReadU16(c.S0 + 50);
            c.A1 = c.A1 | 55;
            c.V0 = c.V0 | 8;
            mm.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = 2147745792;
            c.V0 = mm.ReadU32(c.V0 - 14348);
            c.A2 = 0;
            c.RA = 2149038624;
            Dispatcher.Call(c, mm, c.V0);
            // L9 reloads the step before the shared increment. L10 is entered with V0 already
            // holding the step.
            L9:;
            c.V0 = mm.ReadU16(c.S1 + 44);
            L10:;
            c.V0 = c.V0 + 1;
            mm.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L13;
            // Step 7, each frame: offset 144 falls by 8, offset 134 drops by 1 while it is 3 or
            // more, offset 146 grows by 6, and the angle step at 138 grows by 4. Once 144 is below
            // 4, which from 304 takes 38 frames, the word at 2148073472 + 29728 is cleared and the
            // entity is ended.
            L11:;
            c.V0 = mm.ReadU16(c.S1 + 144);
            c.V1 = (uint)(short)mm.ReadU16(c.S1 + 134);
            c.V0 = c.V0 - 8;
            mm.WriteU16(c.S1 + 144, (ushort)c.V0);
            c.V0 = c.V1;
            c.V1 = (int)c.V1 < 3 ? 1u : 0u;
            if (c.V1 != 0)
            {
                c.V0 = c.V0 - 1;
            }
            else
            {
                // addiu        $v0, $v0, -$0001
                c.V0 = c.V0 - 1;
                mm.WriteU16(c.S1 + 134, (ushort)c.V0);
            }
            c.V0 = mm.ReadU16(c.S1 + 146);
            c.V1 = (uint)(short)mm.ReadU16(c.S1 + 144);
            c.V0 = c.V0 + 6;
            mm.WriteU16(c.S1 + 146, (ushort)c.V0);
            c.V0 = mm.ReadU16(c.S1 + 138);
            c.V1 = (int)c.V1 < 4 ? 1u : 0u;
            // addiu        $v0, $v0, $0004
            c.V0 = c.V0 + 4;
            if (c.V1 == 0)
            {
                mm.WriteU16(c.S1 + 138, (ushort)c.V0);
                goto L13;
            }
            mm.WriteU16(c.S1 + 138, (ushort)c.V0);
            c.At = 2148073472;
            mm.WriteU32(c.At + 29728, 0);
            // Ends the entity through the routine at 2149034828 and skips the drawing block, going
            // straight to the epilogue.
            L12:;
            // or           $a0, $s1, $zero
            c.A0 = c.S1;
            c.RA = 2149038732;
            Dispatcher.Call(c, mm, 2149034828);
            goto L14;
        }
        // Per-frame layout around the entity's halfwords at offset 2 (A1) and offset 6 (A0). While
        // byte 42 of the first record is 9 or more, bit 3 of that record's offset 50 follows bit 0
        // of the word at 2147745792 − 13928.
        L13:;
        c.V1 = mm.ReadU32(c.S1 + 100);
        c.A1 = mm.ReadU16(c.S1 + 2);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        c.V0 = mm.ReadU8(c.S0 + 42);
        c.A0 = mm.ReadU16(c.S1 + 6);
        c.V0 = c.V0 < 9 ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = 2147745792;
            c.V0 = mm.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                c.V0 = mm.ReadU16(c.S0 + 50);
                c.V0 = c.V0 | 8;
            }
            else
            {
                c.V0 = mm.ReadU16(c.S0 + 50);
                c.V0 = c.V0 & 65527;
            }
            mm.WriteU16(c.S0 + 50, (ushort)c.V0);
        }
        // First record: with r = offset 130, the halfword pairs at 8/10, 20/22, 32/34 and 44/46
        // get x values A1 − r and A1 + r − 1 and y values A0 − r and A0 + r − 1. Example: A1 =
        // 128, A0 = 100 and r = 40 give x 88 and 167 and y 60 and 139.
        c.V0 = mm.ReadU16(c.S1 + 130);
        c.V0 = c.A1 - c.V0;
        mm.WriteU16(c.S0 + 32, (ushort)c.V0);
        mm.WriteU16(c.S0 + 8, (ushort)c.V0);
        c.V0 = mm.ReadU16(c.S1 + 130);
        c.V0 = c.A1 + c.V0;
        c.V0 = c.V0 - 1;
        mm.WriteU16(c.S0 + 44, (ushort)c.V0);
        mm.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V0 = mm.ReadU16(c.S1 + 130);
        c.V0 = c.A0 - c.V0;
        mm.WriteU16(c.S0 + 22, (ushort)c.V0);
        mm.WriteU16(c.S0 + 10, (ushort)c.V0);
        c.V0 = mm.ReadU16(c.S1 + 130);
        c.V0 = c.A0 + c.V0;
        c.V0 = c.V0 - 1;
        mm.WriteU16(c.S0 + 46, (ushort)c.V0);
        mm.WriteU16(c.S0 + 34, (ushort)c.V0);
        // Second record: y spans A0 − h to A0 + h − 1, where h = offset 134. The top is kept at
        // SP+16 and the bottom at SP+24 for the strip loop.
        c.V1 = mm.ReadU16(c.S1 + 134);
        c.S0 = mm.ReadU32(c.S0);
        c.V1 = c.A0 - c.V1;
        mm.WriteU16(c.S0 + 22, (ushort)c.V1);
        mm.WriteU16(c.S0 + 10, (ushort)c.V1);
        c.V0 = mm.ReadU16(c.S1 + 134);
        c.V0 = c.A0 + c.V0;
        c.V0 = c.V0 - 1;
        mm.WriteU16(c.SP + 24, (ushort)c.V0);
        mm.WriteU16(c.S0 + 46, (ushort)c.V0);
        mm.WriteU16(c.S0 + 34, (ushort)c.V0);
        // Offset 20 picks the x order. For 0, A1 − w (w = offset 132) goes to 8/32 and A1 + w − 1
        // to 20/44; otherwise the two swap. Either way FP ends up as the x at 8/32 and S6 as the x
        // at 20/44, which the loop builds on.
        c.V0 = mm.ReadU16(c.S1 + 20);
        if (c.V0 != 0)
        {
            mm.WriteU16(c.SP + 16, (ushort)c.V1);
        }
        else
        {
            mm.WriteU16(c.SP + 16, (ushort)c.V1);
            c.V0 = mm.ReadU16(c.S1 + 132);
            c.V0 = c.A1 - c.V0;
            mm.WriteU16(c.S0 + 32, (ushort)c.V0);
            mm.WriteU16(c.S0 + 8, (ushort)c.V0);
            c.V1 = mm.ReadU16(c.S1 + 132);
            c.FP = c.V0;
            c.V1 = c.A1 + c.V1;
            c.V1 = c.V1 - 1;
            c.S6 = c.V1;
            mm.WriteU16(c.S0 + 44, (ushort)c.S6);
            mm.WriteU16(c.S0 + 20, (ushort)c.S6);
            goto L15;
        }
        c.V0 = mm.ReadU16(c.S1 + 132);
        c.V0 = c.A1 - c.V0;
        mm.WriteU16(c.S0 + 44, (ushort)c.V0);
        mm.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V1 = mm.ReadU16(c.S1 + 132);
        c.S6 = c.V0;
        c.V1 = c.A1 + c.V1;
        c.V1 = c.V1 - 1;
        c.FP = c.V1;
        mm.WriteU16(c.S0 + 32, (ushort)c.FP);
        mm.WriteU16(c.S0 + 8, (ushort)c.FP);
        L15:;
        // S6 and the stored bottom are incremented so the loop can subtract 1 again for right
        // edges and split the height h = bottom + 1 − top. S5 is the ten-entry angle table at
        // 2149056512 − 21896.
        c.S6 = c.S6 + 1;
        c.S2 = 0;
        c.S5 = 2149056512;
        c.S5 = c.S5 - 21896;
        c.S3 = 1717960704;
        c.T4 = mm.ReadU16(c.SP + 24);
        c.S3 = c.S3 | 26215;
        c.T4 = c.T4 + 1;
        mm.WriteU16(c.SP + 24, (ushort)c.T4);
        c.S0 = mm.ReadU32(c.S0);
        c.T4 = c.S2 << 2;
        // Strip loop over the ten copies, S2 = 0..9. The x values at 8 and 20 shift by
        // (rsin(angle[S2]) >> 5) × offset 146 / 256, and those at 32 and 44 by the same using
        // angle[(S2+1) mod 10]. The y values split the height into ten bands and then add terms
        // from angle[(S2+6)] and angle[(S2+7)] mod 10 scaled by offset 148.
        while (true)
        {
            // interrupt_check
            ZalriVel.Runtime.Interrupts.Poll(c, mm);
            // addu         $s7, $t4, $s5
            c.S7 = c.T4 + c.S5;
            // T4 is saved to SP+40, and later a table address to SP+48, because each rsin call may
            // overwrite T-registers; both are reloaded after the calls.
            mm.WriteU32(c.SP + 40, c.T4);
            c.A0 = (uint)(short)mm.ReadU16(c.S7);
            c.RA = 2149039168;
            SoTN_main.rsin(c, mm);
            c.V1 = (uint)(short)mm.ReadU16(c.S1 + 146);
            c.V0 = (uint)((int)c.V0 >> 5);
            long product1 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product1;
            c.HI = (uint)(product1 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.S4 = c.S2 + 1;
            }
            else
            {
                c.S4 = c.S2 + 1;
                c.V0 = c.V0 + 255;
            }
            long product2 = (long)(int)c.S4 * (long)(int)c.S3;
            c.LO = (uint)product2;
            c.HI = (uint)(product2 >> 32);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V1 = c.FP + c.V0;
            c.V0 = c.S6 + c.V0;
            c.V0 = c.V0 - 1;
            mm.WriteU16(c.S0 + 20, (ushort)c.V0);
            // Remainder by 10 without a divide: the HI word of n × 1717986919, shifted right by 2
            // and corrected by n's sign bit, gives the quotient, and n − 10 × quotient is the
            // index. Example: n = 10 gives HI 4, then 4 >> 2 = 1, then 10 − 10 = 0, so index 10
            // wraps to entry 0. For n = 18: HI 7, 7 >> 2 = 1, giving 8.
            c.V0 = (uint)((int)c.S4 >> 31);
            mm.WriteU16(c.S0 + 8, (ushort)c.V1);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.V0 = c.S4 - c.V0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S5;
            mm.WriteU32(c.SP + 48, c.V0);
            c.A0 = (uint)(short)mm.ReadU16(c.V0);
            c.RA = 2149039280;
            SoTN_main.rsin(c, mm);
            c.V1 = (uint)(short)mm.ReadU16(c.S1 + 146);
            c.V0 = (uint)((int)c.V0 >> 5);
            long product3 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product3;
            c.HI = (uint)(product3 >> 32);
            c.A1 = c.LO;
            if ((int)c.A1 < 0)
            {
                c.A1 = c.A1 + 255;
            }
            c.T4 = mm.ReadU16(c.SP + 24);
            c.V1 = c.T4 << 16;
            c.T4 = mm.ReadU16(c.SP + 16);
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.T4 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // V1 is the height h = (bottom + 1) − top. Example: top 60 and bottom 139 give h = 80,
            // so band S2 = 3 runs from 60 + 24 = 84 to 60 + 32 = 92.
            c.V1 = c.V1 - c.V0;
            long product4 = (long)(int)c.V1 * (long)(int)c.S2;
            c.LO = (uint)product4;
            c.HI = (uint)(product4 >> 32);
            c.A2 = c.LO;
            long product5 = (long)(int)c.A2 * (long)(int)c.S3;
            c.LO = (uint)product5;
            c.HI = (uint)(product5 >> 32);
            c.A0 = c.HI;
            long product6 = (long)(int)c.V1 * (long)(int)c.S4;
            c.LO = (uint)product6;
            c.HI = (uint)(product6 >> 32);
            c.A3 = c.LO;
            long product7 = (long)(int)c.A3 * (long)(int)c.S3;
            c.LO = (uint)product7;
            c.HI = (uint)(product7 >> 32);
            c.A2 = (uint)((int)c.A2 >> 31);
            c.V1 = (uint)((int)c.A1 >> 8);
            c.V0 = c.FP + c.V1;
            c.V1 = c.S6 + c.V1;
            c.V1 = c.V1 - 1;
            c.A1 = c.S2 + 6;
            mm.WriteU16(c.S0 + 32, (ushort)c.V0);
            c.V0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 2);
            c.A0 = c.A0 - c.A2;
            long product8 = (long)(int)c.A1 * (long)(int)c.S3;
            c.LO = (uint)product8;
            c.HI = (uint)(product8 >> 32);
            c.A0 = c.T4 + c.A0;
            mm.WriteU16(c.S0 + 44, (ushort)c.V1);
            mm.WriteU16(c.S0 + 22, (ushort)c.A0);
            mm.WriteU16(c.S0 + 10, (ushort)c.A0);
            c.A3 = (uint)((int)c.A3 >> 31);
            c.V0 = (uint)((int)c.V0 >> 2);
            c.V0 = c.V0 - c.A3;
            c.V0 = c.T4 + c.V0;
            mm.WriteU16(c.S0 + 46, (ushort)c.V0);
            mm.WriteU16(c.S0 + 34, (ushort)c.V0);
            c.V0 = (uint)((int)c.A1 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.A1 = c.A1 - c.V0;
            c.A1 = c.A1 << 2;
            c.A1 = c.A1 + c.S5;
            c.A0 = (uint)(short)mm.ReadU16(c.A1);
            c.RA = 2149039528;
            SoTN_main.rsin(c, mm);
            c.V1 = (uint)(short)mm.ReadU16(c.S1 + 148);
            c.V0 = (uint)((int)c.V0 >> 5);
            long product9 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product9;
            c.HI = (uint)(product9 >> 32);
            c.V1 = c.LO;
            if ((int)c.V1 >= 0)
            {
                c.A0 = c.S2 + 7;
            }
            else
            {
                c.A0 = c.S2 + 7;
                c.V1 = c.V1 + 255;
            }
            long product10 = (long)(int)c.A0 * (long)(int)c.S3;
            c.LO = (uint)product10;
            c.HI = (uint)(product10 >> 32);
            c.V1 = (uint)((int)c.V1 >> 8);
            c.V0 = mm.ReadU16(c.S0 + 10);
            c.A1 = mm.ReadU16(c.S0 + 34);
            c.V0 = c.V1 + c.V0;
            c.V1 = c.V1 + c.A1;
            mm.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.V0 = (uint)((int)c.A0 >> 31);
            mm.WriteU16(c.S0 + 34, (ushort)c.V1);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.S5;
            c.A0 = (uint)(short)mm.ReadU16(c.A0);
            c.RA = 2149039640;
            SoTN_main.rsin(c, mm);
            c.V1 = (uint)(short)mm.ReadU16(c.S1 + 148);
            c.V0 = (uint)((int)c.V0 >> 5);
            long product11 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product11;
            c.HI = (uint)(product11 >> 32);
            c.V1 = c.LO;
            if ((int)c.V1 < 0)
            {
                c.V1 = c.V1 + 255;
            }
            c.V1 = (uint)((int)c.V1 >> 8);
            c.V0 = mm.ReadU16(c.S0 + 22);
            c.A0 = mm.ReadU16(c.S0 + 46);
            c.V0 = c.V1 + c.V0;
            c.V1 = c.V1 + c.A0;
            mm.WriteU16(c.S0 + 22, (ushort)c.V0);
            mm.WriteU16(c.S0 + 46, (ushort)c.V1);
            c.A0 = (uint)(short)mm.ReadU16(c.S7);
            c.RA = 2149039708;
            SoTN_main.rsin(c, mm);
            // (rsin + 4096) >> 6 maps rsin's ±4096 result to 0..128, and the product with offset
            // 144 divided by 256 scales it. With a sine of 0 and 144 = 256, the byte is 64.
            c.V0 = c.V0 + 4096;
            c.V1 = (uint)(short)mm.ReadU16(c.S1 + 144);
            c.V0 = (uint)((int)c.V0 >> 6);
            long product12 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product12;
            c.HI = (uint)(product12 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.S2 + 4;
            }
            else
            {
                c.A0 = c.S2 + 4;
                c.V0 = c.V0 + 255;
            }
            long product13 = (long)(int)c.A0 * (long)(int)c.S3;
            c.LO = (uint)product13;
            c.HI = (uint)(product13 >> 32);
            // This >> 8 is unsigned, unlike the arithmetic shifts used for the x and y offsets,
            // and only the low byte is stored.
            c.V0 = c.V0 >> 8;
            mm.WriteU8(c.S0 + 16, (byte)c.V0);
            mm.WriteU8(c.S0 + 4, (byte)c.V0);
            c.V0 = (uint)((int)c.A0 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.S5;
            c.A0 = (uint)(short)mm.ReadU16(c.A0);
            c.RA = 2149039808;
            SoTN_main.rsin(c, mm);
            c.V0 = c.V0 + 4096;
            c.V1 = (uint)(short)mm.ReadU16(c.S1 + 144);
            c.V0 = (uint)((int)c.V0 >> 6);
            long product14 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product14;
            c.HI = (uint)(product14 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.S2 + 8;
            }
            else
            {
                c.A0 = c.S2 + 8;
                c.V0 = c.V0 + 255;
            }
            long product15 = (long)(int)c.A0 * (long)(int)c.S3;
            c.LO = (uint)product15;
            c.HI = (uint)(product15 >> 32);
            c.V0 = c.V0 >> 8;
            mm.WriteU8(c.S0 + 17, (byte)c.V0);
            mm.WriteU8(c.S0 + 5, (byte)c.V0);
            c.V0 = (uint)((int)c.A0 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.S5;
            c.A0 = (uint)(short)mm.ReadU16(c.A0);
            c.RA = 2149039908;
            SoTN_main.rsin(c, mm);
            c.V0 = c.V0 + 4096;
            c.V1 = (uint)(short)mm.ReadU16(c.S1 + 144);
            c.V0 = (uint)((int)c.V0 >> 6);
            long product16 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product16;
            c.HI = (uint)(product16 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 255;
            }
            c.V0 = c.V0 >> 8;
            mm.WriteU8(c.S0 + 18, (byte)c.V0);
            mm.WriteU8(c.S0 + 6, (byte)c.V0);
            // Bytes 28–30 and 40–42 use angle[(S2+1)], angle[(S2+5)] and angle[(S2+9)] mod 10.
            // Bytes 4–6 and 16–18 used S2, S2+4 and S2+8.
            c.T4 = mm.ReadU32(c.SP + 48);
            c.A0 = (uint)(short)mm.ReadU16(c.T4);
            c.RA = 2149039972;
            SoTN_main.rsin(c, mm);
            c.V0 = c.V0 + 4096;
            c.V1 = (uint)(short)mm.ReadU16(c.S1 + 144);
            c.V0 = (uint)((int)c.V0 >> 6);
            long product17 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product17;
            c.HI = (uint)(product17 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.S2 + 5;
            }
            else
            {
                c.A0 = c.S2 + 5;
                c.V0 = c.V0 + 255;
            }
            long product18 = (long)(int)c.A0 * (long)(int)c.S3;
            c.LO = (uint)product18;
            c.HI = (uint)(product18 >> 32);
            c.V0 = c.V0 >> 8;
            mm.WriteU8(c.S0 + 40, (byte)c.V0);
            mm.WriteU8(c.S0 + 28, (byte)c.V0);
            c.V0 = (uint)((int)c.A0 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.S5;
            c.A0 = (uint)(short)mm.ReadU16(c.A0);
            c.RA = 2149040072;
            SoTN_main.rsin(c, mm);
            c.V0 = c.V0 + 4096;
            c.V1 = (uint)(short)mm.ReadU16(c.S1 + 144);
            c.V0 = (uint)((int)c.V0 >> 6);
            long product19 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product19;
            c.HI = (uint)(product19 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.S2 + 9;
            }
            else
            {
                c.A0 = c.S2 + 9;
                c.V0 = c.V0 + 255;
            }
            long product20 = (long)(int)c.A0 * (long)(int)c.S3;
            c.LO = (uint)product20;
            c.HI = (uint)(product20 >> 32);
            c.V0 = c.V0 >> 8;
            mm.WriteU8(c.S0 + 41, (byte)c.V0);
            mm.WriteU8(c.S0 + 29, (byte)c.V0);
            c.V0 = (uint)((int)c.A0 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.S5;
            c.A0 = (uint)(short)mm.ReadU16(c.A0);
            c.RA = 2149040172;
            SoTN_main.rsin(c, mm);
            c.V0 = c.V0 + 4096;
            c.V1 = (uint)(short)mm.ReadU16(c.S1 + 144);
            c.V0 = (uint)((int)c.V0 >> 6);
            long product21 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product21;
            c.HI = (uint)(product21 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.S2 = c.S4;
            }
            else
            {
                c.S2 = c.S4;
                c.V0 = c.V0 + 255;
            }
            c.V0 = c.V0 >> 8;
            mm.WriteU8(c.S0 + 42, (byte)c.V0);
            mm.WriteU8(c.S0 + 30, (byte)c.V0);
            // Each table angle advances by the signed halfword at 138 per frame: 64 after step 0,
            // growing by 4 per frame in step 7. S2 then takes S4 and S0 follows the link word to
            // the next strip.
            c.T4 = mm.ReadU32(c.SP + 40);
            c.V0 = (uint)(short)mm.ReadU16(c.S1 + 138);
            c.A0 = c.T4 + c.S5;
            c.V1 = mm.ReadU32(c.A0);
            c.V0 = c.V0 + c.V1;
            mm.WriteU32(c.A0, c.V0);
            c.V0 = c.S2 < 10 ? 1u : 0u;
            c.S0 = mm.ReadU32(c.S0);
            if (c.V0 == 0)
            {
                break;
            }
            c.T4 = c.S2 << 2;
        }
        c.T4 = c.S2 << 2;
        // Restores the ten registers saved by the 96-byte prologue and pops the frame.
        L14:;
        c.RA = mm.ReadU32(c.SP + 92);
        c.FP = mm.ReadU32(c.SP + 88);
        c.S7 = mm.ReadU32(c.SP + 84);
        c.S6 = mm.ReadU32(c.SP + 80);
        c.S5 = mm.ReadU32(c.SP + 76);
        c.S4 = mm.ReadU32(c.SP + 72);
        c.S3 = mm.ReadU32(c.SP + 68);
        c.S2 = mm.ReadU32(c.SP + 64);
        c.S1 = mm.ReadU32(c.SP + 60);
        c.S0 = mm.ReadU32(c.SP + 56);
        c.SP = c.SP + 96;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170024_w0_009(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170028_w0_009(CpuContext c, IMemory m)
    {
    }

    /// <summary>
    /// Empty entry point, like the other empty methods here: it returns at once and leaves c and
    /// memory unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused2C_w0_009(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused30_w0_009(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused34_w0_009(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused38_w0_009(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused3C_w0_009(CpuContext c, IMemory m)
    {
    }
}
