/*
 * Runs the per-frame behaviour of one weapon and its effects as static routines that share one CPU
 * register context and one memory image. Arguments arrive in A0–A2 and results leave in V0.
 * Routines that call others, such as DestroyEntity, save RA and the S registers they use in a
 * frame carved from SP and reload them before leaving. Each entity is a memory record with a state
 * halfword at +44. The handlers (EntityWeaponAttack, EntityWeaponShieldSpell and the func_ptr
 * routines) step that state, move the entity and finally pass it to the routine at 2149035392.
 * Graphics go into chains of 52-byte records found from an index kept at +100, and the word read
 * at 2149056512 − 21264 is a zero/nonzero selector that picks palette slots, bank offsets and
 * constant sets throughout.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static class SoTN_w0_023
{
    /// <summary>
    /// Wipes the entity record in A0: 47 words (188 bytes) from its start are set to zero. Before
    /// that, when bit 23 (8388608) of the word at +52 is set, it calls a hook whose address is read
    /// from 2147745792 − 14412, passing the word at +100. The hook must run before the wipe,
    /// because the wipe destroys the +100 argument it reads.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_w0_023(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Opens a 24-byte frame that holds the caller's S0 at +16 and RA at +20. Both are restored
        // at the end, so callers keep their S0.
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, c.S0);
        // S0 holds the entity across the hook call, because A0 is reused first as the hook
        // argument and then as the wipe cursor.
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        c.V0 = mem.ReadU32(c.S0 + 52);
        c.V1 = 8388608;
        c.V0 &= c.V1;
        if (c.V0 != 0)
        {
            // The hook address comes from memory, not from a constant, so the call goes through
            // Dispatcher.Call. As at every call site in this file, RA is loaded with the return
            // address just before the call.
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14412);
            c.A0 = mem.ReadU32(c.S0 + 100);
            c.RA = 2149035448;
            Dispatcher.Call(c, m, c.V0);
            goto L_801700B8;
        }
        L_801700B8:
        c.A0 = c.S0;
        // A1 = 47 is the word count and V1 counts finished stores. The test runs after each store,
        // so indexes 0 through 46 are written and the loop exits with V1 = 47.
        c.A1 = 47;
        c.V1 = 0;
        do
        {
            Interrupts.Poll(c, m);
            // Each pass stores one zero word. A0 moves on by 4 bytes only when another pass
            // follows.
            mem.WriteU32(c.A0, 0);
            c.V1++;
            c.V0 = (int)c.V1 < (int)c.A1 ? 1U : 0U;
            if (c.V0 == 0)
            {
                goto L_801700DC;
            }
            c.A0 += 4;
        } while (true);
        L_801700DC:
        c.A0 += 4;
        // Restores RA and S0 from the frame and pops its 24 bytes.
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Copies 384 halfwords (768 bytes) from a source chosen by A0 into one of two slots of a
    /// buffer, then uploads the buffer through LoadImage. A zero source pointer skips both the copy
    /// and the upload.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadWeaponPalette_w0_023(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 32;
        c.V1 = 2149056512;
        // V1 takes the global selector, which picks the destination slot.
        c.V1 = mem.ReadU32(c.V1 - 21264);
        // A0 × 4 indexes a table of 32-bit source pointers. For example, A0 = 3 reads the word 12
        // bytes past the start of the table.
        c.A0 <<= 2;
        mem.WriteU32(c.SP + 24, c.RA);
        c.At = 2149056512;
        c.At += c.A0;
        c.A1 = mem.ReadU32(c.At - 21272);
        // The slot offset is selector × 768, computed as ((v × 2) + v) << 8. Selector 0 writes at
        // the start of the buffer and selector 1 writes 768 bytes in, which is exactly the length
        // of one copy, so the two slots never overlap.
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 8;
        c.V1 = 2147942400;
        c.V1 -= 4660;
        // A null source pointer jumps straight to the epilogue, so nothing is copied or uploaded.
        if (c.A1 == 0)
        {
            c.V1 = c.V0 + c.V1;
            goto L_80170108;
        }
        c.V1 = c.V0 + c.V1;
        c.A0 = 0;
        do
        {
            // A0 counts copied entries from 0 to 383. A1 and V1 step 2 bytes per entry, and V1
            // advances only when another pass follows.
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.A1);
            c.A1 += 2;
            c.A0++;
            mem.WriteU16(c.V1, (ushort)c.V0);
            c.V0 = (int)c.A0 < 384 ? 1U : 0U;
            if (c.V0 == 0)
            {
                goto L_80170118;
            }
            c.V1 += 2;
        } while (true);
        L_80170118:
        c.V1 += 2;
        // Builds the upload rectangle at SP+16 as the halfwords 0, 241, 256, 3. With LoadImage's
        // rectangle layout this is 256 × 3 = 768 halfwords, which covers both 384-entry slots. The
        // whole buffer is therefore sent whichever slot was just filled.
        c.V0 = 256;
        mem.WriteU16(c.SP + 20, (ushort)c.V0);
        c.V0 = 3;
        mem.WriteU16(c.SP + 22, (ushort)c.V0);
        c.V0 = 241;
        c.A0 = c.SP + 16;
        // A1 points at the start of the buffer, not at the slot just written, to match the
        // two-slot rectangle.
        c.A1 = 2147942400;
        c.A1 -= 4660;
        mem.WriteU16(c.SP + 16, (ushort)0);
        mem.WriteU16(c.SP + 18, (ushort)c.V0);
        c.RA = 2149035636;
        SoTN_main.LoadImage(c, m);
        // Both the null-source path and the upload path end here.
        L_80170108:
        c.RA = mem.ReadU32(c.SP + 24);
        c.SP += 32;
    }

    /// <summary>
    /// Stores A0 into a word of a structure whose address is read from 2147745792 − 14456. The word
    /// is at offset 64 when the global selector is zero and at offset 72 otherwise. The routine
    /// calls nothing, so it needs no stack frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank1_w0_023(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V1 = 2147745792;
        c.V1 = mem.ReadU32(c.V1 - 14456);
        c.V0 = 2149056512;
        c.V0 = mem.ReadU32(c.V0 - 21264);
        // Both branches add 64, and the nonzero branch adds 8 more. Selector 1 therefore writes at
        // +72.
        if (c.V0 == 0)
        {
            c.V1 += 64;
            goto L_80170168;
        }
        c.V1 += 64;
        c.V1 += 8;
        L_80170168:
        mem.WriteU32(c.V1, c.A0);
    }

    /// <summary>
    /// Works like SetSpriteBank1 but uses offsets 68 and 76. The two setters fill neighbouring
    /// words: selector 0 uses 64 and 68, selector 1 uses 72 and 76.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank2_w0_023(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V1 = 2147745792;
        c.V1 = mem.ReadU32(c.V1 - 14456);
        c.V0 = 2149056512;
        c.V0 = mem.ReadU32(c.V0 - 21264);
        if (c.V0 == 0)
        {
            c.V1 += 68;
            goto L_80170418;
        }
        c.V1 += 68;
        c.V1 += 8;
        L_80170418:
        mem.WriteU32(c.V1, c.A0);
    }

    /// <summary>
    /// Works on the entity whose pointer is stored at 2147942400 − 15432. It writes the low byte of
    /// A0 to +172 and clears the halfwords at +80 and +82. EntityWeaponAttack sets these same three
    /// fields on its own entity when it changes animation.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponAnimation_w0_023(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        mem.WriteU8(c.V0 + 172, (byte)c.A0);
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        mem.WriteU16(c.V0 + 82, (ushort)0);
        mem.WriteU16(c.V0 + 80, (ushort)0);
    }

    /// <summary>
    /// Moves the signed 32-bit value at +8 of the entity pointed to by the word at 2147942400 −
    /// 15432 toward zero by A0, without letting it cross zero. For example, −12288 with A0 = 4096
    /// becomes −8192, while −2048 would reach +2048 and is clamped to 0. A nonnegative value has A0
    /// subtracted with the same clamp, so 2048 − 4096 ends at 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateX_w0_023(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V1 = 2147942400;
        c.V1 = mem.ReadU32(c.V1 - 15432);
        c.V0 = mem.ReadU32(c.V1 + 8);
        // The signed cast picks the direction. Zero counts as nonnegative, so zero minus a
        // positive A0 goes negative and is clamped back to 0.
        if ((int)c.V0 < 0)
        {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0)
            {
                mem.WriteU32(c.V1 + 8, c.V0);
            }
            else
            {
                // The sum that crossed zero is stored and then overwritten with 0 in the same
                // branch, so only the clamp is left.
                mem.WriteU32(c.V1 + 8, c.V0);
                mem.WriteU32(c.V1 + 8, 0);
                return;
            }
        }
        else
        {
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0)
            {
                mem.WriteU32(c.V1 + 8, c.V0);
            }
            else
            {
                mem.WriteU32(c.V1 + 8, c.V0);
                mem.WriteU32(c.V1 + 8, 0);
            }
        }
    }

    /// <summary>
    /// Same as DecelerateX, applied to the word at +12 of the same entity. Each clamp again stops
    /// the value at exactly 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateY_w0_023(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V1 = 2147942400;
        c.V1 = mem.ReadU32(c.V1 - 15432);
        c.V0 = mem.ReadU32(c.V1 + 12);
        if ((int)c.V0 < 0)
        {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0)
            {
                mem.WriteU32(c.V1 + 12, c.V0);
            }
            else
            {
                mem.WriteU32(c.V1 + 12, c.V0);
                mem.WriteU32(c.V1 + 12, 0);
                return;
            }
        }
        else
        {
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0)
            {
                mem.WriteU32(c.V1 + 12, c.V0);
            }
            else
            {
                mem.WriteU32(c.V1 + 12, c.V0);
                mem.WriteU32(c.V1 + 12, 0);
            }
        }
    }

    /// <summary>
    /// Writes A0 as the word at +8 of the entity pointed to by the word at 2147942400 − 15432. The
    /// value is negated when the halfword at +20 equals 1, and any other value at +20 keeps the
    /// sign. EntityWeaponShieldSpell passes −131072, which is stored as +131072 when +20 is 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpeedX_w0_023(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.A1 = 2147942400;
        c.A1 = mem.ReadU32(c.A1 - 15432);
        c.V1 = mem.ReadU16(c.A1 + 20);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            // Subtracting from 0 in unsigned arithmetic wraps exactly like signed negation. For
            // example, 131072 becomes 4294836224, the unsigned form of −131072.
            c.A0 = 0u - c.A0;
        }
        mem.WriteU32(c.A1 + 8, c.A0);
    }

    /// <summary>
    /// When A0 = 0, passes the structure at 2147942400 + 16280 to the routine at 2149035392; the
    /// other routines here pass a finished entity to that same routine. When A0 = 1, it does this
    /// only while the halfword at 2147942400 + 12136 is nonzero, and then clears that halfword.
    /// Repeated calls with 1 therefore release it at most once until EntityWeaponAttack's start-up
    /// sets the halfword again. Any other A0 does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntityWeapon_w0_023(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        // S0 keeps the argument because the call overwrites A0.
        if (c.S0 == 0)
        {
            // RA is stored to the frame on both paths. On the zero path the store happens before
            // the call, so the call cannot lose it.
            mem.WriteU32(c.SP + 20, c.RA);
            c.A0 = 2147942400;
            c.A0 += 16280;
            c.RA = 2149035992;
            Dispatcher.Call(c, m, 2149035392);
            goto L_8016E3EC;
        }
        mem.WriteU32(c.SP + 20, c.RA);
        L_8016E3EC:
        c.V0 = 1;
        if (c.S0 == c.V0)
        {
            c.S0 = 2147942400;
            // S0 is reused as the flag's address. The argument is no longer needed at this point.
            c.S0 += 12136;
            c.V0 = mem.ReadU16(c.S0);
            if (c.V0 != 0)
            {
                c.A0 = 2147942400;
                c.A0 += 16280;
                c.RA = 2149036044;
                Dispatcher.Call(c, m, 2149035392);
                // The flag is cleared only after the call returns.
                mem.WriteU16(c.S0, (ushort)0);
            }
        }
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 24;
    }


    /// <summary>
    /// Fills a stack buffer at SP+16 through a hook read from 2147745792 − 14384, called with A0 =
    /// global selector, A1 = buffer and A2 = the sign-extended halfword at +174 of the entity in
    /// A0. It then copies buffer fields into the entity according to the mode in A1. Modes 0 and 1
    /// copy seven fields and run a second hook on the entity. Mode 2 copies one field. Negative
    /// modes and modes above 2 copy nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponProperties_w0_023(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // The 88-byte frame holds the buffer from SP+16 and the saved S0, S1 and RA at +72, +76
        // and +80.
        c.SP -= 88;
        mem.WriteU32(c.SP + 72, c.S0);
        c.S0 = c.A0;
        c.A0 = 2149056512;
        c.A0 = mem.ReadU32(c.A0 - 21264);
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14384);
        mem.WriteU32(c.SP + 76, c.S1);
        // S1 keeps the mode across the hook call.
        c.S1 = c.A1;
        mem.WriteU32(c.SP + 80, c.RA);
        c.A2 = (uint)(short)mem.ReadU16(c.S0 + 174);
        c.A1 = c.SP + 16;
        c.RA = 2149036120;
        Dispatcher.Call(c, m, c.V0);
        // The signed test sends negative modes straight to the final check.
        if ((int)c.S1 < 0)
        {
            goto L_801704CC;
        }
        // Modes 0 and 1 pass this test. Mode 2 branches to the single-field copy, and modes 3 and
        // up skip to the end.
        c.V0 = (int)c.S1 < 2 ? 1U : 0U;
        if (c.V0 != 0)
        {
            c.V0 = 2;
        }
        else
        {
            c.V0 = 2;
            if (c.S1 == c.V0)
            {
                goto L_801704AC;
            }
            goto L_801704CC;
        }
        // Buffer offsets map onto entity fields as follows: +8 → +64, +12 → +66, +40 → +60, byte
        // +26 → byte +73, +38 → +88, +42 → +106, +48 → +50.
        c.V0 = mem.ReadU16(c.SP + 24);
        mem.WriteU16(c.S0 + 64, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.SP + 28);
        mem.WriteU16(c.S0 + 66, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.SP + 56);
        mem.WriteU16(c.S0 + 60, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.SP + 42);
        mem.WriteU8(c.S0 + 73, (byte)c.V0);
        c.V0 = mem.ReadU16(c.SP + 54);
        mem.WriteU16(c.S0 + 88, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.SP + 58);
        mem.WriteU16(c.S0 + 106, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.SP + 64);
        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.V0 = 2147745792;
        // The second hook is read from 2147745792 − 14332 and is called with the entity only after
        // all seven fields are in place.
        c.V0 = mem.ReadU32(c.V0 - 14332);
        c.A0 = c.S0;
        c.RA = 2149036256;
        Dispatcher.Call(c, m, c.V0);
        goto L_801704CC;
        L_801704AC:
        c.V0 = mem.ReadU16(c.SP + 24);
        mem.WriteU16(c.S0 + 64, (ushort)c.V0);
        L_801704CC:
        c.V1 = mem.ReadU16(c.S0 + 60);
        c.V0 = 4;
        if (c.V1 != c.V0)
        {
            c.V0 = 255;
        }
        else
        {
            c.V0 = 255;
            mem.WriteU16(c.S0 + 64, (ushort)c.V0);
        }
        // Restores RA, S1 and S0 and pops the 88-byte frame.
        c.RA = mem.ReadU32(c.SP + 80);
        c.S1 = mem.ReadU32(c.SP + 76);
        c.S0 = mem.ReadU32(c.SP + 72);
        c.SP += 88;
    }

    /// <summary>
    /// Per-frame handler for the weapon entity in A0. It first mirrors fields from a source
    /// structure at 2147942400 + 13272, whose layout matches the entity's: its +0, +4, +20, +25,
    /// +28, +34, +36, +44, +46, +80 and +172 sit at 13272 plus the same offset. It also reacts to
    /// bits in the words at 2147942400 + 12008 and + 12076 and counts down a cooldown at +132. The
    /// state table then runs one of five blocks, and unless the entity is released, a shared tail
    /// finishes the frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponAttack_w0_023(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // The 32-byte frame saves S0 at +16, S1 at +20, S2 at +24 and RA at +28.
        c.SP -= 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.S1);
        // S1 and S2 start at 0. S2 becomes a 0-or-1 offset added to animation numbers, and S1 is
        // built up through the fall-through ladder below.
        c.S1 = 0;
        mem.WriteU32(c.SP + 24, c.S2);
        c.S2 = 0;
        c.V0 = 2149056512;
        c.V0 = mem.ReadU32(c.V0 - 21264);
        // The bit mask depends on the global selector: 128 when it is zero, 32 otherwise.
        c.V1 = 128;
        if (c.V0 == 0)
        {
            mem.WriteU32(c.SP + 28, c.RA);
            goto L_801704FC;
        }
        mem.WriteU32(c.SP + 28, c.RA);
        c.V1 = 32;
        L_801704FC:
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 + 12008);
        c.V0 = c.V1 & c.V0;
        // When that bit is clear and the state is below 3, the state jumps to 3 and +80 and +82
        // are cleared. For example, state 1 with the bit clear becomes state 3 this frame. States
        // 3 and above are left alone.
        if (c.V0 != 0)
        {
            // A0 = 4 is kept as the comparison value for the later "already in state 4" tests.
            c.A0 = 4;
        }
        else
        {
            c.A0 = 4;
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = (uint)(c.V0 < 3 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 3;
            }
            else
            {
                c.V0 = 3;
                mem.WriteU16(c.S0 + 82, (ushort)0);
                mem.WriteU16(c.S0 + 80, (ushort)0);
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
        }
        c.V0 = mem.ReadU16(c.S0 + 44);
        // In every state except 4, the entity's +0 and +4 words and its +20 halfword follow the
        // source's fields at the same offsets each frame.
        if (c.V0 == c.A0)
        {
            c.V1 = 65536;
        }
        else
        {
            c.V1 = 65536;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 + 13272);
            mem.WriteU32(c.S0, c.V0);
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 + 13276);
            mem.WriteU32(c.S0 + 4, c.V0);
            c.V0 = 2147942400;
            c.V0 = mem.ReadU16(c.V0 + 13292);
            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
        }
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 + 12076);
        c.V0 = c.V0 & c.V1;
        // Bit 16 (65536) of the word at 2147942400 + 12076 switches the entity into state 4 unless
        // it is already there. The set-up writes: +36 = source +36 plus 2; +12 = 4294705152 |
        // 32768, which is −229376 as signed; +124 = 128; +52 = 134217728; and +86 = 62.
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(c.S0 + 44);
            if (c.V0 == c.A0)
            {
                c.V1 = 4;
            }
            else
            {
                c.V1 = 4;
                c.V0 = 2147942400;
                c.V0 = mem.ReadU16(c.V0 + 13308);
                mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                c.V0 = c.V0 + 2;
                mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                c.V0 = 2147942400;
                // The word at +8 copies source +8 when bit 0 of the word at 2147942400 + 12064 is
                // set, and twice source +8 otherwise. For example, 65536 becomes 131072.
                c.V0 = mem.ReadU32(c.V0 + 12064);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0)
                {
                    c.V0 = 2147942400;
                    c.V0 = mem.ReadU32(c.V0 + 13280);
                    mem.WriteU32(c.S0 + 8, c.V0);
                }
                else
                {
                    c.V0 = 2147942400;
                    c.V0 = mem.ReadU32(c.V0 + 13280);
                    c.V0 <<= 1;
                    mem.WriteU32(c.S0 + 8, c.V0);
                }
                c.V0 = 4294705152;
                c.V0 = c.V0 | 32768;
                mem.WriteU32(c.S0 + 12, c.V0);
                c.V0 = 128;
                mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                c.V0 = 134217728;
                mem.WriteU32(c.S0 + 52, c.V0);
                c.V0 = 62;
                mem.WriteU16(c.S0 + 86, (ushort)c.V0);
            }
        }
        c.V1 = 2147942400;
        c.V1 = mem.ReadU16(c.V1 + 13316);
        c.V0 = 2;
        // S2 becomes 1 only when source +44 is 2 and source +46 is not 2. In every other case it
        // stays 0.
        if (c.V1 == c.V0)
        {
            c.V0 = 2147942400;
            c.V0 = mem.ReadU16(c.V0 + 13318);
            if (c.V0 != c.V1)
            {
                c.S2++;
            }
        }
        // Subtracting 1 and comparing unsigned below 2 accepts only states 1 and 2. State 0 wraps
        // to the largest unsigned value and fails the test.
        c.V0 = mem.ReadU16(c.S0 + 44);
        c.V0 -= 1;
        c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
        if (c.V0 != 0)
        {
            // A nonzero cooldown at +132 skips the trigger check and goes straight to the
            // decrement.
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 132);
            if (c.V0 != 0)
            {
                c.V0 = 3;
                goto L_801706D0;
            }
            c.V0 = 3;
            c.V1 = mem.ReadU8(c.S0 + 72);
            // With the cooldown at zero and byte +72 equal to 3, the hook read from 2147745792 −
            // 14280 runs with A0 = 1, +72 is cleared and +132 restarts at 32. The same frame
            // decrements it to 31, and it must reach 0 again before the next trigger.
            if (c.V1 == c.V0)
            {
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14280);
                c.A0 = 1;
                c.RA = 2149036768;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 32;
                mem.WriteU8(c.S0 + 72, (byte)0);
                mem.WriteU16(c.S0 + 132, (ushort)c.V0);
            }
        }
        // The cooldown decrement runs in every state whenever +132 is nonzero.
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 132);
        if (c.V0 == 0)
        {
            goto L_801706E8;
        }
        L_801706D0:
        c.V0 = mem.ReadU16(c.S0 + 132);
        c.V0 -= 1;
        mem.WriteU16(c.S0 + 132, (ushort)c.V0);
        L_801706E8:
        c.V1 = mem.ReadU16(c.S0 + 44);
        // States 5 and above skip the table and reach the tail with V1 holding the state.
        c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149056512;
            c.At += c.V0;
            // The table entry is the word at 2149056512 − 21260 + state × 4, and the if-chain
            // turns that address into a local jump. An address that matches none of the listed
            // blocks is passed to Dispatcher.Call, and the method returns right after that call.
            c.V0 = mem.ReadU32(c.At - 21260);
            uint addr = c.V0;
            if (addr <= 0x8017B3CC)
            {
                if (addr == 0x8017B338)
                    goto L_8017B338;
                if (addr == 0x8017B3CC)
                    goto L_8017B3CC;
            }
            else
            {
                if (addr == 0x8017B3F0)
                    goto L_8017B3F0;
                if (addr == 0x8017B46C)
                    goto L_8017B46C;
                if (addr == 0x8017B48C)
                    goto L_8017B48C;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            // Start-up block. It first calls the routine at 2149035652 with A0 = 2149056512 −
            // 24512. It then sets the +84, +22 and +90 group by the global selector: low halfwords
            // 32784, 272 and 100 when it is zero, 32786, 296 and 102 otherwise.
            L_8017B338:
            c.A0 = 2149056512;
            c.A0 -= 24512;
            c.RA = 2149036872;
            Dispatcher.Call(c, m, 2149035652);
            c.V0 = 2149056512;
            c.V0 = mem.ReadU32(c.V0 - 21264);
            if (c.V0 == 0)
            {
                c.V0 = 4294934546;
            }
            else
            {
                c.V0 = 4294934546;
                mem.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = 296;
                mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 102;
                goto L_801709E0;
            }
            // Only the zero-selector path reaches here. It overwrites the earlier constant with
            // 4294934544, whose low 16 bits (32784) are what gets stored.
            c.V0 = 4294934544;
            mem.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 272;
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 100;
            L_801709E0:
            mem.WriteU16(c.S0 + 90, (ushort)c.V0);
            c.A0 = c.S0;
            // +52 becomes 393216, and +36 follows source +36 minus 2. That is 4 below the value
            // the state-4 set-up gives.
            c.V0 = 393216;
            mem.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 2147942400;
            c.V0 = mem.ReadU16(c.V0 + 13308);
            c.V0 -= 2;
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = 1;
            c.At = 2147942400;
            // Sets the flag at 2147942400 + 12136. DestroyEntityWeapon(1) checks this flag, and
            // the blocks at L_8017B46C and L_8017B48C clear it.
            mem.WriteU16(c.At + 12136, (ushort)c.V0);
            c.A1 = 0;
            c.RA = 2149036988;
            // Calls SetWeaponProperties in mode 0, so the full field copy and the second hook both
            // run. S0 still points at the entity afterwards because that routine restores S0.
            SetWeaponProperties_w0_023(c, m);
            c.V0 = mem.ReadU16(c.S0 + 44);
            // Advances the state and falls into the next block in the same frame.
            c.V0 += 1;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            // Sets the animation byte +172 to 10 + S2, that is 10 or 11. Once +82, read as a
            // signed halfword, turns negative, the state advances.
            L_8017B3CC:
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 82);
            c.V0 = c.S2 + 10;
            if ((int)c.V1 >= 0)
            {
                mem.WriteU8(c.S0 + 172, (byte)c.V0);
                goto L_80170BB4;
            }
            mem.WriteU8(c.S0 + 172, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 += 1;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L_80170BB4;
            // Picks the animation from the source's animation byte at 13444 (source +172) using
            // index = byte − 7. Bytes 7 to 26 use the second table at 2149056512 − 21236. Any
            // other byte gives an unsigned index of 20 or more (bytes below 7 wrap) and falls
            // through to L_8017B454.
            L_8017B3F0:
            c.V0 = 2147942400;
            c.V0 = mem.ReadU8(c.V0 + 13444);
            c.V1 = c.V0 - 7;
            c.V0 = (uint)(c.V1 < 20 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 2149056512;
                c.At += c.V0;
                c.V0 = mem.ReadU32(c.At - 21236);
                addr = c.V0;
                if (addr <= 0x8017B454)
                {
                    if (addr <= 0x8017B430)
                    {
                        if (addr <= 0x8017B428)
                        {
                            if (addr == 0x8017B424)
                                goto L_8017B424;
                            if (addr == 0x8017B428)
                                goto L_8017B428;
                        }
                        else
                        {
                            if (addr == 0x8017B42C)
                                goto L_8017B42C;
                            if (addr == 0x8017B430)
                                goto L_8017B430;
                        }
                    }
                    else if (addr <= 0x8017B438)
                    {
                        if (addr == 0x8017B434)
                            goto L_8017B434;
                        if (addr == 0x8017B438)
                            goto L_8017B438;
                    }
                    else
                    {
                        if (addr == 0x8017B43C)
                            goto L_8017B43C;
                        if (addr == 0x8017B440)
                            goto L_8017B440;
                        if (addr == 0x8017B454)
                            goto L_8017B454;
                    }
                }
                else if (addr <= 0x8017BA1C)
                {
                    if (addr <= 0x8017B960)
                    {
                        if (addr == 0x8017B63C)
                            goto L_8017B63C;
                        if (addr == 0x8017B960)
                            goto L_8017B960;
                    }
                    else
                    {
                        if (addr == 0x8017B9F4)
                            goto L_8017B9F4;
                        if (addr == 0x8017BA1C)
                            goto L_8017BA1C;
                    }
                }
                else if (addr <= 0x8017BC94)
                {
                    if (addr == 0x8017BB08)
                        goto L_8017BB08;
                    if (addr == 0x8017BC94)
                        goto L_8017BC94;
                }
                else
                {
                    if (addr == 0x8017BCC0)
                        goto L_8017BCC0;
                    if (addr == 0x8017BD58)
                        goto L_8017BD58;
                    if (addr == 0x8017BDCC)
                        goto L_8017BDCC;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
                // Fall-through ladder: each label adds the S1++ steps below it, then 2 more at
                // L_8017B440. Entering at L_8017B440 gives 2, at L_8017B43C gives 3, and at
                // L_8017B424 gives 9. All ladder entries also copy source +80 into +80.
                L_8017B424:
                c.S1++;
                L_8017B428:
                c.S1++;
                L_8017B42C:
                c.S1++;
                L_8017B430:
                c.S1++;
                L_8017B434:
                c.S1++;
                L_8017B438:
                c.S1++;
                L_8017B43C:
                c.S1++;
                L_8017B440:
                c.V0 = 2147942400;
                c.V0 = mem.ReadU16(c.V0 + 13352);
                c.S1 += 2;
                mem.WriteU16(c.S0 + 80, (ushort)c.V0);
                goto L_80170AB8;
            }
            // Reached when no ladder label matched. +80 is cleared and the animation number is
            // just S2, 0 or 1.
            L_8017B454:
            mem.WriteU16(c.S0 + 80, (ushort)0);
            c.S1 += c.S2;
            // Stores the chosen animation number in +172 and sets +82 = 2.
            L_80170AB8:
            c.V0 = 2;
            mem.WriteU8(c.S0 + 172, (byte)c.S1);
            mem.WriteU16(c.S0 + 82, (ushort)c.V0);
            goto L_80170BB4;
            // Clears the release flag and sets animation 12 + S2. When +82 is negative the entity
            // is released at once through L_80170BCC, which skips the shared tail.
            L_8017B46C:
            c.At = 2147942400;
            mem.WriteU16(c.At + 12136, (ushort)0);
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 82);
            c.V0 = c.S2 + 12;
            if ((int)c.V1 >= 0)
            {
                mem.WriteU8(c.S0 + 172, (byte)c.V0);
                goto L_80170BB4;
            }
            mem.WriteU8(c.S0 + 172, (byte)c.V0);
            goto L_80170BCC;
            // Falling block. It clears +60 and the release flag, sets bit 2 of byte +25, adds the
            // speeds to the position words (+4 += +12, +0 += +8), adds 10240 to +12 each frame and
            // adds 128 to +30.
            L_8017B48C:
            mem.WriteU16(c.S0 + 60, (ushort)0);
            c.At = 2147942400;
            mem.WriteU16(c.At + 12136, (ushort)0);
            c.V0 = mem.ReadU8(c.S0 + 25);
            c.V1 = mem.ReadU32(c.S0 + 4);
            c.A0 = mem.ReadU32(c.S0 + 12);
            c.V0 = c.V0 | 4;
            mem.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V1 = c.V1 + c.A0;
            mem.WriteU32(c.S0 + 4, c.V1);
            c.V1 = mem.ReadU32(c.S0 + 12);
            c.A0 = mem.ReadU32(c.S0 + 8);
            c.V1 = c.V1 + 10240;
            mem.WriteU32(c.S0 + 12, c.V1);
            c.V1 = mem.ReadU16(c.S0 + 30);
            c.V0 = c.V0 + c.A0;
            mem.WriteU32(c.S0, c.V0);
            // +124 is decremented twice per frame. The first result, tested as signed below 16,
            // sets bit 7 (128) of +25; the second result ends the entity when it reaches 0. From
            // the 128 loaded by the state-4 set-up, the bit is first set on frame 57 (value 15),
            // and the entity is released on frame 64.
            c.V0 = mem.ReadU16(c.S0 + 124);
            c.V1 = c.V1 + 128;
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S0 + 124, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
            if (c.V0 == 0)
            {
                mem.WriteU16(c.S0 + 30, (ushort)c.V1);
            }
            else
            {
                mem.WriteU16(c.S0 + 30, (ushort)c.V1);
                c.V0 = mem.ReadU8(c.S0 + 25);
                c.V0 = c.V0 | 128;
                mem.WriteU8(c.S0 + 25, (byte)c.V0);
            }
            c.V0 = mem.ReadU16(c.S0 + 124);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S0 + 124, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                goto L_80170BB4;
            }
            // Release path: the entity goes to the routine at 2149035392, and the shared tail is
            // skipped.
            L_80170BCC:
            c.A0 = c.S0;
            c.RA = 2149037356;
            Dispatcher.Call(c, m, 2149035392);
            goto L_Epilogue;
            // Reloads the state into V1 for the shared tail.
            L_80170BB4:
            c.V1 = mem.ReadU16(c.S0 + 44);
        }
        // For every state except 4, the hook read from 2147745792 − 14312 runs with A0 =
        // 2149056512 − 21800 and A1 = 2149056512 − 21728. The entity pointer itself is not passed.
        c.V0 = 4;
        if (c.V1 != c.V0)
        {
            c.A0 = 2149056512;
            c.A0 -= 21800;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14312);
            c.A1 = 2149056512;
            c.A1 -= 21728;
            c.RA = 2149037412;
            Dispatcher.Call(c, m, c.V0);
        }
        // Each frame that is not released ends by copying source +25 (byte), +28 and +34
        // (halfwords) onto the entity.
        c.V0 = 2147942400;
        c.V0 = mem.ReadU8(c.V0 + 13297);
        mem.WriteU8(c.S0 + 25, (byte)c.V0);
        c.V0 = 2147942400;
        c.V0 = mem.ReadU16(c.V0 + 13300);
        mem.WriteU16(c.S0 + 28, (ushort)c.V0);
        c.V0 = 2147942400;
        c.V0 = mem.ReadU16(c.V0 + 13306);
        mem.WriteU16(c.S0 + 34, (ushort)c.V0);
        // Restores RA and S2–S0 and pops the 32-byte frame.
        L_Epilogue:
        c.RA = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
        return;
        // The blocks from here to the end of the method repeat EntityWeaponShieldSpell's state
        // blocks and drawing code line for line. They are entered only through the second table in
        // L_8017B3F0.
        L_8017B63C:
        c.A0 = 4;
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A1 = 18;
        c.RA = 2149037652;
        Dispatcher.Call(c, m, c.V0);
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 4294967295;
        if (c.V0 == c.V1)
        {
            mem.WriteU32(c.S1 + 100, c.V0);
            goto L_80171450;
        }
        mem.WriteU32(c.S1 + 100, c.V0);
        c.A0 = 2149056512;
        c.A0 -= 24512;
        c.RA = 2149037688;
        Dispatcher.Call(c, m, 2149035652);
        c.V0 = 2149056512;
        c.V0 = mem.ReadU32(c.V0 - 21264);
        if (c.V0 == 0)
        {
            c.V0 = 4294934546;
        }
        else
        {
            c.V0 = 4294934546;
            mem.WriteU16(c.S1 + 84, (ushort)c.V0);
            c.V0 = 296;
            mem.WriteU16(c.S1 + 22, (ushort)c.V0);
            c.V0 = 297;
            mem.WriteU16(c.S1 + 136, (ushort)c.V0);
            c.V0 = 102;
            mem.WriteU16(c.S1 + 90, (ushort)c.V0);
            c.V0 = 128;
            mem.WriteU8(c.S1 + 124, (byte)0);
            mem.WriteU8(c.S1 + 125, (byte)c.V0);
            goto L_80171124;
        }
        c.V0 = 4294934544;
        mem.WriteU16(c.S1 + 84, (ushort)c.V0);
        c.V0 = 272;
        mem.WriteU16(c.S1 + 22, (ushort)c.V0);
        c.V0 = 273;
        mem.WriteU16(c.S1 + 136, (ushort)c.V0);
        c.V0 = 100;
        mem.WriteU16(c.S1 + 90, (ushort)c.V0);
        c.V0 = 128;
        mem.WriteU8(c.S1 + 124, (byte)c.V0);
        mem.WriteU8(c.S1 + 125, (byte)0);
        L_80171124:
        c.V0 = 75563008;
        c.A0 = 2148007936;
        c.A0 += 28652;
        c.A1 = 25;
        mem.WriteU32(c.S1 + 52, c.V0);
        c.V0 = mem.ReadU16(c.S1 + 6);
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.V0 = c.V0 - 8;
        mem.WriteU16(c.S1 + 6, (ushort)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.S0 = c.V0 + c.A0;
        c.V1 = 2147942400;
        c.V1 = mem.ReadU16(c.V1 + 13308);
        c.V0 = 62;
        c.V1 = c.V1 - 2;
        mem.WriteU16(c.S1 + 36, (ushort)c.V1);
        c.V1 = 2147942400;
        c.V1 = mem.ReadU16(c.V1 + 13292);
        c.A0 = 128;
        mem.WriteU16(c.S1 + 86, (ushort)c.V0);
        c.V0 = 3;
        mem.WriteU8(c.S1 + 25, (byte)c.V0);
        c.V0 = 415;
        mem.WriteU16(c.S1 + 28, (ushort)0);
        mem.WriteU16(c.S1 + 26, (ushort)0);
        mem.WriteU16(c.S1 + 20, (ushort)c.V1);
        mem.WriteU16(c.S0 + 14, (ushort)c.V0);
        c.V0 = 207;
        mem.WriteU16(c.S0 + 26, (ushort)c.A1);
        mem.WriteU8(c.S0 + 36, (byte)c.A0);
        mem.WriteU8(c.S0 + 12, (byte)c.A0);
        mem.WriteU8(c.S0 + 48, (byte)c.V0);
        mem.WriteU8(c.S0 + 24, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1 + 124);
        mem.WriteU8(c.S0 + 25, (byte)c.V0);
        mem.WriteU8(c.S0 + 13, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1 + 124);
        c.S4 = 0;
        c.V0 = c.V0 + 79;
        mem.WriteU8(c.S0 + 49, (byte)c.V0);
        mem.WriteU8(c.S0 + 37, (byte)c.V0);
        mem.WriteU16(c.S1 + 130, (ushort)0);
        mem.WriteU8(c.S0 + 42, (byte)c.A0);
        mem.WriteU8(c.S0 + 41, (byte)c.A0);
        mem.WriteU8(c.S0 + 40, (byte)c.A0);
        mem.WriteU8(c.S0 + 30, (byte)c.A0);
        mem.WriteU8(c.S0 + 29, (byte)c.A0);
        mem.WriteU8(c.S0 + 28, (byte)c.A0);
        mem.WriteU8(c.S0 + 18, (byte)c.A0);
        mem.WriteU8(c.S0 + 17, (byte)c.A0);
        mem.WriteU8(c.S0 + 16, (byte)c.A0);
        mem.WriteU8(c.S0 + 6, (byte)c.A0);
        mem.WriteU8(c.S0 + 5, (byte)c.A0);
        mem.WriteU8(c.S0 + 4, (byte)c.A0);
        c.V0 = mem.ReadU16(c.S1 + 36);
        c.V1 = 117;
        mem.WriteU16(c.S0 + 50, (ushort)c.V1);
        c.V0 = c.V0 - 10;
        mem.WriteU16(c.S0 + 38, (ushort)c.V0);
        c.S0 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.S1 + 136);
        c.T3 = 351;
        mem.WriteU16(c.S0 + 14, (ushort)c.V0);
        c.V0 = 127;
        mem.WriteU16(c.S0 + 26, (ushort)c.A1);
        mem.WriteU8(c.S0 + 24, (byte)0);
        mem.WriteU8(c.S0 + 12, (byte)0);
        mem.WriteU8(c.S0 + 48, (byte)c.V0);
        mem.WriteU8(c.S0 + 36, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1 + 125);
        c.T2 = 442;
        c.V0 = c.V0 + 56;
        mem.WriteU8(c.S0 + 25, (byte)c.V0);
        mem.WriteU8(c.S0 + 49, (byte)c.V0);
        c.V1 = mem.ReadU8(c.S1 + 125);
        c.V0 = 440;
        mem.WriteU16(c.S0 + 38, (ushort)c.V0);
        c.V0 = 8;
        mem.WriteU8(c.S0 + 42, (byte)c.A0);
        mem.WriteU8(c.S0 + 41, (byte)c.A0);
        mem.WriteU8(c.S0 + 40, (byte)c.A0);
        mem.WriteU8(c.S0 + 30, (byte)c.A0);
        mem.WriteU8(c.S0 + 29, (byte)c.A0);
        mem.WriteU8(c.S0 + 28, (byte)c.A0);
        mem.WriteU8(c.S0 + 18, (byte)c.A0);
        mem.WriteU8(c.S0 + 17, (byte)c.A0);
        mem.WriteU8(c.S0 + 16, (byte)c.A0);
        mem.WriteU8(c.S0 + 6, (byte)c.A0);
        mem.WriteU8(c.S0 + 5, (byte)c.A0);
        mem.WriteU8(c.S0 + 4, (byte)c.A0);
        c.V1 = c.V1 + 127;
        mem.WriteU8(c.S0 + 13, (byte)c.V1);
        mem.WriteU8(c.S0 + 37, (byte)c.V1);
        mem.WriteU16(c.S0 + 50, (ushort)c.V0);

        do
        {
            Interrupts.Poll(c, m);
            c.V0 = c.S0;
            c.A3 = c.V0;
            c.S0 = mem.ReadU32(c.S0);
            c.T0 = c.A3 + 48;
            c.A2 = c.S0;
            c.T1 = mem.ReadU32(c.S0);
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.A3);
                c.V1 = mem.ReadU32(c.A3 + 4);
                c.A0 = mem.ReadU32(c.A3 + 8);
                c.A1 = mem.ReadU32(c.A3 + 12);
                mem.WriteU32(c.A2, c.V0);
                mem.WriteU32(c.A2 + 4, c.V1);
                mem.WriteU32(c.A2 + 8, c.A0);
                mem.WriteU32(c.A2 + 12, c.A1);
                c.A3 += 16;
                if (c.A3 == c.T0)
                {
                    goto L_80170FC8;
                }
                c.A2 += 16;
            } while (true);
            L_80170FC8:
            c.A2 += 16;
            c.V0 = mem.ReadU32(c.A3);
            mem.WriteU32(c.A2, c.V0);
            c.A1 = c.S4 << 3;
            c.V1 = c.S4 + 1;
            c.V0 = c.V1 << 3;
            c.V0 -= 1;
            c.A0 = mem.ReadU16(c.S0 + 50);
            c.S4 = c.V1;
            mem.WriteU8(c.S0 + 48, (byte)c.V0);
            mem.WriteU8(c.S0 + 36, (byte)c.V0);
            c.V0 = (int)c.S4 < 16 ? 1U : 0U;
            mem.WriteU32(c.S0, c.T1);
            mem.WriteU8(c.S0 + 12, (byte)c.A1);
            mem.WriteU8(c.S0 + 24, (byte)c.A1);
            mem.WriteU16(c.S0 + 14, (ushort)c.T3);
            mem.WriteU16(c.S0 + 38, (ushort)c.T2);
            c.A0 = c.A0 | 53;
            if (c.V0 == 0)
            {
                goto L_801710B0;
            }
            mem.WriteU16(c.S0 + 50, (ushort)c.A0);
        } while (true);
        L_801710B0:
        mem.WriteU16(c.S0 + 50, (ushort)c.A0);
        c.A0 = 4294836224;
        c.V0 = 128;
        mem.WriteU16(c.S1 + 138, (ushort)c.V0);
        c.V0 = 256;
        mem.WriteU16(c.S1 + 144, (ushort)c.V0);
        mem.WriteU16(c.S1 + 148, (ushort)0);
        mem.WriteU16(c.S1 + 146, (ushort)0);
        mem.WriteU16(c.S1 + 134, (ushort)0);
        mem.WriteU16(c.S1 + 132, (ushort)0);
        c.RA = 2149038380;
        SetSpeedX_w0_023(c, m);
        c.A0 = 1;
        mem.WriteU32(c.S1 + 12, 0);
        c.RA = 2149038392;
        DestroyEntityWeapon_w0_023(c, m);
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14372);
        c.A0 = 1601;
        c.RA = 2149038412;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 1;
        c.At = 2148073472;
        mem.WriteU32(c.At + 29728, c.V0);
        goto L_80171324;
        L_8017B960:
        c.A0 = 4096;
        c.RA = 2149038440;
        Dispatcher.Call(c, m, 2149035772);
        c.V0 = mem.ReadU32(c.S1 + 12);
        c.V1 = mem.ReadU16(c.S1 + 26);
        c.A0 = mem.ReadU32(c.S1 + 8);
        c.V0 = c.V0 - 10240;
        mem.WriteU32(c.S1 + 12, c.V0);
        c.V0 = mem.ReadU32(c.S1);
        c.V1 = c.V1 + 12;
        mem.WriteU16(c.S1 + 26, (ushort)c.V1);
        c.A1 = (uint)(short)mem.ReadU16(c.S1 + 26);
        mem.WriteU16(c.S1 + 28, (ushort)c.V1);
        c.V1 = mem.ReadU32(c.S1 + 4);
        c.V0 = c.V0 + c.A0;
        mem.WriteU32(c.S1, c.V0);
        c.V0 = c.A1 << 2;
        c.V0 = c.V0 + c.A1;
        c.A0 = mem.ReadU32(c.S1 + 12);
        c.A1 = c.V0 << 3;
        c.V1 = c.V1 + c.A0;
        if ((int)c.A1 >= 0)
        {
            mem.WriteU32(c.S1 + 4, c.V1);
        }
        else
        {
            mem.WriteU32(c.S1 + 4, c.V1);
            c.A1 = c.A1 + 255;
        }
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 26);
        c.V1 = (uint)((int)c.A1 >> 8);
        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
        if (c.V0 != 0)
        {
            mem.WriteU16(c.S1 + 130, (ushort)c.V1);
            goto L_801713C0;
        }
        mem.WriteU16(c.S1 + 130, (ushort)c.V1);
        c.V0 = 40;
        mem.WriteU16(c.S1 + 130, (ushort)c.V0);
        c.V0 = 256;
        mem.WriteU16(c.S1 + 26, (ushort)c.V0);
        mem.WriteU16(c.S1 + 28, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 44);
        c.V1 = 8;
        mem.WriteU16(c.S1 + 128, (ushort)c.V1);
        goto L_80171334;
        L_8017B9F4:
        c.V0 = mem.ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
            c.V1 = 16;
            goto L_801713C0;
        }
        c.V1 = 16;
        c.V0 = mem.ReadU16(c.S1 + 44);
        mem.WriteU16(c.S1 + 128, (ushort)c.V1);
        goto L_80171334;
        L_8017BA1C:
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.A0 = 2148007936;
        c.A0 += 28652;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = mem.ReadU16(c.S1 + 128);
        c.V1 = c.V1 & 1;
        if (c.V1 != 0)
        {
            c.S0 = c.V0 + c.A0;
        }
        else
        {
            c.S0 = c.V0 + c.A0;
            c.V0 = 440;
            goto L_80170F64;
        }
        c.V0 = mem.ReadU16(c.S1 + 36);
        c.V0 = c.V0 - 2;
        L_80170F64:
        mem.WriteU16(c.S0 + 38, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 26);
        c.V0 = c.V0 - 16;
        mem.WriteU16(c.S1 + 26, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 <= 0)
        {
            mem.WriteU16(c.S1 + 26, (ushort)0);
        }
        c.V0 = mem.ReadU16(c.S1 + 128);
        c.V1 = mem.ReadU16(c.S1 + 26);
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
            mem.WriteU16(c.S1 + 28, (ushort)c.V1);
            goto L_801713C0;
        }
        mem.WriteU16(c.S1 + 28, (ushort)c.V1);
        mem.WriteU16(c.S1 + 86, (ushort)0);
        c.S0 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.S0 + 50);
        c.S4 = 0;
        c.V0 = c.V0 & 65527;
        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.S0 = mem.ReadU32(c.S0);
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.S0 + 50);
            c.S4 = c.S4 + 1;
            c.V0 = c.V0 & 65527;
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = (int)c.S4 < 16 ? 1U : 0U;
            c.S0 = mem.ReadU32(c.S0);
        } while (c.V0 != 0);
        mem.WriteU16(c.S1 + 128, (ushort)0);
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14372);
        c.A0 = 1713;
        c.RA = 2149038848;
        Dispatcher.Call(c, m, c.V0);
        goto L_80171324;
        L_8017BB08:
        c.V1 = mem.ReadU16(c.S1 + 130);
        c.V0 = mem.ReadU16(c.S1 + 26);
        c.V1 = c.V1 + 8;
        c.V0 = c.V0 + 12;
        mem.WriteU16(c.S1 + 26, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
        if (c.V0 != 0)
        {
            mem.WriteU16(c.S1 + 130, (ushort)c.V1);
        }
        else
        {
            mem.WriteU16(c.S1 + 130, (ushort)c.V1);
            c.V0 = 256;
            mem.WriteU16(c.S1 + 26, (ushort)c.V0);
        }
        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 26);
        c.V0 = c.V1 << 3;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        if ((int)c.V0 < 0)
        {
            c.V0 = c.V0 + 255;
        }
        c.A0 = (uint)(short)mem.ReadU16(c.S1 + 26);
        c.V0 = (uint)((int)c.V0 >> 8);
        if ((int)c.A0 >= 0)
        {
            mem.WriteU16(c.S1 + 132, (ushort)c.V0);
        }
        else
        {
            mem.WriteU16(c.S1 + 132, (ushort)c.V0);
            c.A0 = c.A0 + 3;
        }
        c.V0 = (uint)((int)c.A0 >> 2);
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.A1 = 2148007936;
        c.A1 += 28652;
        mem.WriteU16(c.S1 + 134, (ushort)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.S0 = c.V0 + c.A1;
        c.V0 = mem.ReadU8(c.S0 + 42);
        c.V0 = (uint)(c.V0 < 9 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = mem.ReadU8(c.S0 + 42);
            c.V0 = c.V0 + 252;
            mem.WriteU8(c.S0 + 42, (byte)c.V0);
        }
        c.V0 = mem.ReadU8(c.S0 + 42);
        mem.WriteU8(c.S0 + 41, (byte)c.V0);
        mem.WriteU8(c.S0 + 40, (byte)c.V0);
        mem.WriteU8(c.S0 + 30, (byte)c.V0);
        mem.WriteU8(c.S0 + 29, (byte)c.V0);
        mem.WriteU8(c.S0 + 28, (byte)c.V0);
        mem.WriteU8(c.S0 + 18, (byte)c.V0);
        mem.WriteU8(c.S0 + 17, (byte)c.V0);
        mem.WriteU8(c.S0 + 16, (byte)c.V0);
        mem.WriteU8(c.S0 + 6, (byte)c.V0);
        mem.WriteU8(c.S0 + 5, (byte)c.V0);
        mem.WriteU8(c.S0 + 4, (byte)c.V0);
        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 26);
        c.V0 = 256;
        if (c.V1 != c.V0)
        {
            c.V0 = 6;
            goto L_80171634;
        }
        c.V0 = 6;
        c.A0 = c.S1;
        mem.WriteU8(c.S0 + 42, (byte)c.V0);
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.A2 = 0;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.S0 = c.V0 + c.A1;
        c.V0 = mem.ReadU16(c.S0 + 50);
        c.V1 = 4;
        mem.WriteU8(c.S0 + 42, (byte)c.V1);
        c.A1 = 2149056512;
        c.A1 = mem.ReadU32(c.A1 - 21264);
        c.V0 = c.V0 | 8;
        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.S0 = mem.ReadU32(c.S0);
        c.A1 = c.A1 + 1;
        c.V0 = mem.ReadU16(c.S0 + 50);
        c.A1 = c.A1 << 14;
        c.V0 = c.V0 & 65527;
        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14348);
        c.A1 = c.A1 | 94;
        c.RA = 2149039216;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 44, (ushort)c.V0);
        L_80171634:
        c.V0 = mem.ReadU16(c.S1 + 128);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 128, (ushort)c.V0);
        goto L_801713C0;
        L_8017BC94:
        c.V0 = mem.ReadU16(c.S1 + 144);
        c.V0 = c.V0 - 10;
        mem.WriteU16(c.S1 + 144, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0)
        {
            goto L_801713C0;
        }
        c.V0 = mem.ReadU16(c.S1 + 44);
        mem.WriteU16(c.S1 + 144, (ushort)0);
        mem.WriteU16(c.S1 + 128, (ushort)0);
        goto L_80171334;
        L_8017BCC0:
        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 128);
        c.V0 = 48;
        if (c.V1 != c.V0)
        {
            c.A0 = c.S1;
        }
        else
        {
            c.A0 = c.S1;
            c.A2 = 0;
            c.S0 = 2147745792;
            c.S0 = c.S0 - 14348;
            c.A1 = 2149056512;
            c.A1 = mem.ReadU32(c.A1 - 21264);
            c.V0 = mem.ReadU32(c.S0);
            c.A1 = c.A1 + 1;
            c.A1 = c.A1 << 14;
            c.A1 = c.A1 | 90;
            c.RA = 2149039352;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S1;
            c.A1 = 589824;
            c.A1 = c.A1 | 55;
            c.V0 = mem.ReadU32(c.S0);
            c.A2 = 0;
            c.RA = 2149039380;
            Dispatcher.Call(c, m, c.V0);
        }
        c.V0 = mem.ReadU16(c.S1 + 128);
        c.V1 = 112;
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.V0 != c.V1)
        {
            c.A0 = c.S1;
            goto L_801713C0;
        }
        c.A0 = c.S1;
        c.A1 = 655360;
        c.A1 = c.A1 | 55;
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14348);
        c.A2 = 0;
        c.RA = 2149039440;
        Dispatcher.Call(c, m, c.V0);
        goto L_80171324;
        L_8017BD58:
        c.V0 = mem.ReadU16(c.S1 + 144);
        c.V0 = c.V0 + 6;
        mem.WriteU16(c.S1 + 144, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 305 ? 1 : 0);
        if (c.V0 != 0)
        {
            goto L_801713C0;
        }
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936;
        c.At = c.At + c.V0;
        c.S0 = mem.ReadU32(c.At + 28652);
        c.V0 = mem.ReadU16(c.S0 + 50);
        c.V0 = c.V0 | 8;
        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
        L_80171324:
        c.V0 = mem.ReadU16(c.S1 + 44);
        L_80171334:
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 44, (ushort)c.V0);
        goto L_801713C0;
        L_8017BDCC:
        c.V0 = mem.ReadU16(c.S1 + 144);
        c.V1 = mem.ReadU16(c.S1 + 146);
        c.V0 = c.V0 - 10;
        mem.WriteU16(c.S1 + 144, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 148);
        c.V1 = c.V1 + 3;
        mem.WriteU16(c.S1 + 146, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 144);
        c.V0 = c.V0 + 3;
        if ((int)c.V1 >= 0)
        {
            mem.WriteU16(c.S1 + 148, (ushort)c.V0);
            goto L_801713C0;
        }
        mem.WriteU16(c.S1 + 148, (ushort)c.V0);
        c.At = 2148073472;
        mem.WriteU32(c.At + 29728, 0);
        L_80171450:
        c.A0 = c.S1;
        c.RA = 2149039624;
        Dispatcher.Call(c, m, 2149035392);
        goto L_8017FFF8;
        L_801713C0:
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.A1 = mem.ReadU16(c.S1 + 2);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        c.V0 = mem.ReadU8(c.S0 + 42);
        c.A0 = mem.ReadU16(c.S1 + 6);
        c.V0 = (uint)(c.V0 < 9 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S0 + 50);
                c.V0 = c.V0 | 8;
            }
            else
            {
                c.V0 = mem.ReadU16(c.S0 + 50);
                c.V0 = c.V0 & 65527;
            }
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
        }
        c.V0 = mem.ReadU16(c.S1 + 130);
        c.V0 = c.A1 - c.V0;
        mem.WriteU16(c.S0 + 32, (ushort)c.V0);
        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 130);
        c.V0 = c.A1 + c.V0;
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
        mem.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 130);
        c.V0 = c.A0 - c.V0;
        mem.WriteU16(c.S0 + 22, (ushort)c.V0);
        mem.WriteU16(c.S0 + 10, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 130);
        c.V0 = c.A0 + c.V0;
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S0 + 46, (ushort)c.V0);
        mem.WriteU16(c.S0 + 34, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S1 + 134);
        c.S0 = mem.ReadU32(c.S0);
        c.V1 = c.A0 - c.V1;
        mem.WriteU16(c.S0 + 22, (ushort)c.V1);
        mem.WriteU16(c.S0 + 10, (ushort)c.V1);
        c.V0 = mem.ReadU16(c.S1 + 134);
        c.V0 = c.A0 + c.V0;
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.SP + 32, (ushort)c.V0);
        mem.WriteU16(c.S0 + 46, (ushort)c.V0);
        mem.WriteU16(c.S0 + 34, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 != 0)
        {
            mem.WriteU16(c.SP + 24, (ushort)c.V1);
            goto L_801714C0;
        }
        mem.WriteU16(c.SP + 24, (ushort)c.V1);
        c.V0 = mem.ReadU16(c.S1 + 132);
        c.V0 = c.A1 - c.V0;
        mem.WriteU16(c.S0 + 32, (ushort)c.V0);
        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S1 + 132);
        mem.WriteU16(c.SP + 16, (ushort)c.V0);
        c.V1 = c.A1 + c.V1;
        c.V1 = c.V1 - 1;
        c.FP = c.V1;
        mem.WriteU16(c.S0 + 44, (ushort)c.FP);
        mem.WriteU16(c.S0 + 20, (ushort)c.FP);
        goto L_80171520;
        L_801714C0:
        c.V0 = mem.ReadU16(c.S1 + 132);
        c.V0 = c.A1 - c.V0;
        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
        mem.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S1 + 132);
        c.FP = c.V0;
        c.V1 = c.A1 + c.V1;
        c.V1 = c.V1 - 1;
        mem.WriteU16(c.SP + 16, (ushort)c.V1);
        mem.WriteU16(c.S0 + 32, (ushort)c.V1);
        mem.WriteU16(c.S0 + 8, (ushort)c.V1);
        L_80171520:
        c.FP = c.FP + 1;
        c.T4 = mem.ReadU16(c.SP + 32);
        c.S4 = 0;
        c.T4 = c.T4 + 1;
        mem.WriteU16(c.SP + 32, (ushort)c.T4);
        c.S0 = mem.ReadU32(c.S0);
        c.V0 = c.S4 << 2;

        do
        {
            Interrupts.Poll(c, m);
            c.T4 = 2149056512;
            c.T4 = c.T4 - 21648;
            c.V0 = c.V0 + c.T4;
            c.A0 = (uint)(short)mem.ReadU16(c.V0);
            c.RA = 2149040048;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 146);
            c.V0 = (uint)((int)c.V0 >> 5);
            long mh = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mh;
            c.HI = (uint)(mh >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.S2 = c.S4 + 1;
                goto L_80171584;
            }
            c.S2 = c.S4 + 1;
            c.V0 = c.V0 + 255;
            L_80171584:
            c.A0 = c.S2;
            c.T4 = mem.ReadU16(c.SP + 16);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V1 = c.T4 + c.V0;
            c.V0 = c.FP + c.V0;
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S0 + 8, (ushort)c.V1);
            if ((int)c.S2 >= 0)
            {
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.A0 = c.S4 + 16;
            }
            c.V0 = (uint)((int)c.A0 >> 4);
            c.V0 = c.V0 << 4;
            c.V0 = c.S2 - c.V0;
            c.V0 = c.V0 << 2;
            c.T4 = 2149056512;
            c.T4 = c.T4 - 21648;
            c.S7 = c.V0 + c.T4;
            c.A0 = (uint)(short)mem.ReadU16(c.S7);
            c.RA = 2149040156;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 146);
            c.V0 = (uint)((int)c.V0 >> 5);
            long mf = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mf;
            c.HI = (uint)(mf >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.S4 + 6;
                goto L_80171600;
            }
            c.A0 = c.S4 + 6;
            c.V0 = c.V0 + 255;
            L_80171600:
            c.A1 = c.A0;
            c.T4 = mem.ReadU16(c.SP + 16);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V1 = c.T4 + c.V0;
            c.V0 = c.FP + c.V0;
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S0 + 32, (ushort)c.V1);
            if ((int)c.A0 >= 0)
            {
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                c.A1 = c.S4 + 21;
            }
            c.V0 = (uint)((int)c.A1 >> 4);
            c.V0 = c.V0 << 4;
            c.V0 = c.A0 - c.V0;
            c.V0 = c.V0 << 2;
            c.T4 = 2149056512;
            c.T4 = c.T4 - 21648;
            c.V0 = c.V0 + c.T4;
            c.A0 = (uint)(short)mem.ReadU16(c.V0);
            c.RA = 2149040264;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 148);
            c.V0 = (uint)((int)c.V0 >> 5);
            long mt = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mt;
            c.HI = (uint)(mt >> 32);
            c.A0 = c.LO;
            if ((int)c.A0 < 0)
            {
                c.A0 = c.A0 + 255;
            }
            c.T4 = mem.ReadU16(c.SP + 32);
            c.V1 = c.T4 << 16;
            c.T4 = mem.ReadU16(c.SP + 24);
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.T4 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = c.V1 - c.V0;
            long mm = (long)(int)c.V1 * (long)(int)c.S4;
            c.LO = (uint)mm;
            c.HI = (uint)(mm >> 32);
            c.A0 = (uint)((int)c.A0 >> 8);
            c.S3 = c.LO;
            if ((int)c.S3 >= 0)
            {
                c.V0 = c.S3;
                goto L_80171698;
            }
            c.V0 = c.S3;
            c.V0 = c.S3 + 15;
            L_80171698:
            long ml = (long)(int)c.V1 * (long)(int)c.S2;
            c.LO = (uint)ml;
            c.HI = (uint)(ml >> 32);
            c.T4 = mem.ReadU16(c.SP + 24);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.S6 = c.T4 + c.V0;
            c.V0 = c.S6 - c.A0;
            mem.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.S2 = c.LO;
            if ((int)c.S2 >= 0)
            {
                c.V0 = c.S2;
                goto L_801716F0;
            }
            c.V0 = c.S2;
            c.V0 = c.S2 + 15;
            L_801716F0:
            c.T4 = mem.ReadU16(c.SP + 24);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.S5 = c.T4 + c.V0;
            c.V0 = c.S5 - c.A0;
            mem.WriteU16(c.S0 + 34, (ushort)c.V0);
            c.A0 = (uint)(short)mem.ReadU16(c.S7);
            c.RA = 2149040420;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 148);
            c.V0 = (uint)((int)c.V0 >> 5);
            long mn = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mn;
            c.HI = (uint)(mn >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.V1 = (uint)((int)c.V0 >> 8);
            }
            else
            {
                c.V1 = (uint)((int)c.V0 >> 8);
                c.V0 = c.V0 + 255;
                c.V1 = (uint)((int)c.V0 >> 8);
            }
            c.V0 = c.S6 - c.V1;
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = c.S5 - c.V1;
            mem.WriteU16(c.S0 + 46, (ushort)c.V0);
            c.V0 = c.S4 << 2;
            c.T4 = 2149056512;
            c.T4 = c.T4 - 21648;
            c.S3 = c.V0 + c.T4;
            c.A0 = (uint)(short)mem.ReadU16(c.S3);
            c.RA = 2149040496;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 4096;
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 144);
            c.V0 = (uint)((int)c.V0 >> 6);
            long mo = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mo;
            c.HI = (uint)(mo >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.S2 = c.S4 + 1;
                goto L_80171798;
            }
            c.S2 = c.S4 + 1;
            c.V0 = c.V0 + 255;
            L_80171798:
            c.V0 = c.V0 >> 8;
            c.V1 = c.S2;
            mem.WriteU8(c.S0 + 18, (byte)c.V0);
            if ((int)c.S2 >= 0)
            {
                mem.WriteU8(c.S0 + 6, (byte)c.V0);
            }
            else
            {
                mem.WriteU8(c.S0 + 6, (byte)c.V0);
                c.V1 = c.S4 + 16;
            }
            c.V0 = (uint)((int)c.V1 >> 4);
            c.V0 = c.V0 << 4;
            c.V0 = c.S2 - c.V0;
            c.V0 = c.V0 << 2;
            c.T4 = 2149056512;
            c.T4 = c.T4 - 21648;
            c.V0 = c.V0 + c.T4;
            c.A0 = (uint)(short)mem.ReadU16(c.V0);
            c.RA = 2149040592;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 4096;
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 144);
            c.V0 = (uint)((int)c.V0 >> 6);
            long mp = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mp;
            c.HI = (uint)(mp >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.S4 = c.S2;
                goto L_801717F4;
            }
            c.S4 = c.S2;
            c.V0 = c.V0 + 255;
            L_801717F4:
            c.V0 = c.V0 >> 8;
            mem.WriteU8(c.S0 + 42, (byte)c.V0);
            mem.WriteU8(c.S0 + 30, (byte)c.V0);
            mem.WriteU8(c.S0 + 41, (byte)0);
            mem.WriteU8(c.S0 + 40, (byte)0);
            mem.WriteU8(c.S0 + 29, (byte)0);
            mem.WriteU8(c.S0 + 28, (byte)0);
            mem.WriteU8(c.S0 + 17, (byte)0);
            mem.WriteU8(c.S0 + 16, (byte)0);
            mem.WriteU8(c.S0 + 5, (byte)0);
            mem.WriteU8(c.S0 + 4, (byte)0);
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 138);
            c.V1 = mem.ReadU32(c.S3);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S3, c.V0);
            c.V0 = (uint)((int)c.S4 < 16 ? 1 : 0);
            c.S0 = mem.ReadU32(c.S0);
            if (c.V0 == 0)
            {
                break;
            }
            c.V0 = c.S4 << 2;
        } while (true);
        c.V0 = c.S4 << 2;
        L_8017FFF8:
        c.RA = mem.ReadU32(c.SP + 76);
        c.FP = mem.ReadU32(c.SP + 72);
        c.S7 = mem.ReadU32(c.SP + 68);
        c.S6 = mem.ReadU32(c.SP + 64);
        c.S5 = mem.ReadU32(c.SP + 60);
        c.S4 = mem.ReadU32(c.SP + 56);
        c.S3 = mem.ReadU32(c.SP + 52);
        c.S2 = mem.ReadU32(c.SP + 48);
        c.S1 = mem.ReadU32(c.SP + 44);
        c.S0 = mem.ReadU32(c.SP + 40);
        c.SP += 80;
    }

    /// <summary>
    /// Returns at once and touches neither the context nor memory. The next four func_ptr stubs do
    /// the same.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170004_w0_023(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170008_w0_023(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_8017000C_w0_023(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170010_w0_023(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170014_w0_023(CpuContext c, IMemory m)
    {
    }

    /// <summary>
    /// Returns 23 in V0 and changes nothing else.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetWeaponId_w0_023(CpuContext c, IMemory m)
    {
        c.V0 = 23;
    }

    /// <summary>
    /// Per-frame handler for the entity in A0, held in S1. The state at +44 selects a block through
    /// the table at 2149056512 − 21156. States 9 and above, and every block that does not end the
    /// entity, finish in the shared drawing code at L_801713C0. The entity owns a chain of 52-byte
    /// records found from the index at +100: the first is drawn as a square of half-size +130, the
    /// second as a rectangle of half-width +132 and half-height +134, and the next 16 as sine-bent
    /// horizontal slices.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponShieldSpell_w0_023(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // The 80-byte frame saves S0–S7, FP and RA at SP+40 through +76. SP+16, +24 and +32 are
        // scratch slots for the drawing code.
        c.SP -= 80;
        mem.WriteU32(c.SP + 44, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 76, c.RA);
        mem.WriteU32(c.SP + 72, c.FP);
        mem.WriteU32(c.SP + 68, c.S7);
        mem.WriteU32(c.SP + 64, c.S6);
        mem.WriteU32(c.SP + 60, c.S5);
        mem.WriteU32(c.SP + 56, c.S4);
        mem.WriteU32(c.SP + 52, c.S3);
        mem.WriteU32(c.SP + 48, c.S2);
        mem.WriteU32(c.SP + 40, c.S0);
        c.V1 = mem.ReadU16(c.S1 + 44);
        c.V0 = (uint)(c.V1 < 9 ? 1 : 0);
        // States below 9 go through the jump table; 9 and above go straight to drawing.
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149056512;
            c.At += c.V0;
            // The table entry is at 2149056512 − 21156 + state × 4. An entry matching none of the
            // listed blocks goes to Dispatcher.Call, and the method returns right after.
            c.V0 = mem.ReadU32(c.At - 21156);
            uint addr = c.V0;
            if (addr <= 0x8017BA1C)
            {
                if (addr <= 0x8017B960)
                {
                    if (addr == 0x8017B63C)
                        goto L_8017B63C;
                    if (addr == 0x8017B960)
                        goto L_8017B960;
                }
                else
                {
                    if (addr == 0x8017B9F4)
                        goto L_8017B9F4;
                    if (addr == 0x8017BA1C)
                        goto L_8017BA1C;
                }
            }
            else if (addr <= 0x8017BC94)
            {
                if (addr == 0x8017BB08)
                    goto L_8017BB08;
                if (addr == 0x8017BC94)
                    goto L_8017BC94;
            }
            else
            {
                if (addr == 0x8017BCC0)
                    goto L_8017BCC0;
                if (addr == 0x8017BD58)
                    goto L_8017BD58;
                if (addr == 0x8017BDCC)
                    goto L_8017BDCC;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            // Start-up block. It asks the hook read from 2147745792 − 14408 (A0 = 4, A1 = 18) for
            // a record index and stores the sign-extended low halfword at +100. A result of −1
            // ends the entity at once, before any record is touched.
            L_8017B63C:
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 18;
            c.RA = 2149037652;
            Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 4294967295;
            if (c.V0 == c.V1)
            {
                mem.WriteU32(c.S1 + 100, c.V0);
                goto L_80171450;
            }
            mem.WriteU32(c.S1 + 100, c.V0);
            // Calls the routine at 2149035652 with A0 = 2149056512 − 24512, the same call
            // EntityWeaponAttack makes in its start-up.
            c.A0 = 2149056512;
            c.A0 -= 24512;
            c.RA = 2149037688;
            Dispatcher.Call(c, m, 2149035652);
            c.V0 = 2149056512;
            c.V0 = mem.ReadU32(c.V0 - 21264);
            // Selector zero gives +84 = 32784, +22 = 272, +136 = 273, +90 = 100 and bytes
            // +124/+125 = 128/0. Nonzero gives 32786, 296, 297, 102 and 0/128. The two bytes later
            // offset the second byte of each corner pair in the first and second records.
            if (c.V0 == 0)
            {
                c.V0 = 4294934546;
            }
            else
            {
                c.V0 = 4294934546;
                mem.WriteU16(c.S1 + 84, (ushort)c.V0);
                c.V0 = 296;
                mem.WriteU16(c.S1 + 22, (ushort)c.V0);
                c.V0 = 297;
                mem.WriteU16(c.S1 + 136, (ushort)c.V0);
                c.V0 = 102;
                mem.WriteU16(c.S1 + 90, (ushort)c.V0);
                c.V0 = 128;
                mem.WriteU8(c.S1 + 124, (byte)0);
                mem.WriteU8(c.S1 + 125, (byte)c.V0);
                goto L_80171124;
            }
            c.V0 = 4294934544;
            mem.WriteU16(c.S1 + 84, (ushort)c.V0);
            c.V0 = 272;
            mem.WriteU16(c.S1 + 22, (ushort)c.V0);
            c.V0 = 273;
            mem.WriteU16(c.S1 + 136, (ushort)c.V0);
            c.V0 = 100;
            mem.WriteU16(c.S1 + 90, (ushort)c.V0);
            c.V0 = 128;
            mem.WriteU8(c.S1 + 124, (byte)c.V0);
            mem.WriteU8(c.S1 + 125, (byte)0);
            L_80171124:
            c.V0 = 75563008;
            c.A0 = 2148007936;
            c.A0 += 28652;
            c.A1 = 25;
            // Sets +52 = 75563008 and moves the entity up 8 by subtracting 8 from +6.
            mem.WriteU32(c.S1 + 52, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 6);
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.V0 = c.V0 - 8;
            mem.WriteU16(c.S1 + 6, (ushort)c.V0);
            // The record address is 2148007936 + 28652 + index × 52, where index × 52 is built as
            // ((i × 3) × 4 + i) × 4. Index 2, for example, lands 104 bytes in. The same expression
            // recurs wherever the first record is needed again.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = c.V0 + c.A0;
            c.V1 = 2147942400;
            c.V1 = mem.ReadU16(c.V1 + 13308);
            c.V0 = 62;
            c.V1 = c.V1 - 2;
            // +36 follows source +36 minus 2, and +20 copies source +20, both from the structure
            // at 2147942400 + 13272 that EntityWeaponAttack also reads. +86 = 62, +25 = 3, and
            // +26/+28 start at 0.
            mem.WriteU16(c.S1 + 36, (ushort)c.V1);
            c.V1 = 2147942400;
            c.V1 = mem.ReadU16(c.V1 + 13292);
            c.A0 = 128;
            mem.WriteU16(c.S1 + 86, (ushort)c.V0);
            c.V0 = 3;
            mem.WriteU8(c.S1 + 25, (byte)c.V0);
            c.V0 = 415;
            mem.WriteU16(c.S1 + 28, (ushort)0);
            mem.WriteU16(c.S1 + 26, (ushort)0);
            mem.WriteU16(c.S1 + 20, (ushort)c.V1);
            // Fills the first record. +14 = 415 and +26 = 25. The corner byte pairs (+12,+13),
            // (+24,+25), (+36,+37), (+48,+49) become (128, v), (207, v), (128, v+79), (207, v+79),
            // where v = byte +124. The twelve bytes +4–6, +16–18, +28–30 and +40–42 are set to
            // 128, +50 = 117, and +38 = the entity's +36 minus 10.
            mem.WriteU16(c.S0 + 14, (ushort)c.V0);
            c.V0 = 207;
            mem.WriteU16(c.S0 + 26, (ushort)c.A1);
            mem.WriteU8(c.S0 + 36, (byte)c.A0);
            mem.WriteU8(c.S0 + 12, (byte)c.A0);
            mem.WriteU8(c.S0 + 48, (byte)c.V0);
            mem.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 124);
            mem.WriteU8(c.S0 + 25, (byte)c.V0);
            mem.WriteU8(c.S0 + 13, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 124);
            c.S4 = 0;
            c.V0 = c.V0 + 79;
            mem.WriteU8(c.S0 + 49, (byte)c.V0);
            mem.WriteU8(c.S0 + 37, (byte)c.V0);
            mem.WriteU16(c.S1 + 130, (ushort)0);
            mem.WriteU8(c.S0 + 42, (byte)c.A0);
            mem.WriteU8(c.S0 + 41, (byte)c.A0);
            mem.WriteU8(c.S0 + 40, (byte)c.A0);
            mem.WriteU8(c.S0 + 30, (byte)c.A0);
            mem.WriteU8(c.S0 + 29, (byte)c.A0);
            mem.WriteU8(c.S0 + 28, (byte)c.A0);
            mem.WriteU8(c.S0 + 18, (byte)c.A0);
            mem.WriteU8(c.S0 + 17, (byte)c.A0);
            mem.WriteU8(c.S0 + 16, (byte)c.A0);
            mem.WriteU8(c.S0 + 6, (byte)c.A0);
            mem.WriteU8(c.S0 + 5, (byte)c.A0);
            mem.WriteU8(c.S0 + 4, (byte)c.A0);
            c.V0 = mem.ReadU16(c.S1 + 36);
            c.V1 = 117;
            mem.WriteU16(c.S0 + 50, (ushort)c.V1);
            c.V0 = c.V0 - 10;
            mem.WriteU16(c.S0 + 38, (ushort)c.V0);
            // Moves to the second record through the link word at its head. Its corner pairs get
            // first bytes 0, 0, 127, 127 and second bytes v+127, v+56, v+127, v+56, where v = byte
            // +125. It also gets +14 = +136, +26 = 25, +38 = 440, the same twelve 128 bytes, and
            // +50 = 8.
            c.S0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.S1 + 136);
            c.T3 = 351;
            mem.WriteU16(c.S0 + 14, (ushort)c.V0);
            c.V0 = 127;
            mem.WriteU16(c.S0 + 26, (ushort)c.A1);
            mem.WriteU8(c.S0 + 24, (byte)0);
            mem.WriteU8(c.S0 + 12, (byte)0);
            mem.WriteU8(c.S0 + 48, (byte)c.V0);
            mem.WriteU8(c.S0 + 36, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 125);
            c.T2 = 442;
            c.V0 = c.V0 + 56;
            mem.WriteU8(c.S0 + 25, (byte)c.V0);
            mem.WriteU8(c.S0 + 49, (byte)c.V0);
            c.V1 = mem.ReadU8(c.S1 + 125);
            c.V0 = 440;
            mem.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = 8;
            mem.WriteU8(c.S0 + 42, (byte)c.A0);
            mem.WriteU8(c.S0 + 41, (byte)c.A0);
            mem.WriteU8(c.S0 + 40, (byte)c.A0);
            mem.WriteU8(c.S0 + 30, (byte)c.A0);
            mem.WriteU8(c.S0 + 29, (byte)c.A0);
            mem.WriteU8(c.S0 + 28, (byte)c.A0);
            mem.WriteU8(c.S0 + 18, (byte)c.A0);
            mem.WriteU8(c.S0 + 17, (byte)c.A0);
            mem.WriteU8(c.S0 + 16, (byte)c.A0);
            mem.WriteU8(c.S0 + 6, (byte)c.A0);
            mem.WriteU8(c.S0 + 5, (byte)c.A0);
            mem.WriteU8(c.S0 + 4, (byte)c.A0);
            c.V1 = c.V1 + 127;
            mem.WriteU8(c.S0 + 13, (byte)c.V1);
            mem.WriteU8(c.S0 + 37, (byte)c.V1);
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);

            // Clones each record into the next one, 16 times. The 52-byte copy is three 16-byte
            // blocks plus the word at +48. The destination's link word is read into T1 beforehand
            // and written back afterwards, so the chain survives the copy.
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = c.S0;
                c.A3 = c.V0;
                c.S0 = mem.ReadU32(c.S0);
                c.T0 = c.A3 + 48;
                c.A2 = c.S0;
                c.T1 = mem.ReadU32(c.S0);
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32(c.A3);
                    c.V1 = mem.ReadU32(c.A3 + 4);
                    c.A0 = mem.ReadU32(c.A3 + 8);
                    c.A1 = mem.ReadU32(c.A3 + 12);
                    mem.WriteU32(c.A2, c.V0);
                    mem.WriteU32(c.A2 + 4, c.V1);
                    mem.WriteU32(c.A2 + 8, c.A0);
                    mem.WriteU32(c.A2 + 12, c.A1);
                    c.A3 += 16;
                    if (c.A3 == c.T0)
                    {
                        goto L_80170FC8;
                    }
                    c.A2 += 16;
                } while (true);
                L_80170FC8:
                c.A2 += 16;
                c.V0 = mem.ReadU32(c.A3);
                mem.WriteU32(c.A2, c.V0);
                // Clone k (S4 = 0 to 15) gets first bytes k × 8 at corners 0 and 1 and k × 8 + 7
                // at corners 2 and 3; slice 3, for example, spans 24 to 31. It also gets +14 =
                // 351, +38 = 442, and +50 = its copied +50 OR 53, so the first clone gets 8 | 53 =
                // 61.
                c.A1 = c.S4 << 3;
                c.V1 = c.S4 + 1;
                c.V0 = c.V1 << 3;
                c.V0 -= 1;
                c.A0 = mem.ReadU16(c.S0 + 50);
                c.S4 = c.V1;
                mem.WriteU8(c.S0 + 48, (byte)c.V0);
                mem.WriteU8(c.S0 + 36, (byte)c.V0);
                c.V0 = (int)c.S4 < 16 ? 1U : 0U;
                mem.WriteU32(c.S0, c.T1);
                mem.WriteU8(c.S0 + 12, (byte)c.A1);
                mem.WriteU8(c.S0 + 24, (byte)c.A1);
                mem.WriteU16(c.S0 + 14, (ushort)c.T3);
                mem.WriteU16(c.S0 + 38, (ushort)c.T2);
                c.A0 = c.A0 | 53;
                if (c.V0 == 0)
                {
                    goto L_801710B0;
                }
                mem.WriteU16(c.S0 + 50, (ushort)c.A0);
            } while (true);
            L_801710B0:
            mem.WriteU16(c.S0 + 50, (ushort)c.A0);
            // Motion set-up: +138 = 128 (the per-frame angle step), +144 = 256, and +146, +148,
            // +134 and +132 are cleared. SetSpeedX is then called with −131072, and +12 is cleared
            // after it.
            c.A0 = 4294836224;
            c.V0 = 128;
            mem.WriteU16(c.S1 + 138, (ushort)c.V0);
            c.V0 = 256;
            mem.WriteU16(c.S1 + 144, (ushort)c.V0);
            mem.WriteU16(c.S1 + 148, (ushort)0);
            mem.WriteU16(c.S1 + 146, (ushort)0);
            mem.WriteU16(c.S1 + 134, (ushort)0);
            mem.WriteU16(c.S1 + 132, (ushort)0);
            c.RA = 2149038380;
            SetSpeedX_w0_023(c, m);
            c.A0 = 1;
            mem.WriteU32(c.S1 + 12, 0);
            c.RA = 2149038392;
            // DestroyEntityWeapon(1) releases the structure at 2147942400 + 16280, but only while
            // EntityWeaponAttack's flag is still set.
            DestroyEntityWeapon_w0_023(c, m);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 1601;
            c.RA = 2149038412;
            // Calls the hook read from 2147745792 − 14372 with 1601. It then sets the word at
            // 2148073472 + 29728 to 1, which stays set until L_8017BDCC clears it.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 1;
            c.At = 2148073472;
            mem.WriteU32(c.At + 29728, c.V0);
            goto L_80171324;
            // Grow block. It calls the routine at 2149035772 with 4096, subtracts 10240 from +12,
            // moves the position by the speeds, and adds 12 to +26 (copied into +28). The
            // half-size +130 becomes +26 × 40 / 256; for example, +26 = 120 gives 4800 / 256 = 18.
            L_8017B960:
            c.A0 = 4096;
            c.RA = 2149038440;
            Dispatcher.Call(c, m, 2149035772);
            c.V0 = mem.ReadU32(c.S1 + 12);
            c.V1 = mem.ReadU16(c.S1 + 26);
            c.A0 = mem.ReadU32(c.S1 + 8);
            c.V0 = c.V0 - 10240;
            mem.WriteU32(c.S1 + 12, c.V0);
            c.V0 = mem.ReadU32(c.S1);
            c.V1 = c.V1 + 12;
            mem.WriteU16(c.S1 + 26, (ushort)c.V1);
            c.A1 = (uint)(short)mem.ReadU16(c.S1 + 26);
            mem.WriteU16(c.S1 + 28, (ushort)c.V1);
            c.V1 = mem.ReadU32(c.S1 + 4);
            c.V0 = c.V0 + c.A0;
            mem.WriteU32(c.S1, c.V0);
            // × 40 is built as (a × 4 + a) × 8. Negative products get +255 added before the
            // arithmetic shift so the division rounds toward zero. Every signed /256 and /16 in
            // this file uses the same idiom.
            c.V0 = c.A1 << 2;
            c.V0 = c.V0 + c.A1;
            c.A0 = mem.ReadU32(c.S1 + 12);
            c.A1 = c.V0 << 3;
            c.V1 = c.V1 + c.A0;
            if ((int)c.A1 >= 0)
            {
                mem.WriteU32(c.S1 + 4, c.V1);
            }
            else
            {
                mem.WriteU32(c.S1 + 4, c.V1);
                c.A1 = c.A1 + 255;
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 26);
            c.V1 = (uint)((int)c.A1 >> 8);
            c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
            // Once +26 reaches 256, the block clamps +26 and +28 to 256 and +130 to 40, which is
            // exactly 256 × 40 / 256. It then loads +128 = 8 and advances the state.
            if (c.V0 != 0)
            {
                mem.WriteU16(c.S1 + 130, (ushort)c.V1);
                goto L_801713C0;
            }
            mem.WriteU16(c.S1 + 130, (ushort)c.V1);
            c.V0 = 40;
            mem.WriteU16(c.S1 + 130, (ushort)c.V0);
            c.V0 = 256;
            mem.WriteU16(c.S1 + 26, (ushort)c.V0);
            mem.WriteU16(c.S1 + 28, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V1 = 8;
            mem.WriteU16(c.S1 + 128, (ushort)c.V1);
            goto L_80171334;
            // Counts +128 down for 8 frames, then reloads it with 16 and advances the state.
            L_8017B9F4:
            c.V0 = mem.ReadU16(c.S1 + 128);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                c.V1 = 16;
                goto L_801713C0;
            }
            c.V1 = 16;
            c.V0 = mem.ReadU16(c.S1 + 44);
            mem.WriteU16(c.S1 + 128, (ushort)c.V1);
            goto L_80171334;
            // Runs for 16 frames. The first record's +38 alternates between +36 − 2 (odd counter)
            // and 440 (even counter). +26 shrinks by 16 per frame with a floor of 0, copied into
            // +28, so from 256 it reaches 0 exactly as the counter runs out.
            L_8017BA1C:
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.A0 = 2148007936;
            c.A0 += 28652;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = mem.ReadU16(c.S1 + 128);
            c.V1 = c.V1 & 1;
            if (c.V1 != 0)
            {
                c.S0 = c.V0 + c.A0;
            }
            else
            {
                c.S0 = c.V0 + c.A0;
                c.V0 = 440;
                goto L_80170F64;
            }
            c.V0 = mem.ReadU16(c.S1 + 36);
            c.V0 = c.V0 - 2;
            L_80170F64:
            mem.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 26);
            c.V0 = c.V0 - 16;
            mem.WriteU16(c.S1 + 26, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            // The test uses the value shifted into the high half, so any result at or below 0 as a
            // signed 16-bit number is stored as 0.
            if ((int)c.V0 <= 0)
            {
                mem.WriteU16(c.S1 + 26, (ushort)0);
            }
            c.V0 = mem.ReadU16(c.S1 + 128);
            c.V1 = mem.ReadU16(c.S1 + 26);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                mem.WriteU16(c.S1 + 28, (ushort)c.V1);
                goto L_801713C0;
            }
            // When the counter ends, +86 is cleared and bit 3 (8) of +50 is cleared in the second
            // record and the 16 clones, 17 records in all. +128 is then zeroed, the hook read from
            // 2147745792 − 14372 runs with 1713, and the state advances.
            mem.WriteU16(c.S1 + 28, (ushort)c.V1);
            mem.WriteU16(c.S1 + 86, (ushort)0);
            c.S0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.S0 + 50);
            c.S4 = 0;
            c.V0 = c.V0 & 65527;
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.S0 = mem.ReadU32(c.S0);
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S0 + 50);
                c.S4 = c.S4 + 1;
                c.V0 = c.V0 & 65527;
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = (int)c.S4 < 16 ? 1U : 0U;
                c.S0 = mem.ReadU32(c.S0);
            } while (c.V0 != 0);
            mem.WriteU16(c.S1 + 128, (ushort)0);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 1713;
            c.RA = 2149038848;
            Dispatcher.Call(c, m, c.V0);
            goto L_80171324;
            // Expand block. +130 grows by 8 and +26 by 12, clamped at 256. The half-width +132
            // becomes +26 × 36 / 256 and the half-height +134 becomes +26 / 4; at +26 = 256 these
            // are 36 and 64.
            L_8017BB08:
            c.V1 = mem.ReadU16(c.S1 + 130);
            c.V0 = mem.ReadU16(c.S1 + 26);
            c.V1 = c.V1 + 8;
            c.V0 = c.V0 + 12;
            mem.WriteU16(c.S1 + 26, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
            if (c.V0 != 0)
            {
                mem.WriteU16(c.S1 + 130, (ushort)c.V1);
            }
            else
            {
                mem.WriteU16(c.S1 + 130, (ushort)c.V1);
                c.V0 = 256;
                mem.WriteU16(c.S1 + 26, (ushort)c.V0);
            }
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 26);
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 255;
            }
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 26);
            c.V0 = (uint)((int)c.V0 >> 8);
            if ((int)c.A0 >= 0)
            {
                mem.WriteU16(c.S1 + 132, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S1 + 132, (ushort)c.V0);
                c.A0 = c.A0 + 3;
            }
            c.V0 = (uint)((int)c.A0 >> 2);
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.A1 = 2148007936;
            c.A1 += 28652;
            mem.WriteU16(c.S1 + 134, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = c.V0 + c.A1;
            // While the first record's byte +42 is 9 or more it drops by 4 per frame (adding 252
            // wraps as a byte), and all twelve bytes of the group take its value. From 128 it
            // would reach 8 after 30 frames.
            c.V0 = mem.ReadU8(c.S0 + 42);
            c.V0 = (uint)(c.V0 < 9 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU8(c.S0 + 42);
                c.V0 = c.V0 + 252;
                mem.WriteU8(c.S0 + 42, (byte)c.V0);
            }
            c.V0 = mem.ReadU8(c.S0 + 42);
            mem.WriteU8(c.S0 + 41, (byte)c.V0);
            mem.WriteU8(c.S0 + 40, (byte)c.V0);
            mem.WriteU8(c.S0 + 30, (byte)c.V0);
            mem.WriteU8(c.S0 + 29, (byte)c.V0);
            mem.WriteU8(c.S0 + 28, (byte)c.V0);
            mem.WriteU8(c.S0 + 18, (byte)c.V0);
            mem.WriteU8(c.S0 + 17, (byte)c.V0);
            mem.WriteU8(c.S0 + 16, (byte)c.V0);
            mem.WriteU8(c.S0 + 6, (byte)c.V0);
            mem.WriteU8(c.S0 + 5, (byte)c.V0);
            mem.WriteU8(c.S0 + 4, (byte)c.V0);
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 26);
            c.V0 = 256;
            // When +26 reaches exactly 256, byte +42 of the first record ends at 4. The first
            // record's +50 gains bit 3 and the second record's loses it. The hook read from
            // 2147745792 − 14348 then runs with A0 = entity, A1 = ((selector + 1) << 14) | 94
            // (16478 for selector 0, 32862 for 1) and A2 = 0, and the state advances.
            if (c.V1 != c.V0)
            {
                c.V0 = 6;
                goto L_80171634;
            }
            c.V0 = 6;
            c.A0 = c.S1;
            mem.WriteU8(c.S0 + 42, (byte)c.V0);
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.A2 = 0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = c.V0 + c.A1;
            c.V0 = mem.ReadU16(c.S0 + 50);
            c.V1 = 4;
            mem.WriteU8(c.S0 + 42, (byte)c.V1);
            c.A1 = 2149056512;
            c.A1 = mem.ReadU32(c.A1 - 21264);
            c.V0 = c.V0 | 8;
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.S0 = mem.ReadU32(c.S0);
            c.A1 = c.A1 + 1;
            c.V0 = mem.ReadU16(c.S0 + 50);
            c.A1 = c.A1 << 14;
            c.V0 = c.V0 & 65527;
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14348);
            c.A1 = c.A1 | 94;
            c.RA = 2149039216;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            // +128 goes up by one on every frame spent in this block.
            L_80171634:
            c.V0 = mem.ReadU16(c.S1 + 128);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            goto L_801713C0;
            // Subtracts 10 from +144 each frame. When it goes negative, +144 and +128 are zeroed
            // and the state advances; from 256 this takes 26 frames.
            L_8017BC94:
            c.V0 = mem.ReadU16(c.S1 + 144);
            c.V0 = c.V0 - 10;
            mem.WriteU16(c.S1 + 144, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0)
            {
                goto L_801713C0;
            }
            c.V0 = mem.ReadU16(c.S1 + 44);
            mem.WriteU16(c.S1 + 144, (ushort)0);
            mem.WriteU16(c.S1 + 128, (ushort)0);
            goto L_80171334;
            // Counts +128 up from 0. At 48 the hook read from 2147745792 − 14348 runs twice, first
            // with A1 = ((selector + 1) << 14) | 90 and then with 589824 | 55 = 589879. At 112 it
            // runs once more with 655360 | 55 = 655415, and the state advances.
            L_8017BCC0:
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 128);
            c.V0 = 48;
            if (c.V1 != c.V0)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                c.A2 = 0;
                c.S0 = 2147745792;
                c.S0 = c.S0 - 14348;
                c.A1 = 2149056512;
                c.A1 = mem.ReadU32(c.A1 - 21264);
                c.V0 = mem.ReadU32(c.S0);
                c.A1 = c.A1 + 1;
                c.A1 = c.A1 << 14;
                c.A1 = c.A1 | 90;
                c.RA = 2149039352;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S1;
                c.A1 = 589824;
                c.A1 = c.A1 | 55;
                c.V0 = mem.ReadU32(c.S0);
                c.A2 = 0;
                c.RA = 2149039380;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = mem.ReadU16(c.S1 + 128);
            c.V1 = 112;
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != c.V1)
            {
                c.A0 = c.S1;
                goto L_801713C0;
            }
            c.A0 = c.S1;
            c.A1 = 655360;
            c.A1 = c.A1 | 55;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14348);
            c.A2 = 0;
            c.RA = 2149039440;
            Dispatcher.Call(c, m, c.V0);
            goto L_80171324;
            // Adds 6 to +144 each frame. At 305 or more, the record linked from the first one (the
            // second record) gains bit 3 of +50 and the state advances; from 0 this happens on the
            // 51st frame, at 306.
            L_8017BD58:
            c.V0 = mem.ReadU16(c.S1 + 144);
            c.V0 = c.V0 + 6;
            mem.WriteU16(c.S1 + 144, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 305 ? 1 : 0);
            if (c.V0 != 0)
            {
                goto L_801713C0;
            }
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936;
            c.At = c.At + c.V0;
            c.S0 = mem.ReadU32(c.At + 28652);
            c.V0 = mem.ReadU16(c.S0 + 50);
            c.V0 = c.V0 | 8;
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            // Shared state advance: +44 gains 1, then drawing follows.
            L_80171324:
            c.V0 = mem.ReadU16(c.S1 + 44);
            L_80171334:
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L_801713C0;
            // +144 drops by 10 per frame while +146 and +148 each grow by 3. When +144 goes
            // negative, the word at 2148073472 + 29728 is cleared and the entity ends. From 306
            // this takes 31 frames and leaves both amplitudes at 93.
            L_8017BDCC:
            c.V0 = mem.ReadU16(c.S1 + 144);
            c.V1 = mem.ReadU16(c.S1 + 146);
            c.V0 = c.V0 - 10;
            mem.WriteU16(c.S1 + 144, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 148);
            c.V1 = c.V1 + 3;
            mem.WriteU16(c.S1 + 146, (ushort)c.V1);
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 144);
            c.V0 = c.V0 + 3;
            if ((int)c.V1 >= 0)
            {
                mem.WriteU16(c.S1 + 148, (ushort)c.V0);
                goto L_801713C0;
            }
            mem.WriteU16(c.S1 + 148, (ushort)c.V0);
            c.At = 2148073472;
            mem.WriteU32(c.At + 29728, 0);
            // End path: the entity goes to the routine at 2149035392, and drawing is skipped.
            L_80171450:
            c.A0 = c.S1;
            c.RA = 2149039624;
            Dispatcher.Call(c, m, 2149035392);
            goto L_8017FFF8;
        }
        // Shared drawing. It reads the entity's x from +2 and y from +6 and finds the first record
        // from +100 again.
        L_801713C0:
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.A1 = mem.ReadU16(c.S1 + 2);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        c.V0 = mem.ReadU8(c.S0 + 42);
        c.A0 = mem.ReadU16(c.S1 + 6);
        c.V0 = (uint)(c.V0 < 9 ? 1 : 0);
        // Once the first record's byte +42 is 9 or more, bit 3 of its +50 follows bit 0 of the
        // word at 2147745792 − 13928: set when that bit is 1, cleared when it is 0.
        if (c.V0 == 0)
        {
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S0 + 50);
                c.V0 = c.V0 | 8;
            }
            else
            {
                c.V0 = mem.ReadU16(c.S0 + 50);
                c.V0 = c.V0 & 65527;
            }
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
        }
        // Places the first record's corners at x − r to x + r − 1 and y − r to y + r − 1, with r =
        // +130. For example, r = 40 at x = 128 spans 88 to 167.
        c.V0 = mem.ReadU16(c.S1 + 130);
        c.V0 = c.A1 - c.V0;
        mem.WriteU16(c.S0 + 32, (ushort)c.V0);
        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 130);
        c.V0 = c.A1 + c.V0;
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
        mem.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 130);
        c.V0 = c.A0 - c.V0;
        mem.WriteU16(c.S0 + 22, (ushort)c.V0);
        mem.WriteU16(c.S0 + 10, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 130);
        c.V0 = c.A0 + c.V0;
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S0 + 46, (ushort)c.V0);
        mem.WriteU16(c.S0 + 34, (ushort)c.V0);
        // The second record spans y0 = y − +134 (at +10 and +22, kept in SP+24) to y + +134 − 1
        // (at +34 and +46, kept in SP+32).
        c.V1 = mem.ReadU16(c.S1 + 134);
        c.S0 = mem.ReadU32(c.S0);
        c.V1 = c.A0 - c.V1;
        mem.WriteU16(c.S0 + 22, (ushort)c.V1);
        mem.WriteU16(c.S0 + 10, (ushort)c.V1);
        c.V0 = mem.ReadU16(c.S1 + 134);
        c.V0 = c.A0 + c.V0;
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.SP + 32, (ushort)c.V0);
        mem.WriteU16(c.S0 + 46, (ushort)c.V0);
        mem.WriteU16(c.S0 + 34, (ushort)c.V0);
        // When +20 is zero, the left corners get x − +132 (kept in SP+16) and the right corners
        // get x + +132 − 1 (kept in FP). Otherwise the two values swap corner pairs, mirroring the
        // image: SP+16 then holds the right edge and FP the left.
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 != 0)
        {
            mem.WriteU16(c.SP + 24, (ushort)c.V1);
            goto L_801714C0;
        }
        mem.WriteU16(c.SP + 24, (ushort)c.V1);
        c.V0 = mem.ReadU16(c.S1 + 132);
        c.V0 = c.A1 - c.V0;
        mem.WriteU16(c.S0 + 32, (ushort)c.V0);
        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S1 + 132);
        mem.WriteU16(c.SP + 16, (ushort)c.V0);
        c.V1 = c.A1 + c.V1;
        c.V1 = c.V1 - 1;
        c.FP = c.V1;
        mem.WriteU16(c.S0 + 44, (ushort)c.FP);
        mem.WriteU16(c.S0 + 20, (ushort)c.FP);
        goto L_80171520;
        L_801714C0:
        c.V0 = mem.ReadU16(c.S1 + 132);
        c.V0 = c.A1 - c.V0;
        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
        mem.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S1 + 132);
        c.FP = c.V0;
        c.V1 = c.A1 + c.V1;
        c.V1 = c.V1 - 1;
        mem.WriteU16(c.SP + 16, (ushort)c.V1);
        mem.WriteU16(c.S0 + 32, (ushort)c.V1);
        mem.WriteU16(c.S0 + 8, (ushort)c.V1);
        L_80171520:
        c.FP = c.FP + 1;
        c.T4 = mem.ReadU16(c.SP + 32);
        c.S4 = 0;
        c.T4 = c.T4 + 1;
        mem.WriteU16(c.SP + 32, (ushort)c.T4);
        // S0 moves to the first clone, and S4 counts slices 0 to 15.
        c.S0 = mem.ReadU32(c.S0);
        c.V0 = c.S4 << 2;
        do
        {
            Interrupts.Poll(c, m);
            // Slice k reads angles from a 16-entry table of 4-byte entries at 2149056512 − 21648:
            // entry k for corners 0 and 1, and entry (k + 1) mod 16 for corners 2 and 3. Adjacent
            // slices therefore share an edge.
            c.T4 = 2149056512;
            c.T4 = c.T4 - 21648;
            c.V0 = c.V0 + c.T4;
            c.A0 = (uint)(short)mem.ReadU16(c.V0);
            c.RA = 2149040048;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 146);
            // The horizontal shift is ((rsin(angle) >> 5) × +146) / 256, added to both the SP+16
            // edge and the FP − 1 edge. If rsin returns 4096 and +146 is 93, the shift is 128 × 93
            // / 256 = 46.
            c.V0 = (uint)((int)c.V0 >> 5);
            long mg = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mg;
            c.HI = (uint)(mg >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.S2 = c.S4 + 1;
                goto L_80171584;
            }
            c.S2 = c.S4 + 1;
            c.V0 = c.V0 + 255;
            L_80171584:
            c.A0 = c.S2;
            c.T4 = mem.ReadU16(c.SP + 16);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V1 = c.T4 + c.V0;
            c.V0 = c.FP + c.V0;
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S0 + 8, (ushort)c.V1);
            if ((int)c.S2 >= 0)
            {
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.A0 = c.S4 + 16;
            }
            // Wraps k + 1 to (k + 1) mod 16 by subtracting ((n >> 4) << 4), with k + 16 used in
            // place of n when n is negative. For k = 15 this gives entry 0, which closes the ring.
            c.V0 = (uint)((int)c.A0 >> 4);
            c.V0 = c.V0 << 4;
            c.V0 = c.S2 - c.V0;
            c.V0 = c.V0 << 2;
            c.T4 = 2149056512;
            c.T4 = c.T4 - 21648;
            c.S7 = c.V0 + c.T4;
            c.A0 = (uint)(short)mem.ReadU16(c.S7);
            c.RA = 2149040156;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 146);
            c.V0 = (uint)((int)c.V0 >> 5);
            long me = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)me;
            c.HI = (uint)(me >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.S4 + 6;
                goto L_80171600;
            }
            c.A0 = c.S4 + 6;
            c.V0 = c.V0 + 255;
            L_80171600:
            c.A1 = c.A0;
            c.T4 = mem.ReadU16(c.SP + 16);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V1 = c.T4 + c.V0;
            c.V0 = c.FP + c.V0;
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S0 + 32, (ushort)c.V1);
            if ((int)c.A0 >= 0)
            {
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                c.A1 = c.S4 + 21;
            }
            // Index (k + 6) mod 16 (the correction value for negatives is k + 21), scaled by +148,
            // becomes the vertical offset subtracted from corners 0 and 2.
            c.V0 = (uint)((int)c.A1 >> 4);
            c.V0 = c.V0 << 4;
            c.V0 = c.A0 - c.V0;
            c.V0 = c.V0 << 2;
            c.T4 = 2149056512;
            c.T4 = c.T4 - 21648;
            c.V0 = c.V0 + c.T4;
            c.A0 = (uint)(short)mem.ReadU16(c.V0);
            c.RA = 2149040264;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 148);
            c.V0 = (uint)((int)c.V0 >> 5);
            long msq = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)msq;
            c.HI = (uint)(msq >> 32);
            c.A0 = c.LO;
            if ((int)c.A0 < 0)
            {
                c.A0 = c.A0 + 255;
            }
            // Row positions: slice k's corners 0 and 1 sit at y0 + h·k/16 and corners 2 and 3 at
            // y0 + h·(k+1)/16. With h = 128 (+134 = 64), slice 3 covers rows y0 + 24 to y0 + 32
            // before the sine offsets.
            c.T4 = mem.ReadU16(c.SP + 32);
            c.V1 = c.T4 << 16;
            c.T4 = mem.ReadU16(c.SP + 24);
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.T4 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = c.V1 - c.V0;
            long mss = (long)(int)c.V1 * (long)(int)c.S4;
            c.LO = (uint)mss;
            c.HI = (uint)(mss >> 32);
            c.A0 = (uint)((int)c.A0 >> 8);
            c.S3 = c.LO;
            if ((int)c.S3 >= 0)
            {
                c.V0 = c.S3;
                goto L_80171698;
            }
            c.V0 = c.S3;
            c.V0 = c.S3 + 15;
            L_80171698:
            long mst = (long)(int)c.V1 * (long)(int)c.S2;
            c.LO = (uint)mst;
            c.HI = (uint)(mst >> 32);
            c.T4 = mem.ReadU16(c.SP + 24);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.S6 = c.T4 + c.V0;
            c.V0 = c.S6 - c.A0;
            mem.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.S2 = c.LO;
            if ((int)c.S2 >= 0)
            {
                c.V0 = c.S2;
                goto L_801716F0;
            }
            c.V0 = c.S2;
            c.V0 = c.S2 + 15;
            L_801716F0:
            c.T4 = mem.ReadU16(c.SP + 24);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.S5 = c.T4 + c.V0;
            c.V0 = c.S5 - c.A0;
            mem.WriteU16(c.S0 + 34, (ushort)c.V0);
            // Entry (k + 1) mod 16 again (through S7), scaled by +148, gives the offset subtracted
            // from corners 1 and 3 at +22 and +46.
            c.A0 = (uint)(short)mem.ReadU16(c.S7);
            c.RA = 2149040420;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 148);
            c.V0 = (uint)((int)c.V0 >> 5);
            long msu = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)msu;
            c.HI = (uint)(msu >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.V1 = (uint)((int)c.V0 >> 8);
            }
            else
            {
                c.V1 = (uint)((int)c.V0 >> 8);
                c.V0 = c.V0 + 255;
                c.V1 = (uint)((int)c.V0 >> 8);
            }
            c.V0 = c.S6 - c.V1;
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = c.S5 - c.V1;
            mem.WriteU16(c.S0 + 46, (ushort)c.V0);
            // Brightness: ((rsin + 4096) >> 6) spans 0 to 128 for rsin output in −4096 to 4096,
            // and is then multiplied by +144 / 256. A zero sine with +144 = 256 gives 64. Only
            // bytes +6 and +18 (from entry k) and +30 and +42 (from entry k + 1) get values; the
            // other eight bytes are cleared.
            c.V0 = c.S4 << 2;
            c.T4 = 2149056512;
            c.T4 = c.T4 - 21648;
            c.S3 = c.V0 + c.T4;
            c.A0 = (uint)(short)mem.ReadU16(c.S3);
            c.RA = 2149040496;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 4096;
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 144);
            c.V0 = (uint)((int)c.V0 >> 6);
            long msv = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)msv;
            c.HI = (uint)(msv >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.S2 = c.S4 + 1;
                goto L_80171798;
            }
            c.S2 = c.S4 + 1;
            c.V0 = c.V0 + 255;
            L_80171798:
            c.V0 = c.V0 >> 8;
            c.V1 = c.S2;
            mem.WriteU8(c.S0 + 18, (byte)c.V0);
            if ((int)c.S2 >= 0)
            {
                mem.WriteU8(c.S0 + 6, (byte)c.V0);
            }
            else
            {
                mem.WriteU8(c.S0 + 6, (byte)c.V0);
                c.V1 = c.S4 + 16;
            }
            c.V0 = (uint)((int)c.V1 >> 4);
            c.V0 = c.V0 << 4;
            c.V0 = c.S2 - c.V0;
            c.V0 = c.V0 << 2;
            c.T4 = 2149056512;
            c.T4 = c.T4 - 21648;
            c.V0 = c.V0 + c.T4;
            c.A0 = (uint)(short)mem.ReadU16(c.V0);
            c.RA = 2149040592;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 4096;
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 144);
            c.V0 = (uint)((int)c.V0 >> 6);
            long msw = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)msw;
            c.HI = (uint)(msw >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.S4 = c.S2;
                goto L_801717F4;
            }
            c.S4 = c.S2;
            c.V0 = c.V0 + 255;
            L_801717F4:
            c.V0 = c.V0 >> 8;
            mem.WriteU8(c.S0 + 42, (byte)c.V0);
            mem.WriteU8(c.S0 + 30, (byte)c.V0);
            mem.WriteU8(c.S0 + 41, (byte)0);
            mem.WriteU8(c.S0 + 40, (byte)0);
            mem.WriteU8(c.S0 + 29, (byte)0);
            mem.WriteU8(c.S0 + 28, (byte)0);
            mem.WriteU8(c.S0 + 17, (byte)0);
            mem.WriteU8(c.S0 + 16, (byte)0);
            mem.WriteU8(c.S0 + 5, (byte)0);
            mem.WriteU8(c.S0 + 4, (byte)0);
            // Entry k's word gains +138 (128) every frame, so each angle turns by 128 units per
            // frame. The updated angles stay in the table between frames.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 138);
            c.V1 = mem.ReadU32(c.S3);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S3, c.V0);
            c.V0 = (uint)((int)c.S4 < 16 ? 1 : 0);
            // Follows the link to the next clone and stops after slice 15.
            c.S0 = mem.ReadU32(c.S0);
            if (c.V0 == 0)
            {
                break;
            }
            c.V0 = c.S4 << 2;
        } while (true);
        c.V0 = c.S4 << 2;
        // Restores all ten saved registers and pops the 80-byte frame.
        L_8017FFF8:
        c.RA = mem.ReadU32(c.SP + 76);
        c.FP = mem.ReadU32(c.SP + 72);
        c.S7 = mem.ReadU32(c.SP + 68);
        c.S6 = mem.ReadU32(c.SP + 64);
        c.S5 = mem.ReadU32(c.SP + 60);
        c.S4 = mem.ReadU32(c.SP + 56);
        c.S3 = mem.ReadU32(c.SP + 52);
        c.S2 = mem.ReadU32(c.SP + 48);
        c.S1 = mem.ReadU32(c.SP + 44);
        c.S0 = mem.ReadU32(c.SP + 40);
        c.SP += 80;
    }

    /// <summary>
    /// Per-frame handler for a four-quad 3D effect whose entity arrives in A0 and is kept in S1.
    /// State 0 sets up the records and pre-transforms 16 vertices. State 1 raises +156 by 10 per
    /// frame while moving, state 2 moves for 32 frames, and state 3 lowers +156 until the entity
    /// ends. Every frame that does not end the entity rotates it by +126 about the second axis and
    /// projects four quads with RotTransPers4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170024_w0_023(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = 2149056512;
        c.V0 = mem.ReadU32(c.V0 - 21264);
        // The 176-byte frame has scratch space from SP+16 and saves S0–S4 and RA at +152 through
        // +172.
        c.SP -= 176;
        mem.WriteU32(c.SP + 156, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 172, c.RA);
        mem.WriteU32(c.SP + 168, c.S4);
        mem.WriteU32(c.SP + 164, c.S3);
        mem.WriteU32(c.SP + 160, c.S2);
        if (c.V0 == 0)
        {
            mem.WriteU32(c.SP + 152, c.S0);
        }
        else
        {
            mem.WriteU32(c.SP + 152, c.S0);
            // A nonzero selector gives S3 = 299 and S4 = 128; zero gives 275 and 0. S3 becomes
            // each record's +14, and S4 is added to the second byte of each corner pair.
            c.S3 = 299;
            c.S4 = 128;
            goto L_SelectState;
        }
        c.S3 = 275;
        c.S4 = 0;
        L_SelectState:
        c.V1 = mem.ReadU16(c.S1 + 44);
        c.V0 = 1;
        // Dispatch: 0 runs set-up, 1 falls to the fade-in code after this block, 2 goes to L_Rise,
        // 3 to L_FadeOut, and any other state goes straight to drawing.
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 != 0)
                {
                    goto L_Draw;
                }
            }
            else
            {
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3;
                    goto L_Rise;
                }
                c.V0 = 3;
                if (c.V1 != c.V0)
                {
                    goto L_Draw;
                }
                goto L_FadeOut;
            }
            // Set-up asks the hook read from 2147745792 − 14408 (A0 = 4, A1 = 4) for a record
            // index and stores it sign-extended at +100. A result of −1 ends the entity at once.
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 4;
            c.RA = 2149040912;
            Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 4294967295;
            if (c.V0 == c.V1)
            {
                mem.WriteU32(c.S1 + 100, c.V0);
                goto L_Destroy;
            }
            mem.WriteU32(c.S1 + 100, c.V0);
            // +12 = 4294901760 | 8192, which is −57344 as signed. +130, +124 and +126 are cleared,
            // +154 = 320 (later the z of the draw translation), +52 gains the bits of 75497472,
            // and +6 grows by 72.
            c.A0 = 4294901760;
            c.A0 = c.A0 | 8192;
            c.S2 = 0;
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.V0 = 320;
            mem.WriteU32(c.S1 + 12, c.A0);
            c.A0 = 75497472;
            mem.WriteU16(c.S1 + 130, (ushort)0);
            mem.WriteU16(c.S1 + 124, (ushort)0);
            mem.WriteU16(c.S1 + 126, (ushort)0);
            mem.WriteU16(c.S1 + 154, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            // The record address is base + index × 52, computed the same way as in
            // EntityWeaponShieldSpell.
            c.S0 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S1 + 52);
            c.V1 = mem.ReadU16(c.S1 + 6);
            c.V0 = c.V0 | c.A0;
            c.V1 = c.V1 + 72;
            mem.WriteU32(c.S1 + 52, c.V0);
            // A zero record address skips the fill loop.
            if (c.S0 == 0)
            {
                mem.WriteU16(c.S1 + 6, (ushort)c.V1);
            }
            else
            {
                mem.WriteU16(c.S1 + 6, (ushort)c.V1);
                // Each record in the chain gets +26 = 25, +14 = S3, +38 = 0 and +50 = 53. Its
                // corner pairs come from 8-byte entry n of the table at 2149056512 − 21584, with
                // S4 added to each second byte (wrapping as a byte). The loop stops at the first
                // zero link, so the chain length decides how many entries are read.
                c.T0 = 25;
                c.A0 = c.S4;
                c.A1 = 2149056512;
                c.A1 -= 21584;
                c.A3 = c.A1 + 7;
                c.A2 = c.A1;
                do
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.S0 + 26, (ushort)c.T0);
                    mem.WriteU16(c.S0 + 14, (ushort)c.S3);
                    c.V0 = mem.ReadU8(c.A2);
                    c.V1 = c.S2 << 3;
                    mem.WriteU8(c.S0 + 12, (byte)c.V0);
                    c.V0 = c.A1 + c.V1;
                    c.V0 = mem.ReadU8(c.V0 + 1);
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU8(c.S0 + 13, (byte)c.V0);
                    c.V0 = c.A1 + c.V1;
                    c.V0 = mem.ReadU8(c.V0 + 2);
                    mem.WriteU8(c.S0 + 24, (byte)c.V0);
                    c.V0 = c.A1 + c.V1;
                    c.V0 = mem.ReadU8(c.V0 + 3);
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU8(c.S0 + 25, (byte)c.V0);
                    c.V0 = c.A1 + c.V1;
                    c.V0 = mem.ReadU8(c.V0 + 4);
                    c.A2 += 8;
                    mem.WriteU8(c.S0 + 36, (byte)c.V0);
                    c.V0 = c.A1 + c.V1;
                    c.V0 = mem.ReadU8(c.V0 + 5);
                    c.V1 = c.A1 + c.V1;
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU8(c.S0 + 37, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.V1 + 6);
                    c.S2 = c.S2 + 1;
                    mem.WriteU8(c.S0 + 48, (byte)c.V0);
                    c.V1 = mem.ReadU8(c.A3);
                    c.V0 = 53;
                    mem.WriteU16(c.S0 + 38, (ushort)0);
                    mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.V1 = c.V1 + c.A0;
                    mem.WriteU8(c.S0 + 49, (byte)c.V1);
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.S0 == 0)
                    {
                        break;
                    }
                    c.A3 += 8;
                } while (true);
                c.A3 += 8;
            }
            // Builds a rotation from the angles (128, 0, 192) at SP+40 into the matrix at SP+96,
            // adds the translation from the vector at 2149056512 − 21288, and loads both before
            // the vertex loop.
            c.A0 = c.SP + 40;
            c.S0 = c.SP + 96;
            c.A1 = c.S0;
            c.V0 = 128;
            mem.WriteU16(c.SP + 40, (ushort)c.V0);
            c.V0 = 192;
            mem.WriteU16(c.SP + 42, (ushort)0);
            mem.WriteU16(c.SP + 44, (ushort)c.V0);
            mem.WriteU8(c.S1 + 156, (byte)0);
            c.RA = 2149041264;
            SoTN_main.RotMatrix(c, m);
            c.A1 = 2149056512;
            c.A1 -= 21288;
            c.A0 = c.S0;
            c.RA = 2149041280;
            SoTN_main.TransMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 2149041288;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 2149041296;
            SoTN_main.SetTransMatrix(c, m);
            // Transforms 16 source vectors, taken through the pointer table at 2149056512 − 21424,
            // with RotTrans into SP+128, +132 and +136. The results are stored as halfwords
            // through the pointer table at 2149056512 − 21360: x unchanged, y − 24, and z minus
            // the halfword at 2149056512 − 21280. The drawing code reads those same pointers, so
            // the shape is baked once here.
            c.S2 = 0;
            c.S0 = 2149056512;
            c.S0 -= 21424;
            do
            {
                Interrupts.Poll(c, m);
                c.A1 = c.SP + 128;
                c.A0 = mem.ReadU32(c.S0);
                c.A2 = c.SP + 144;
                c.RA = 2149041324;
                SoTN_main.RotTrans(c, m);
                c.V0 = c.S2 << 2;
                c.At = 2149056512;
                c.At += c.V0;
                c.A0 = mem.ReadU32(c.At - 21360);
                c.V0 = mem.ReadU16(c.SP + 128);
                mem.WriteU16(c.A0, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.SP + 132);
                c.V0 = c.V0 - 24;
                mem.WriteU16(c.A0 + 2, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.SP + 136);
                c.V1 = 2149056512;
                c.V1 = mem.ReadU16(c.V1 - 21280);
                c.S2 = c.S2 + 1;
                c.V0 = c.V0 - c.V1;
                mem.WriteU16(c.A0 + 4, (ushort)c.V0);
                c.V0 = (uint)((int)c.S2 < 16 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S0 += 4;
            } while (true);
            c.S0 += 4;
            // Set-up advances to state 1 and draws in the same frame.
            goto L_NextState;
        }
        // State 1 ends the entity when y (+6, signed) is below 16. Otherwise +156 gains 10 and the
        // +4 word gains +12. When +156 reaches 248 or more (after 25 frames from 0, at 250), +128
        // = 32 and the state advances.
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 6);
        c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
        if (c.V0 != 0)
        {
            goto L_Destroy;
        }
        c.V0 = mem.ReadU8(c.S1 + 156);
        c.A0 = mem.ReadU32(c.S1 + 12);
        c.V0 = c.V0 + 10;
        mem.WriteU8(c.S1 + 156, (byte)c.V0);
        c.V0 = mem.ReadU32(c.S1 + 4);
        c.V1 = mem.ReadU8(c.S1 + 156);
        c.V0 = c.V0 + c.A0;
        c.V1 = (uint)(c.V1 < 248 ? 1 : 0);
        if (c.V1 != 0)
        {
            mem.WriteU32(c.S1 + 4, c.V0);
            goto L_Draw;
        }
        mem.WriteU32(c.S1 + 4, c.V0);
        c.V0 = mem.ReadU16(c.S1 + 44);
        c.V1 = 32;
        mem.WriteU16(c.S1 + 128, (ushort)c.V1);
        goto L_AdvanceState;
        // Adds +12 to the +4 word for 32 frames, then advances to state 3.
        L_Rise:
        c.V0 = mem.ReadU32(c.S1 + 4);
        c.A0 = mem.ReadU32(c.S1 + 12);
        c.V1 = mem.ReadU16(c.S1 + 128);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 - 1;
        mem.WriteU16(c.S1 + 128, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        if (c.V1 != 0)
        {
            mem.WriteU32(c.S1 + 4, c.V0);
            goto L_Draw;
        }
        mem.WriteU32(c.S1 + 4, c.V0);
        L_NextState:
        c.V0 = mem.ReadU16(c.S1 + 44);
        L_AdvanceState:
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 44, (ushort)c.V0);
        goto L_Draw;
        // Lowers +156 by 10 per frame (adding 246 wraps as a byte) while moving. Below 9 the
        // entity ends; from 250 that takes 25 frames and ends on 0.
        L_FadeOut:
        c.V0 = mem.ReadU8(c.S1 + 156);
        c.A0 = mem.ReadU32(c.S1 + 12);
        c.V0 = c.V0 + 246;
        mem.WriteU8(c.S1 + 156, (byte)c.V0);
        c.V0 = mem.ReadU32(c.S1 + 4);
        c.V1 = mem.ReadU8(c.S1 + 156);
        c.V0 = c.V0 + c.A0;
        c.V1 = (uint)(c.V1 < 9 ? 1 : 0);
        if (c.V1 == 0)
        {
            mem.WriteU32(c.S1 + 4, c.V0);
            goto L_Draw;
        }
        mem.WriteU32(c.S1 + 4, c.V0);
        // The entity goes to the routine at 2149035392, and drawing is skipped.
        L_Destroy:
        c.A0 = c.S1;
        c.RA = 2149041592;
        Dispatcher.Call(c, m, 2149035392);
        goto L_Return;
        // Drawing turns +126 by 64 per frame. It sets the rotation (0, +126, 0) at SP+40, the
        // translation (0, 0, +154) at SP+48, calls SetGeomScreen(512), and calls SetGeomOffset
        // with the entity's +2 and +6 so the projection centres on it.
        L_Draw:
        c.V0 = mem.ReadU16(c.S1 + 126);
        c.V0 = c.V0 + 64;
        mem.WriteU16(c.S1 + 126, (ushort)c.V0);
        mem.WriteU16(c.SP + 40, (ushort)0);
        c.V0 = mem.ReadU16(c.S1 + 126);
        c.A0 = 512;
        mem.WriteU16(c.SP + 44, (ushort)0);
        mem.WriteU16(c.SP + 42, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 154);
        c.S4 = 2149056512;
        c.S4 -= 21360;
        mem.WriteU32(c.SP + 48, 0);
        mem.WriteU32(c.SP + 52, 0);
        mem.WriteU32(c.SP + 56, c.V0);
        c.RA = 2149041664;
        SoTN_main.SetGeomScreen(c, m);
        c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2);
        c.A1 = (uint)(short)mem.ReadU16(c.S1 + 6);
        c.S2 = 0;
        c.RA = 2149041680;
        SoTN_main.SetGeomOffset(c, m);
        c.A0 = c.SP + 40;
        c.S0 = c.SP + 64;
        c.A1 = c.S0;
        c.RA = 2149041696;
        SoTN_main.RotMatrix(c, m);
        c.A0 = c.S0;
        c.A1 = c.SP + 48;
        c.RA = 2149041708;
        SoTN_main.TransMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 2149041716;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 2149041724;
        SoTN_main.SetTransMatrix(c, m);
        // S0 starts at the first record. S4 walks the vertex pointer table 16 bytes (four
        // pointers) per quad, and S3 = S4 + 12 addresses each quad's fourth pointer.
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.S3 = c.S4 + 12;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        do
        {
            Interrupts.Poll(c, m);
            // RotTransPers4 takes four vertices in A0–A3 plus six stack arguments: the output
            // addresses +8, +20, +44, +32 of the record at SP+16 to SP+28, and the scratch slots
            // SP+148 and SP+144.
            c.V0 = c.S0 + 8;
            mem.WriteU32(c.SP + 16, c.V0);
            c.V0 = c.S0 + 20;
            mem.WriteU32(c.SP + 20, c.V0);
            c.V0 = c.S0 + 44;
            mem.WriteU32(c.SP + 24, c.V0);
            c.V0 = c.S0 + 32;
            mem.WriteU32(c.SP + 28, c.V0);
            c.V0 = c.SP + 148;
            mem.WriteU32(c.SP + 32, c.V0);
            c.V0 = c.SP + 144;
            mem.WriteU32(c.SP + 36, c.V0);
            c.A0 = mem.ReadU32(c.S4);
            c.A1 = mem.ReadU32(c.S3 - 8);
            c.A2 = mem.ReadU32(c.S3 - 4);
            c.A3 = mem.ReadU32(c.S3);
            c.RA = 2149041836;
            SoTN_main.RotTransPers4(c, m);
            // The return value minus 1, compared unsigned below 446, accepts only 1 to 446; 0
            // wraps and fails. A passing quad gets +38 = 444, byte +7 = 4, all twelve bytes set to
            // +156 and bit 3 of +50 cleared. A failing quad keeps bit 3 set.
            c.V0 = c.V0 - 1;
            c.V1 = mem.ReadU16(c.S0 + 50);
            c.V0 = (uint)(c.V0 < 446 ? 1 : 0);
            c.V1 = c.V1 | 8;
            if (c.V0 == 0)
            {
                mem.WriteU16(c.S0 + 50, (ushort)c.V1);
            }
            else
            {
                mem.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.V1 = mem.ReadU8(c.S1 + 156);
                c.A0 = mem.ReadU16(c.S0 + 50);
                c.V0 = 444;
                mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 4;
                mem.WriteU8(c.S0 + 7, (byte)c.V0);
                c.A0 = c.A0 & 65527;
                mem.WriteU8(c.S0 + 42, (byte)c.V1);
                mem.WriteU8(c.S0 + 41, (byte)c.V1);
                mem.WriteU8(c.S0 + 40, (byte)c.V1);
                mem.WriteU8(c.S0 + 30, (byte)c.V1);
                mem.WriteU8(c.S0 + 29, (byte)c.V1);
                mem.WriteU8(c.S0 + 28, (byte)c.V1);
                mem.WriteU8(c.S0 + 18, (byte)c.V1);
                mem.WriteU8(c.S0 + 17, (byte)c.V1);
                mem.WriteU8(c.S0 + 16, (byte)c.V1);
                mem.WriteU8(c.S0 + 6, (byte)c.V1);
                mem.WriteU8(c.S0 + 5, (byte)c.V1);
                mem.WriteU8(c.S0 + 4, (byte)c.V1);
                mem.WriteU16(c.S0 + 50, (ushort)c.A0);
            }
            // Moves to the next record and next four pointers, stopping after four quads.
            c.S2 = c.S2 + 1;
            c.S0 = mem.ReadU32(c.S0);
            c.S3 += 16;
            c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
            if (c.V0 == 0)
            {
                break;
            }
            c.S4 += 16;
        } while (true);
        c.S4 += 16;
        // Restores RA and S4–S0 and pops the 176-byte frame.
        L_Return:
        c.RA = mem.ReadU32(c.SP + 172);
        c.S4 = mem.ReadU32(c.SP + 168);
        c.S3 = mem.ReadU32(c.SP + 164);
        c.S2 = mem.ReadU32(c.SP + 160);
        c.S1 = mem.ReadU32(c.SP + 156);
        c.S0 = mem.ReadU32(c.SP + 152);
        c.SP += 176;
    }

    /// <summary>
    /// Repeats func_ptr_80170024's drawing tail from just after +126 is advanced and SP+40 is
    /// written, and exits through that method's epilogue. It allocates no frame, so it needs
    /// func_ptr_80170024's frame already on the stack: saved registers at SP+152 to +172, SP+40
    /// written, and S1 holding the entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8017C5D4_w0_023(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = mem.ReadU16(c.S1 + 126);
        c.A0 = 512;
        mem.WriteU16(c.SP + 44, (ushort)0);
        mem.WriteU16(c.SP + 42, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 154);
        c.S4 = 2149056512;
        c.S4 -= 21360;
        mem.WriteU32(c.SP + 48, 0);
        mem.WriteU32(c.SP + 52, 0);
        mem.WriteU32(c.SP + 56, c.V0);
        c.RA = 2149041664;
        SoTN_main.SetGeomScreen(c, m);
        c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2);
        c.A1 = (uint)(short)mem.ReadU16(c.S1 + 6);
        c.S2 = 0;
        c.RA = 2149041680;
        SoTN_main.SetGeomOffset(c, m);
        c.A0 = c.SP + 40;
        c.S0 = c.SP + 64;
        c.A1 = c.S0;
        c.RA = 2149041696;
        SoTN_main.RotMatrix(c, m);
        c.A0 = c.S0;
        c.A1 = c.SP + 48;
        c.RA = 2149041708;
        SoTN_main.TransMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 2149041716;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 2149041724;
        SoTN_main.SetTransMatrix(c, m);
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.S3 = c.S4 + 12;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = c.S0 + 8;
            mem.WriteU32(c.SP + 16, c.V0);
            c.V0 = c.S0 + 20;
            mem.WriteU32(c.SP + 20, c.V0);
            c.V0 = c.S0 + 44;
            mem.WriteU32(c.SP + 24, c.V0);
            c.V0 = c.S0 + 32;
            mem.WriteU32(c.SP + 28, c.V0);
            c.V0 = c.SP + 148;
            mem.WriteU32(c.SP + 32, c.V0);
            c.V0 = c.SP + 144;
            mem.WriteU32(c.SP + 36, c.V0);
            c.A0 = mem.ReadU32(c.S4);
            c.A1 = mem.ReadU32(c.S3 - 8);
            c.A2 = mem.ReadU32(c.S3 - 4);
            c.A3 = mem.ReadU32(c.S3);
            c.RA = 2149041836;
            SoTN_main.RotTransPers4(c, m);
            c.V0 = c.V0 - 1;
            c.V1 = mem.ReadU16(c.S0 + 50);
            c.V0 = (uint)(c.V0 < 446 ? 1 : 0);
            c.V1 = c.V1 | 8;
            if (c.V0 == 0)
            {
                mem.WriteU16(c.S0 + 50, (ushort)c.V1);
            }
            else
            {
                mem.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.V1 = mem.ReadU8(c.S1 + 156);
                c.A0 = mem.ReadU16(c.S0 + 50);
                c.V0 = 444;
                mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 4;
                mem.WriteU8(c.S0 + 7, (byte)c.V0);
                c.A0 = c.A0 & 65527;
                mem.WriteU8(c.S0 + 42, (byte)c.V1);
                mem.WriteU8(c.S0 + 41, (byte)c.V1);
                mem.WriteU8(c.S0 + 40, (byte)c.V1);
                mem.WriteU8(c.S0 + 30, (byte)c.V1);
                mem.WriteU8(c.S0 + 29, (byte)c.V1);
                mem.WriteU8(c.S0 + 28, (byte)c.V1);
                mem.WriteU8(c.S0 + 18, (byte)c.V1);
                mem.WriteU8(c.S0 + 17, (byte)c.V1);
                mem.WriteU8(c.S0 + 16, (byte)c.V1);
                mem.WriteU8(c.S0 + 6, (byte)c.V1);
                mem.WriteU8(c.S0 + 5, (byte)c.V1);
                mem.WriteU8(c.S0 + 4, (byte)c.V1);
                mem.WriteU16(c.S0 + 50, (ushort)c.A0);
            }
            c.S2 = c.S2 + 1;
            c.S0 = mem.ReadU32(c.S0);
            c.S3 += 16;
            c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
            if (c.V0 == 0)
            {
                break;
            }
            c.S4 += 16;
        } while (true);
        c.S4 += 16;
        // Reloads registers saved by the caller's frame layout and pops 176 bytes that this
        // routine never allocated.
        c.RA = mem.ReadU32(c.SP + 172);
        c.S4 = mem.ReadU32(c.SP + 168);
        c.S3 = mem.ReadU32(c.SP + 164);
        c.S2 = mem.ReadU32(c.SP + 160);
        c.S1 = mem.ReadU32(c.SP + 156);
        c.S0 = mem.ReadU32(c.SP + 152);
        c.SP += 176;
    }

    /// <summary>
    /// Per-frame handler for a small entity in A0 tied to a parent whose pointer is at +140. State
    /// 0 copies parent fields and randomises a value. State 1 waits +128 frames and then takes the
    /// parent's +84. State 2 circles the saved x for 64 frames, rising, scaling and switching +36
    /// with the angle, and then ends.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170028_w0_023(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        // Dispatch: 0 goes to L_Init, 1 to the wait after this block, 2 to L_Orbit, and any other
        // state returns at once.
        c.V1 = mem.ReadU16(c.S0 + 44);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    c.A1 = 4294836224;
                    goto L_Init;
                }
                c.A1 = 4294836224;
                goto L_Return;
            }
            c.V0 = 2;
            if (c.V1 != c.V0)
            {
                goto L_Return;
            }
            goto L_Orbit;
            // Copies parent +22 and +90 and stores the address 2149056512 − 21672 at +76. It also
            // ORs 68157440 into +52, sets +25 = 3, clears +26 and +28, adds 40 to +6, and keeps
            // the current x (+2) at +124 as the centre of the later circle.
            L_Init:
            c.V0 = mem.ReadU32(c.S0 + 140);
            c.V1 = mem.ReadU32(c.S0 + 140);
            c.V0 = mem.ReadU16(c.V0 + 22);
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.A0 = mem.ReadU16(c.V1 + 90);
            c.V0 = 2149056512;
            c.V0 = c.V0 - 21672;
            mem.WriteU32(c.S0 + 76, c.V0);
            c.V0 = mem.ReadU32(c.S0 + 52);
            c.V1 = 68157440;
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 3;
            mem.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V1 = mem.ReadU16(c.S0 + 2);
            // +12 = 4294836224 | 32768, which is −98304 as signed.
            c.A1 = c.A1 | 32768;
            mem.WriteU16(c.S0 + 28, (ushort)0);
            mem.WriteU16(c.S0 + 26, (ushort)0);
            mem.WriteU32(c.S0 + 12, c.A1);
            mem.WriteU16(c.S0 + 126, (ushort)0);
            mem.WriteU16(c.S0 + 90, (ushort)c.A0);
            c.V0 = c.V0 + 40;
            mem.WriteU16(c.S0 + 6, (ushort)c.V0);
            mem.WriteU16(c.S0 + 124, (ushort)c.V1);
            c.RA = 2149042184;
            SoTN_main.rand(c, m);
            // Multiplying by 1717960704 | 26215 and taking HI >> 1 minus the sign bit gives q = v
            // / 5 truncated. The value v − 5q is then stored at +80, which is v mod 5, 0 to 4 for
            // nonnegative v; for example, 17 gives q = 3 and stores 2.
            c.V1 = 1717960704;
            c.V1 = c.V1 | 26215;
            long product = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A0 = mem.ReadU16(c.S0 + 44);
            c.V1 = 2;
            // After rand returns, +82 = 2, the angle +126 = 1024, +128 = byte +48 × 4 (for example
            // 5 → 20 frames), and the state becomes 1.
            mem.WriteU16(c.S0 + 82, (ushort)c.V1);
            c.V1 = 1024;
            mem.WriteU16(c.S0 + 126, (ushort)c.V1);
            c.V1 = mem.ReadU8(c.S0 + 48);
            c.A0 = c.A0 + 1;
            c.V1 = c.V1 << 2;
            mem.WriteU16(c.S0 + 128, (ushort)c.V1);
            c.V1 = (uint)((int)c.V0 >> 31);
            mem.WriteU16(c.S0 + 44, (ushort)c.A0);
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 1);
            c.A0 = c.A0 - c.V1;
            c.V1 = c.A0 << 2;
            c.V1 = c.V1 + c.A0;
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.S0 + 80, (ushort)c.V0);
            goto L_Return;
        }
        // State 1 counts +128 down. At 0 the state becomes 2, +128 is reloaded with 64, and +84
        // copies the parent's +84.
        c.V0 = mem.ReadU16(c.S0 + 128);
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S0 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
            goto L_Return;
        }
        c.V1 = mem.ReadU16(c.S0 + 44);
        c.V0 = mem.ReadU32(c.S0 + 140);
        c.V1 = c.V1 + 1;
        c.A0 = mem.ReadU16(c.V0 + 84);
        c.V0 = 64;
        mem.WriteU16(c.S0 + 128, (ushort)c.V0);
        mem.WriteU16(c.S0 + 44, (ushort)c.V1);
        mem.WriteU16(c.S0 + 84, (ushort)c.A0);
        goto L_Return;
        // When the counter reaches 0, the entity goes to the routine at 2149035392. From 64, that
        // happens on the 64th frame.
        L_Orbit:
        c.V0 = mem.ReadU16(c.S0 + 128);
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S0 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 == 0)
        {
            c.A0 = c.S0;
            c.RA = 2149042372;
            Dispatcher.Call(c, m, 2149035392);
        }
        else
        {
            // The angle advances by 128 and wraps to 0–4095, so one full turn takes 32 frames. The
            // +4 word gains +12 each frame.
            c.A0 = mem.ReadU16(c.S0 + 126);
            c.V0 = mem.ReadU32(c.S0 + 4);
            c.V1 = mem.ReadU32(c.S0 + 12);
            c.A0 = c.A0 + 128;
            c.A0 = c.A0 & 4095;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S0 + 4, c.V0);
            mem.WriteU16(c.S0 + 126, (ushort)c.A0);
            c.RA = 2149042416;
            // x = centre + (rcos(angle) × 2) >> 8. An rcos result of 4096 puts the entity 32
            // pixels from the centre, and 0 puts it on the centre.
            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 1;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V1 = mem.ReadU16(c.S0 + 124);
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 126);
            c.V1 = c.V1 + c.V0;
            // Angles below 2048 give +36 = 436 and the rest give 444, so the value switches on
            // each half-turn.
            c.A0 = (uint)((int)c.A0 < 2048 ? 1 : 0);
            if (c.A0 == 0)
            {
                mem.WriteU16(c.S0 + 2, (ushort)c.V1);
            }
            else
            {
                mem.WriteU16(c.S0 + 2, (ushort)c.V1);
                c.V0 = 436;
                goto L_SetPriority;
            }
            c.V0 = 444;
            L_SetPriority:
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 126);
            c.RA = 2149042476;
            SoTN_main.rsin(c, m);
            // Scale +26/+28 = 192 − (rsin(angle) >> 5). That is 64 when rsin is 4096, 320 when it
            // is −4096, and 192 at zero.
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V0 = 0u - c.V0;
            c.V0 = c.V0 + 192;
            mem.WriteU16(c.S0 + 28, (ushort)c.V0);
            mem.WriteU16(c.S0 + 26, (ushort)c.V0);
        }
        // Restores RA and S0 and pops the 24-byte frame.
        L_Return:
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Returns at once and touches neither the context nor memory. The other WeaponUnused stubs do
    /// the same.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused2C_w0_023(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused30_w0_023(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused34_w0_023(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused38_w0_023(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused3C_w0_023(CpuContext c, IMemory m)
    {
    }
}
