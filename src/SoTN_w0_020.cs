/*
 * Moves and draws one weapon's entities and effects by working directly on a CPU register context
 * and a flat memory image: arguments arrive in A0–A3, results leave in V0, callee-saved registers
 * are spilled to a stack frame under SP, and calls to routines outside this class go through
 * Dispatcher.Call with RA loaded first. EntityWeaponAttack is the core. It reads a step number
 * from the entity, picks a step handler through a table of code addresses, and most steps move
 * that number forward. Several steps then call UpdateWeaponPolygons, which uses the caller's saved
 * registers and stack slots. The helpers around it set entity fields, copy palette data and adjust
 * the speeds of the entity found through a global pointer. A global word at 2149056512-21604
 * selects a second variant in several methods, shifting offsets by 8, 24, 128 or 768.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// All members are static and there are no fields, so any state that carries from one call to the
/// next lives in the memory image or in the CpuContext registers.
/// </summary>
public static class SoTN_w0_020 {
    /// <summary>
    /// Clears a 188-byte entity record at A0. If bit 23 (8388608) of the flag word at +52 is set,
    /// it first calls the routine whose pointer sits at 2147745792-14412, passing the entity's word
    /// at +100. EntityWeaponAttack stores an allocated index at +100 and leaves bit 23 set in the
    /// flags, so the two methods fit together.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_w0_020(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException if m is not a PSMemory, and each method here makes
        // the same cast.
        var mem = (PSMemory)m;
        // Reserves a 24-byte frame and saves S0 and RA, because S0 holds the entity across the
        // dispatched call and must be restored for the caller.
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        // The flags are read before the record is zeroed, since the zeroing loop below erases both
        // +52 and +100.
        c.V0 = mem.ReadU32(c.S0 + 52);
        c.V1 = 8388608;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0) {
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14412);
            c.A0 = mem.ReadU32(c.S0 + 100);
            c.RA = 2149035008;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        }
        // Writes 47 zero words, one per pass, starting at the entity. V1 counts from 0 and the
        // loop stops once V1 reaches 47, so offsets 0 through 184 are cleared.
        c.A0 = c.S0;
        c.A1 = 47;
        c.V1 = 0;
        while (true) {
            // Gives the runtime's interrupt handling a chance to run on every pass of this loop,
            // as every loop in this class does.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            mem.WriteU32(c.A0, 0);
            c.V1 = c.V1 + 1;
            c.V0 = (int)c.V1 < (int)c.A1 ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.A0 = c.A0 + 4;
        }
        // After the loop A0 points one word past the cleared block, at entity+188, which mirrors
        // the pointer step the loop skips on its final pass.
        c.A0 = c.A0 + 4;
        // Restores RA and S0 and releases the frame, so the caller sees its registers and SP
        // unchanged.
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Copies 384 halfwords (768 bytes) of palette data for the entry selected by A0 into a buffer
    /// slot chosen by the variant word, then uploads 256×3 halfwords from the buffer start with
    /// LoadImage. If the table entry for A0 is zero, nothing is copied or uploaded.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadWeaponPalette_w0_020(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = c.SP - 32;
        // V1 holds the variant word at 2149056512-21604, and the slot offset below is computed
        // from it.
        c.V1 = 2149056512;
        c.V1 = mem.ReadU32(c.V1 - 21604);
        // A0 becomes a 4-byte table index. For example, A0 = 2 reads the pointer at
        // 2149056512-21612+8.
        c.A0 = c.A0 << 2;
        mem.WriteU32(c.SP + 24, c.RA);
        c.At = 2149056512;
        c.At = c.At + c.A0;
        c.A1 = mem.ReadU32(c.At - 21612);
        // V0 = V1×3×256 = 768×V1 bytes, so variant 0 writes at the buffer base (2147942400-4660)
        // and variant 1 writes 768 bytes further on.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 8;
        c.V1 = 2147942400;
        c.V1 = c.V1 - 4660;
        // A null source pointer skips both the copy and the upload, and only the frame is unwound.
        if (c.A1 == 0) {
            c.V1 = c.V0 + c.V1;
        } else {
            c.V1 = c.V0 + c.V1;
            c.A0 = 0;
            // Each pass moves one halfword and advances both pointers by 2. A0 counts to 384, so
            // exactly 768 bytes are written.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A1);
                c.A1 = c.A1 + 2;
                c.A0 = c.A0 + 1;
                mem.WriteU16(c.V1, (ushort)(c.V0 & 0xFFFF));
                c.V0 = (int)c.A0 < 384 ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.V1 = c.V1 + 2;
            }
            c.V1 = c.V1 + 2;
            // Builds the LoadImage rectangle on the stack at SP+16..22 as x=0, y=241, w=256, h=3.
            // That is 768 halfwords, covering both 384-halfword slots whichever one was just
            // filled.
            c.V0 = 256;
            mem.WriteU16(c.SP + 20, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 3;
            mem.WriteU16(c.SP + 22, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 241;
            c.A0 = c.SP + 16;
            // The upload source is the buffer base and not the slot just written, so the untouched
            // slot is sent along with it.
            c.A1 = 2147942400;
            c.A1 = c.A1 - 4660;
            mem.WriteU16(c.SP + 16, (ushort)0);
            mem.WriteU16(c.SP + 18, (ushort)(c.V0 & 0xFFFF));
            c.RA = 2149035196;
            SoTN_main.LoadImage(c, m);
        }
        c.RA = mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Stores A0 into the word at offset 64 of the structure whose pointer is at 2147745792-14456,
    /// or at offset 72 when the variant word is nonzero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank1_w0_020(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V1 = 2147745792;
        c.V1 = mem.ReadU32(c.V1 - 14456);
        c.V0 = 2149056512;
        c.V0 = mem.ReadU32(c.V0 - 21604);
        // The two branches differ only by the extra 8 bytes for the nonzero variant. The pointer
        // is read fresh on every call and is never checked for null.
        if (c.V0 == 0) {
            c.V1 = c.V1 + 64;
        } else {
            c.V1 = c.V1 + 64;
            c.V1 = c.V1 + 8;
        }
        mem.WriteU32(c.V1, c.A0);
        return;
    }

    /// <summary>
    /// Same as SetSpriteBank1_w0_020 except that it writes offset 68 (variant 0) or 76 (nonzero
    /// variant) of the same structure.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank2_w0_020(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V1 = 2147745792;
        c.V1 = mem.ReadU32(c.V1 - 14456);
        c.V0 = 2149056512;
        c.V0 = mem.ReadU32(c.V0 - 21604);
        if (c.V0 == 0) {
            c.V1 = c.V1 + 68;
        } else {
            c.V1 = c.V1 + 68;
            c.V1 = c.V1 + 8;
        }
        mem.WriteU32(c.V1, c.A0);
        return;
    }

    /// <summary>
    /// Writes the low byte of A0 to +172 of the entity whose pointer is stored at 2147942400-15432,
    /// then zeroes the halfwords at +82 and +80. EntityWeaponAttack tests those two halfwords to
    /// tell when a sequence reaches its end.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponAnimation_w0_020(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        mem.WriteU8(c.V0 + 172, (byte)(c.A0 & 0xFF));
        // The pointer is read again rather than reused, so it must not change between the two
        // reads.
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        mem.WriteU16(c.V0 + 82, (ushort)0);
        mem.WriteU16(c.V0 + 80, (ushort)0);
        return;
    }

    /// <summary>
    /// Moves the signed word at +8 of the entity behind the global pointer at 2147942400-15432
    /// toward zero by A0, and stops at zero rather than overshooting. For example, -5 with A0 = 3
    /// becomes -2. Then -2 with A0 = 3 would give +1, so 0 is stored instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateX_w0_020(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V1 = 2147942400;
        c.V1 = mem.ReadU32(c.V1 - 15432);
        c.V0 = mem.ReadU32(c.V1 + 8);
        // Negative values get A0 added. A result of zero or below is kept, and anything that
        // crosses above zero is clamped to 0.
        if ((int)c.V0 < 0) {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0) {
                mem.WriteU32(c.V1 + 8, c.V0);
                return;
            }
            // The overshooting sum is written and then overwritten with 0, so 0 is the value that
            // remains.
            mem.WriteU32(c.V1 + 8, c.V0);
            mem.WriteU32(c.V1 + 8, 0);
            return;
        }
        // Zero and positive values get A0 subtracted. For example, 5 with A0 = 3 gives 2, while 2
        // with A0 = 3 gives -1, which is replaced by 0. A starting value of 0 with a positive A0
        // stays 0.
        c.V0 = c.V0 - c.A0;
        if ((int)c.V0 >= 0) {
            mem.WriteU32(c.V1 + 8, c.V0);
            return;
        }
        mem.WriteU32(c.V1 + 8, c.V0);
        mem.WriteU32(c.V1 + 8, 0);
    }

    /// <summary>
    /// Identical to DecelerateX_w0_020 but works on the word at +12 of the same global entity. For
    /// example, -7 with A0 = 4 becomes -3, and 3 with A0 = 4 ends at 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateY_w0_020(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V1 = 2147942400;
        c.V1 = mem.ReadU32(c.V1 - 15432);
        c.V0 = mem.ReadU32(c.V1 + 12);
        if ((int)c.V0 < 0) {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0) {
                mem.WriteU32(c.V1 + 12, c.V0);
                return;
            }
            mem.WriteU32(c.V1 + 12, c.V0);
            mem.WriteU32(c.V1 + 12, 0);
            return;
        }
        c.V0 = c.V0 - c.A0;
        if ((int)c.V0 >= 0) {
            mem.WriteU32(c.V1 + 12, c.V0);
            return;
        }
        mem.WriteU32(c.V1 + 12, c.V0);
        mem.WriteU32(c.V1 + 12, 0);
    }

    /// <summary>
    /// Stores A0 as the word at +8 of the global entity, negating it first when the halfword at +20
    /// equals exactly 1. For example, A0 = 3 with +20 = 1 stores -3. Any other value at +20,
    /// including 0 or 2, stores A0 unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpeedX_w0_020(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.A1 = 2147942400;
        c.A1 = mem.ReadU32(c.A1 - 15432);
        c.V1 = mem.ReadU16(c.A1 + 20);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.A0 = 0u - c.A0;
        }
        mem.WriteU32(c.A1 + 8, c.A0);
        return;
    }

    /// <summary>
    /// Handles the mode in A0. Mode 0 always calls the routine at 2149034952 with A0 =
    /// 2147942400+16280. Mode 1 makes the same call only when the halfword at 2147942400+12136 is
    /// nonzero, and then clears that halfword. Any other mode does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntityWeapon_w0_020(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        // S0 keeps the mode because A0 is replaced by the call argument. The RA spill is done in
        // both branches so the epilogue can restore it whichever way the method goes.
        if (c.S0 != 0) {
            mem.WriteU32(c.SP + 20, c.RA);
        } else {
            mem.WriteU32(c.SP + 20, c.RA);
            c.A0 = 2147942400;
            c.A0 = c.A0 + 16280;
            c.RA = 2149035552;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149034952);
        }
        // This test runs after the mode 0 branch as well, but S0 still holds 0 there, so only mode
        // 1 reaches the halfword check.
        c.V0 = 1;
        if (c.S0 == c.V0) {
            c.S0 = 2147942400;
            c.S0 = c.S0 + 12136;
            c.V0 = mem.ReadU16(c.S0);
            if (c.V0 != 0) {
                c.A0 = 2147942400;
                c.A0 = c.A0 + 16280;
                c.RA = 2149035604;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149034952);
                // The halfword is cleared only after the call, so each nonzero value triggers the
                // call once.
                mem.WriteU16(c.S0, (ushort)0);
            }
        }
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Fills an 88-byte stack frame with a property block for the entity in A0 by calling the
    /// routine at 2147745792-14384. It then copies selected fields into the entity according to the
    /// mode in A1 (S1). Modes 0 and 1 copy seven fields and call the routine at 2147745792-14332
    /// with the entity. Mode 2 copies only the halfword for +64. Negative modes and modes above 2
    /// copy nothing. Whatever the mode, a halfword of 4 at +60 forces +64 to 255.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponProperties_w0_020(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = c.SP - 88;
        mem.WriteU32(c.SP + 72, c.S0);
        c.S0 = c.A0;
        c.A0 = 2149056512;
        c.A0 = mem.ReadU32(c.A0 - 21604);
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14384);
        mem.WriteU32(c.SP + 76, c.S1);
        c.S1 = c.A1;
        mem.WriteU32(c.SP + 80, c.RA);
        // The block routine receives the variant word in A0, the buffer SP+16 in A1, and the
        // sign-extended halfword at +174 in A2. S0 and S1 were saved first, so they survive this
        // call.
        c.A2 = (uint)(short)mem.ReadU16(c.S0 + 174);
        c.A1 = c.SP + 16;
        c.RA = 2149035680;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // The two branches are split on the sign of S1, so a negative mode skips every copy even
        // though the signed less-than-2 test would accept it.
        if ((int)c.S1 < 0) {
            c.V0 = (int)c.S1 < 2 ? 1u : 0u;
        } else {
            c.V0 = (int)c.S1 < 2 ? 1u : 0u;
            if (c.V0 != 0) {
                // Buffer offsets map to entity offsets as follows: buf+8 to +64, buf+12 to +66,
                // buf+40 to +60, byte buf+26 to +73, buf+38 to +88, buf+42 to +106, buf+48 to +50.
                // The leading V0 = 2 is overwritten at once.
                c.V0 = 2;
                c.V0 = mem.ReadU16(c.SP + 24);
                mem.WriteU16(c.S0 + 64, (ushort)(c.V0 & 0xFFFF));
                c.V0 = mem.ReadU16(c.SP + 28);
                mem.WriteU16(c.S0 + 66, (ushort)(c.V0 & 0xFFFF));
                c.V0 = mem.ReadU16(c.SP + 56);
                mem.WriteU16(c.S0 + 60, (ushort)(c.V0 & 0xFFFF));
                c.V0 = mem.ReadU8(c.SP + 42);
                mem.WriteU8(c.S0 + 73, (byte)(c.V0 & 0xFF));
                c.V0 = mem.ReadU16(c.SP + 54);
                mem.WriteU16(c.S0 + 88, (ushort)(c.V0 & 0xFFFF));
                c.V0 = mem.ReadU16(c.SP + 58);
                mem.WriteU16(c.S0 + 106, (ushort)(c.V0 & 0xFFFF));
                c.V0 = mem.ReadU16(c.SP + 64);
                mem.WriteU16(c.S0 + 50, (ushort)(c.V0 & 0xFFFF));
                // The routine is reached through a pointer at 2147745792-14332 and receives the
                // entity after its fields are filled in. EntityWeaponAttack makes the same call
                // after setting these fields itself.
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14332);
                c.A0 = c.S0;
                c.RA = 2149035816;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            } else {
                // Mode 2 copies only buf+8 into +64.
                c.V0 = 2;
                if (c.S1 == c.V0) {
                    c.V0 = mem.ReadU16(c.SP + 24);
                    mem.WriteU16(c.S0 + 64, (ushort)(c.V0 & 0xFFFF));
                }
            }
        }
        // Checks the +60 value that may have just been copied. For example, mode 2 with +60
        // already at 4 ends with +64 = 255, not the value copied from the block.
        c.V1 = mem.ReadU16(c.S0 + 60);
        c.V0 = 4;
        if (c.V1 != c.V0) {
            c.V0 = 255;
        } else {
            c.V0 = 255;
            mem.WriteU16(c.S0 + 64, (ushort)(c.V0 & 0xFFFF));
        }
        c.RA = mem.ReadU32(c.SP + 80);
        c.S1 = mem.ReadU32(c.SP + 76);
        c.S0 = mem.ReadU32(c.SP + 72);
        c.SP = c.SP + 88;
    }

    /// <summary>
    /// Runs one step of the weapon entity in A0 (kept in S3). The step number is the halfword at
    /// +44, and entries 0–9 of the table at 2149056512-21600 hold code addresses that pick the case
    /// below. Steps advance +44 themselves, or end by calling the routine at 2149034952 with the
    /// entity. S4 holds a per-frame value from a 3-entry table, and S1 holds a 0/128 offset chosen
    /// by the variant word.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponAttack_w0_020(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // All callee-saved registers and FP are spilled, because this method and the
        // UpdateWeaponPolygons it calls use S0–S7 and FP as scratch. UpdateWeaponPolygons also
        // uses the stack slots SP+56, SP+64 and SP+72 of this 120-byte frame.
        c.SP = c.SP - 120;
        mem.WriteU32(c.SP + 92, c.S3);
        c.S3 = c.A0;
        // Multiplies by 0xAAAAAAAB and shifts the high word right by 1 to get counter/3 without
        // dividing. The counter at 2147745792-14140 minus three times that quotient is the counter
        // mod 3.
        c.V0 = 2863267840;
        c.A0 = 2147745792;
        c.A0 = mem.ReadU32(c.A0 - 14140);
        c.V0 = c.V0 | 43691;
        ulong product = (ulong)c.A0 * (ulong)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        mem.WriteU32(c.SP + 116, c.RA);
        mem.WriteU32(c.SP + 112, c.FP);
        mem.WriteU32(c.SP + 108, c.S7);
        mem.WriteU32(c.SP + 104, c.S6);
        mem.WriteU32(c.SP + 100, c.S5);
        mem.WriteU32(c.SP + 96, c.S4);
        mem.WriteU32(c.SP + 88, c.S2);
        mem.WriteU32(c.SP + 84, c.S1);
        mem.WriteU32(c.SP + 80, c.S0);
        c.V1 = c.HI;
        c.V1 = c.V1 >> 1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        // A0 = (counter mod 3)×2 indexes a halfword table. For example, counter 7 gives 7/3 = 2
        // and 7-6 = 1, so offset 2 from 2149056512-22000 is read and masked to 15 bits into S4.
        c.A0 = c.A0 - c.V0;
        c.A0 = c.A0 << 1;
        c.At = 2149056512;
        c.At = c.At + c.A0;
        c.V0 = mem.ReadU16(c.At - 22000);
        c.S1 = 0;
        c.V1 = c.V0 & 32767;
        c.V0 = 2149056512;
        c.V0 = mem.ReadU32(c.V0 - 21604);
        // With a nonzero variant, S4 gets 24 added and S1 becomes 128, and the polygon setup in
        // the next-but-one step uses these. For variant 0, S4 stays at the table value and S1
        // stays 0.
        if (c.V0 == 0) {
            c.S4 = c.V1;
        } else {
            c.S4 = c.V1;
            c.S4 = c.V1 + 24;
            c.S1 = 128;
        }
        // Steps 10 and above match no table entry and fall straight to the epilogue with no
        // change.
        c.V1 = mem.ReadU16(c.S3 + 44);
        c.V0 = c.V1 < 10 ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 21600);
            // The table holds code addresses, and each case label is one of them. Because each
            // step handler stands alone, registers other than S3, S4 and S1 carry nothing in from
            // earlier steps.
            switch (c.V0) {
            // Initial step. It asks the routine at 2147745792-14408 (A0=3, A1=26) for a slot
            // index. A result that sign-extends to -1 stores -1 at +100 and calls the routine at
            // 2149034952 with the entity instead of setting up.
            case 2149036064u:
                c.A0 = 3;
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14408);
                c.A1 = 26;
                c.RA = 2149036088;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // The shift pair sign-extends the low 16 bits of the result. For example, 0xFFFF
                // becomes -1 (0xFFFFFFFF) and so matches uint.MaxValue.
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.V1 == c.V0) {
                    mem.WriteU32(c.S3 + 100, c.V1);
                    c.A0 = c.S3;
                    c.RA = 2149039224;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149034952);
                    break;
                }
                // The index is kept at +100, where later steps and DestroyEntity_w0_020 read it.
                // Index×52 is built as ((i×3)×4+i)×4, so index 2 gives byte offset 104 into
                // 52-byte records.
                mem.WriteU32(c.S3 + 100, c.V1);
                c.A0 = 2149056512;
                c.A0 = c.A0 - 24512;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 8;
                c.At = 2148007936;
                c.At = c.At + c.V0;
                // 28702 is 28652+50, so this writes 8 to field +50 of record i in the array at
                // 2148007936+28652. UpdateWeaponPolygons later rewrites that same field on the
                // head record.
                mem.WriteU16(c.At + 28702, (ushort)(c.V1 & 0xFFFF));
                c.RA = 2149036160;
                // SetSpriteBank1_w0_020 receives A0 = 2149056512-24512 and stores it in the
                // sprite-bank structure at offset 64 or 72.
                SetSpriteBank1_w0_020(c, m);
                c.V1 = 2149056512;
                c.V1 = mem.ReadU32(c.V1 - 21604);
                // Sets halfword +84 to 0x8010 (the low half of the constant), +22 to 272 and +90
                // to 100. A nonzero variant then adds 2, 24 and 2, giving 0x8012, 296 and 102.
                c.V0 = 4294934544u;
                mem.WriteU16(c.S3 + 84, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 272;
                mem.WriteU16(c.S3 + 22, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 100;
                if (c.V1 == 0) {
                    mem.WriteU16(c.S3 + 90, (ushort)(c.V0 & 0xFFFF));
                } else {
                    mem.WriteU16(c.S3 + 90, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = mem.ReadU16(c.S3 + 84);
                    c.V1 = mem.ReadU16(c.S3 + 90);
                    c.V0 = c.V0 + 2;
                    mem.WriteU16(c.S3 + 84, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = mem.ReadU16(c.S3 + 22);
                    c.V1 = c.V1 + 2;
                    mem.WriteU16(c.S3 + 90, (ushort)(c.V1 & 0xFFFF));
                    c.V0 = c.V0 + 24;
                    mem.WriteU16(c.S3 + 22, (ushort)(c.V0 & 0xFFFF));
                }
                // +36 takes the global halfword at 2147942400+13308 minus 2.
                c.V0 = 2147942400;
                c.V0 = mem.ReadU16(c.V0 + 13308);
                c.V0 = c.V0 - 2;
                mem.WriteU16(c.S3 + 36, (ushort)(c.V0 & 0xFFFF));
                c.V1 = 2147942400;
                c.V1 = mem.ReadU16(c.V1 + 13292);
                // Flag word 0x08900000 has bits 27, 23 and 20 set. A later step clears bits 27 and
                // 20, or only bit 20, and leaves bit 23, which DestroyEntity_w0_020 checks.
                c.V0 = 143654912u;
                mem.WriteU32(c.S3 + 52, c.V0);
                c.V0 = 2149056512;
                c.V0 = c.V0 - 22448;
                mem.WriteU32(c.S3 + 76, c.V0);
                mem.WriteU16(c.S3 + 20, (ushort)(c.V1 & 0xFFFF));
                c.RA = 2149036288;
                // rand() & 16383 plus 57344 puts A0 in the range 57344–73727 for the routine at
                // 2149035476.
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 16383;
                c.A0 = 57344;
                c.A0 = c.V0 + c.A0;
                c.RA = 2149036304;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149035476);
                c.A0 = 1;
                // +12 gets 0xFFFC0000, which is -262144 as a signed word. The next step adds +12
                // into +4 every call and raises +12 by 10240.
                c.V0 = 4294705152u;
                mem.WriteU32(c.S3 + 12, c.V0);
                // +20 is written from the global at 2147942400+13292 before the call to 2149035476
                // and cleared after it, so the routine runs while the global value is in place.
                mem.WriteU16(c.S3 + 20, (ushort)0);
                c.RA = 2149036324;
                // Calls with mode 1, which clears the halfword at 2147942400+12136 (and makes its
                // call) only if it was nonzero.
                DestroyEntityWeapon_w0_020(c, m);
                c.V0 = mem.ReadU16(c.S3 + 44);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S3 + 44, (ushort)(c.V0 & 0xFFFF));
                break;
            // Moves the entity and tests it against the surroundings through the routine whose
            // pointer is at 2147745792-14404. S1 keeps that pointer's address for the repeated
            // calls. The routine is given a position in A0/A1, the result buffer SP+16 in A2, and
            // 0 in A3, and it reports contacts as bits in the buffer's first word.
            case 2149036332u:
                c.A2 = c.SP + 16;
                c.A3 = 0;
                // The word at +8 is added into +0 and +12 into +4, then +12 grows by 10240. The
                // first probe is at the signed halfword +2 and the halfword +6 plus 1,
                // sign-extended.
                c.V0 = mem.ReadU32(c.S3);
                c.V1 = mem.ReadU32(c.S3 + 8);
                c.S1 = 2147745792;
                c.S1 = c.S1 - 14404;
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S3, c.V0);
                c.V0 = mem.ReadU32(c.S3 + 4);
                c.V1 = mem.ReadU32(c.S3 + 12);
                c.A0 = (uint)(short)mem.ReadU16(c.S3 + 2);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S3 + 4, c.V0);
                c.V0 = mem.ReadU32(c.S3 + 12);
                c.A1 = mem.ReadU16(c.S3 + 6);
                c.V0 = c.V0 + 10240;
                c.A1 = c.A1 + 1;
                c.A1 = c.A1 << 16;
                mem.WriteU32(c.S3 + 12, c.V0);
                c.V0 = mem.ReadU32(c.S1);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149036424u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 1;
                // Bit 0 ends the fall. +6 moves by buf+24, the sequence halfwords +80/+82 reset,
                // +76 switches to the table at 2149056512-22428, the routine at 2147745792-14372
                // is called with 1705, and the step advances.
                if (c.V0 != 0) {
                    c.A0 = mem.ReadU16(c.SP + 40);
                    c.V0 = mem.ReadU16(c.S3 + 6);
                    c.V1 = 2149056512;
                    c.V1 = c.V1 - 22428;
                    mem.WriteU16(c.S3 + 80, (ushort)0);
                    mem.WriteU16(c.S3 + 82, (ushort)0);
                    mem.WriteU32(c.S3 + 76, c.V1);
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU16(c.S3 + 6, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.A0 = 1705;
                    c.RA = 2149036500;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16(c.S3 + 44);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S3 + 44, (ushort)(c.V0 & 0xFFFF));
                    break;
                }
                // Without contact, a side probe is made 4 units ahead in the direction of the sign
                // of +8: S0 = 4 for +8 ≥ 0 and -4 otherwise.
                c.V0 = mem.ReadU32(c.S3 + 8);
                if ((int)c.V0 >= 0) {
                    c.S0 = 4;
                } else {
                    c.S0 = 4;
                    c.S0 = 4294967292u;
                }
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A0 = mem.ReadU16(c.S3 + 2);
                c.A1 = (uint)(short)mem.ReadU16(c.S3 + 6);
                c.V0 = mem.ReadU32(c.S1);
                c.A0 = c.S0 + c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149036564u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 2;
                // Bit 1 means a side hit. S0<<16 is negative only for -4, so leftward moves add
                // buf+12 and rightward moves add buf+4 to +2.
                if (c.V0 == 0) {
                    c.V0 = c.S0 << 16;
                } else {
                    c.V0 = c.S0 << 16;
                    if ((int)c.V0 < 0) {
                        c.V0 = mem.ReadU16(c.S3 + 2);
                        c.V1 = mem.ReadU16(c.SP + 28);
                        c.V0 = c.V0 + c.V1;
                    } else {
                        c.V0 = mem.ReadU16(c.S3 + 2);
                        c.V1 = mem.ReadU16(c.SP + 20);
                        c.V0 = c.V0 + c.V1;
                    }
                    mem.WriteU16(c.S3 + 2, (ushort)(c.V0 & 0xFFFF));
                    // The word at +8 is halved toward zero by adding its sign bit before the
                    // arithmetic shift, then negated. For example, -5 gives (-5+1)>>1 = -2, stored
                    // as 2, and 7 gives 3, stored as -3.
                    c.V0 = mem.ReadU32(c.S3 + 8);
                    c.V1 = c.V0 >> 31;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (uint)((int)c.V0 >> 1);
                    c.V0 = 0u - c.V0;
                    mem.WriteU32(c.S3 + 8, c.V0);
                }
                // A third probe is made 8 units above, at +6 minus 8 (sign-extended).
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A1 = mem.ReadU16(c.S3 + 6);
                c.A0 = (uint)(short)mem.ReadU16(c.S3 + 2);
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14404);
                c.A1 = c.A1 - 8;
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149036696u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    c.V0 = 65536u;
                } else {
                    // Bit 0 here sets +12 to 65536, moves +6 by 1 plus buf+32, and halves +8
                    // toward zero without negating. For example, -7 becomes -3.
                    c.V0 = 65536u;
                    c.V1 = mem.ReadU16(c.S3 + 6);
                    c.A0 = mem.ReadU16(c.SP + 48);
                    mem.WriteU32(c.S3 + 12, c.V0);
                    c.V0 = mem.ReadU32(c.S3 + 8);
                    c.V1 = c.V1 + 1;
                    c.V1 = c.V1 + c.A0;
                    mem.WriteU16(c.S3 + 6, (ushort)(c.V1 & 0xFFFF));
                    c.V1 = c.V0 >> 31;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (uint)((int)c.V0 >> 1);
                    mem.WriteU32(c.S3 + 8, c.V0);
                }
                break;
            // Waits on the sequence counters at +80/+82. When (+80 & 7) is 5 and +82 is 1, it
            // calls the routine at 2147745792-14248 with A0=1705, A1 = entry +132 of the table at
            // 2149056512-21692, and A2=0, then moves +132 on by one.
            case 2149036764u:
                c.V0 = mem.ReadU16(c.S3 + 80);
                c.V1 = 5u;
                c.V0 = c.V0 & 7;
                if (c.V0 != c.V1) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    c.V1 = (uint)(short)mem.ReadU16(c.S3 + 82);
                    if (c.V1 != c.V0) {
                        c.A0 = 1705;
                    } else {
                        c.A0 = 1705;
                        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 132);
                        c.V0 = c.V0 << 2;
                        c.At = 2149056512;
                        c.At = c.At + c.V0;
                        c.A1 = mem.ReadU32(c.At - 21692);
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU32(c.V0 - 14248);
                        c.A2 = 0;
                        c.RA = 2149036844;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 132);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S3 + 132, (ushort)(c.V0 & 0xFFFF));
                    }
                }
                // A negative +82 ends the sequence. The counters reset, one rand() bit picks table
                // 2149056512-22328 (odd) or 2149056512-22312 (even) for +76, and the step
                // advances.
                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 82);
                if ((int)c.V0 < 0) {
                    mem.WriteU16(c.S3 + 80, (ushort)0);
                    mem.WriteU16(c.S3 + 82, (ushort)0);
                    c.RA = 2149036888;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0) {
                        c.V0 = 2149056512;
                        c.V0 = c.V0 - 22328;
                        mem.WriteU32(c.S3 + 76, c.V0);
                    } else {
                        c.V0 = 2149056512;
                        c.V0 = c.V0 - 22312;
                        mem.WriteU32(c.S3 + 76, c.V0);
                    }
                    c.V0 = mem.ReadU16(c.S3 + 44);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S3 + 44, (ushort)(c.V0 & 0xFFFF));
                }
                break;
            // Reads +80 and +82 as one word and compares it with 0x380001, which calls the routine
            // at 2147745792-14372 with 1666 at one point in the sequence. Once +82 goes negative
            // it branches on which of the two tables chosen in the previous step is in +76.
            case 2149036948u:
                c.V1 = 3670016;
                c.V0 = mem.ReadU32(c.S3 + 80);
                c.V1 = c.V1 | 1;
                if (c.V0 == c.V1) {
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.A0 = 1666;
                    c.RA = 2149036988;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                }
                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 82);
                if ((int)c.V0 < 0) {
                    c.V1 = mem.ReadU32(c.S3 + 76);
                    c.V0 = 2149056512;
                    c.V0 = c.V0 - 22312;
                    // For the 2149056512-22328 table (anything but -22312), it builds the polygon
                    // effect, sets up the entity and jumps to step 5. The other branch sets step
                    // 4.
                    if (c.V1 != c.V0) {
                        // Mask 0xF7EFFFFF clears bits 27 and 20 of the flags at +52 and keeps bit
                        // 23. S2 points at the 8-bytes-per-polygon coordinate table at
                        // 2149056512-21988, and S0 = 128 is reused below for bytes.
                        c.A1 = 4159635456u;
                        c.A1 = c.A1 | 65535;
                        c.A0 = 8;
                        c.S2 = 2149056512;
                        c.S2 = c.S2 - 21988;
                        c.V0 = 4;
                        c.S0 = 128;
                        c.At = 2147942400;
                        // Writes 4 to the global halfword at 2147942400+12056. Entity fields are
                        // then set: byte +24=48, +2=128, +36=442, +86=29, byte +25=128, +6=0,
                        // +124=224, byte +108=128.
                        mem.WriteU16(c.At + 12056, (ushort)(c.V0 & 0xFFFF));
                        c.V1 = mem.ReadU32(c.S3 + 52);
                        c.V0 = 48;
                        mem.WriteU8(c.S3 + 24, (byte)(c.V0 & 0xFF));
                        c.V0 = 128;
                        mem.WriteU16(c.S3 + 2, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 442;
                        mem.WriteU16(c.S3 + 36, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 29;
                        mem.WriteU16(c.S3 + 86, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 224;
                        mem.WriteU8(c.S3 + 25, (byte)(c.S0 & 0xFF));
                        mem.WriteU16(c.S3 + 6, (ushort)0);
                        mem.WriteU16(c.S3 + 124, (ushort)(c.V0 & 0xFFFF));
                        mem.WriteU8(c.S3 + 108, (byte)(c.S0 & 0xFF));
                        c.V1 = c.V1 & c.A1;
                        mem.WriteU32(c.S3 + 52, c.V1);
                        c.V0 = 2147745792;
                        // The routine at 2147745792-14308 gets A0=8 and the one at -14372 gets
                        // 1713. S5 was zeroed just before, to serve as the loop counter.
                        c.V0 = mem.ReadU32(c.V0 - 14308);
                        c.S5 = 0;
                        c.RA = 2149037260;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU32(c.V0 - 14372);
                        c.A0 = 1713;
                        c.RA = 2149037280;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        // S1 was set to 0 or 128 from the variant at the top, giving A2 = 0/128 as
                        // a v offset and A0 = 103/231 (S1|103).
                        c.V0 = c.S1;
                        c.A0 = c.V0 | 103;
                        c.A2 = c.V0;
                        // S1 is the head record at 2148007936+28652 + 52×index. Its color bytes at
                        // +4..6 and +16..18 become 95, and those at +28..30 and +40..42 become 31.
                        c.V1 = mem.ReadU32(c.S3 + 100);
                        c.A1 = 128;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936;
                        c.V1 = c.V1 + 28652;
                        c.S1 = c.V0 + c.V1;
                        c.V0 = 95;
                        mem.WriteU8(c.S1 + 6, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S1 + 5, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S1 + 4, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S1 + 18, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S1 + 17, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S1 + 16, (byte)(c.V0 & 0xFF));
                        c.V0 = 31;
                        mem.WriteU8(c.S1 + 30, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S1 + 29, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S1 + 28, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S1 + 42, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S1 + 41, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S1 + 40, (byte)(c.V0 & 0xFF));
                        c.V0 = 444;
                        mem.WriteU16(c.S1 + 38, (ushort)(c.V0 & 0xFFFF));
                        // The record's first word links to the next record. That record gets a
                        // fixed quad with corners (84,48), (172,48), (84,152) and (172,152) at
                        // +8/+10, +20/+22, +32/+34 and +44/+46, plus u/v bytes and +14 = S4.
                        c.S1 = mem.ReadU32(c.S1);
                        c.V0 = 84;
                        mem.WriteU16(c.S1 + 32, (ushort)(c.V0 & 0xFFFF));
                        mem.WriteU16(c.S1 + 8, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 172;
                        mem.WriteU16(c.S1 + 44, (ushort)(c.V0 & 0xFFFF));
                        mem.WriteU16(c.S1 + 20, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 48;
                        mem.WriteU16(c.S1 + 22, (ushort)(c.V0 & 0xFFFF));
                        mem.WriteU16(c.S1 + 10, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 152;
                        mem.WriteU16(c.S1 + 46, (ushort)(c.V0 & 0xFFFF));
                        mem.WriteU16(c.S1 + 34, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 215;
                        mem.WriteU8(c.S1 + 48, (byte)(c.V0 & 0xFF));
                        mem.WriteU8(c.S1 + 24, (byte)(c.V0 & 0xFF));
                        c.V0 = 4;
                        mem.WriteU8(c.S1 + 7, (byte)(c.V0 & 0xFF));
                        c.V0 = 436;
                        mem.WriteU16(c.S1 + 38, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 8;
                        mem.WriteU8(c.S1 + 25, (byte)(c.A2 & 0xFF));
                        mem.WriteU8(c.S1 + 13, (byte)(c.A2 & 0xFF));
                        mem.WriteU8(c.S1 + 49, (byte)(c.A0 & 0xFF));
                        mem.WriteU8(c.S1 + 37, (byte)(c.A0 & 0xFF));
                        mem.WriteU8(c.S1 + 36, (byte)(c.S0 & 0xFF));
                        mem.WriteU8(c.S1 + 12, (byte)(c.S0 & 0xFF));
                        mem.WriteU16(c.S1 + 50, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 25;
                        mem.WriteU16(c.S1 + 26, (ushort)(c.V0 & 0xFFFF));
                        mem.WriteU16(c.S1 + 14, (ushort)(c.S4 & 0xFFFF));
                        // Fills the next 24 linked records from the coordinate table, 8 bytes
                        // each. Every vertex stores the raw byte and then rewrites it with an
                        // offset. x gets +84 and its u byte is x−128; y gets +48 and its v byte is
                        // A2+y. For example, bytes 100 and 20 give x=184, u=228 (byte of -28),
                        // y=68 and v=20+A2.
                        c.S1 = mem.ReadU32(c.S1);
                        while (true) {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU8(c.S2);
                            c.S2 = c.S2 + 1;
                            mem.WriteU16(c.S1 + 8, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = mem.ReadU8(c.S1 + 8);
                            c.V1 = mem.ReadU16(c.S1 + 8);
                            c.V0 = c.V0 - 128;
                            c.V1 = c.V1 + 84;
                            mem.WriteU8(c.S1 + 12, (byte)(c.V0 & 0xFF));
                            mem.WriteU16(c.S1 + 8, (ushort)(c.V1 & 0xFFFF));
                            c.V0 = mem.ReadU8(c.S2);
                            c.S2 = c.S2 + 1;
                            mem.WriteU16(c.S1 + 10, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = mem.ReadU8(c.S1 + 10);
                            c.V1 = mem.ReadU16(c.S1 + 10);
                            c.V0 = c.A2 + c.V0;
                            c.V1 = c.V1 + 48;
                            mem.WriteU8(c.S1 + 13, (byte)(c.V0 & 0xFF));
                            mem.WriteU16(c.S1 + 10, (ushort)(c.V1 & 0xFFFF));
                            c.V0 = mem.ReadU8(c.S2);
                            c.S2 = c.S2 + 1;
                            mem.WriteU16(c.S1 + 32, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = mem.ReadU8(c.S1 + 32);
                            c.V1 = mem.ReadU16(c.S1 + 32);
                            c.V0 = c.V0 - 128;
                            c.V1 = c.V1 + 84;
                            mem.WriteU8(c.S1 + 36, (byte)(c.V0 & 0xFF));
                            mem.WriteU16(c.S1 + 32, (ushort)(c.V1 & 0xFFFF));
                            c.V0 = mem.ReadU8(c.S2);
                            c.S2 = c.S2 + 1;
                            mem.WriteU16(c.S1 + 34, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = mem.ReadU8(c.S1 + 34);
                            c.V1 = mem.ReadU16(c.S1 + 34);
                            c.V0 = c.A2 + c.V0;
                            c.V1 = c.V1 + 48;
                            mem.WriteU8(c.S1 + 37, (byte)(c.V0 & 0xFF));
                            mem.WriteU16(c.S1 + 34, (ushort)(c.V1 & 0xFFFF));
                            c.V0 = mem.ReadU8(c.S2);
                            c.S2 = c.S2 + 1;
                            mem.WriteU16(c.S1 + 20, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = mem.ReadU8(c.S1 + 20);
                            c.V1 = mem.ReadU16(c.S1 + 20);
                            c.V0 = c.V0 - 128;
                            c.V1 = c.V1 + 84;
                            mem.WriteU8(c.S1 + 24, (byte)(c.V0 & 0xFF));
                            mem.WriteU16(c.S1 + 20, (ushort)(c.V1 & 0xFFFF));
                            c.V0 = mem.ReadU8(c.S2);
                            mem.WriteU16(c.S1 + 22, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = mem.ReadU8(c.S1 + 22);
                            // S5 counts the records. The pointer into the table moves 8 bytes per
                            // pass: 7 increments inside the body and one at the loop end, or one
                            // after the break.
                            c.S5 = c.S5 + 1;
                            c.V0 = c.A2 + c.V0;
                            mem.WriteU8(c.S1 + 25, (byte)(c.V0 & 0xFF));
                            c.V0 = mem.ReadU16(c.S1 + 22);
                            c.S2 = c.S2 + 1;
                            c.V0 = c.V0 + 48;
                            mem.WriteU16(c.S1 + 22, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = mem.ReadU8(c.S2);
                            c.S2 = c.S2 + 1;
                            mem.WriteU16(c.S1 + 44, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = mem.ReadU8(c.S1 + 44);
                            c.V1 = mem.ReadU16(c.S1 + 44);
                            c.V0 = c.V0 - 128;
                            c.V1 = c.V1 + 84;
                            mem.WriteU8(c.S1 + 48, (byte)(c.V0 & 0xFF));
                            mem.WriteU16(c.S1 + 44, (ushort)(c.V1 & 0xFFFF));
                            // All 12 color bytes become 128 (A1), +7=4, +38=438, +50=61, +26=25
                            // and +14=S4. The last table byte is the y of the fourth vertex.
                            c.V1 = mem.ReadU8(c.S2);
                            c.V0 = 4;
                            mem.WriteU8(c.S1 + 7, (byte)(c.V0 & 0xFF));
                            c.V0 = 438;
                            mem.WriteU16(c.S1 + 38, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = 61;
                            mem.WriteU16(c.S1 + 50, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = 25;
                            mem.WriteU8(c.S1 + 42, (byte)(c.A1 & 0xFF));
                            mem.WriteU8(c.S1 + 41, (byte)(c.A1 & 0xFF));
                            mem.WriteU8(c.S1 + 40, (byte)(c.A1 & 0xFF));
                            mem.WriteU8(c.S1 + 30, (byte)(c.A1 & 0xFF));
                            mem.WriteU8(c.S1 + 29, (byte)(c.A1 & 0xFF));
                            mem.WriteU8(c.S1 + 28, (byte)(c.A1 & 0xFF));
                            mem.WriteU8(c.S1 + 18, (byte)(c.A1 & 0xFF));
                            mem.WriteU8(c.S1 + 17, (byte)(c.A1 & 0xFF));
                            mem.WriteU8(c.S1 + 16, (byte)(c.A1 & 0xFF));
                            mem.WriteU8(c.S1 + 6, (byte)(c.A1 & 0xFF));
                            mem.WriteU8(c.S1 + 5, (byte)(c.A1 & 0xFF));
                            mem.WriteU8(c.S1 + 4, (byte)(c.A1 & 0xFF));
                            mem.WriteU16(c.S1 + 26, (ushort)(c.V0 & 0xFFFF));
                            mem.WriteU16(c.S1 + 14, (ushort)(c.S4 & 0xFFFF));
                            mem.WriteU16(c.S1 + 46, (ushort)(c.V1 & 0xFFFF));
                            c.V0 = mem.ReadU8(c.S1 + 46);
                            c.V1 = mem.ReadU16(c.S1 + 46);
                            c.V0 = c.A2 + c.V0;
                            c.V1 = c.V1 + 48;
                            mem.WriteU8(c.S1 + 49, (byte)(c.V0 & 0xFF));
                            // The count is tested before S1 follows the link, so after 24 passes
                            // S1 points past the last record filled.
                            c.V0 = (int)c.S5 < 24 ? 1u : 0u;
                            mem.WriteU16(c.S1 + 46, (ushort)(c.V1 & 0xFFFF));
                            c.S1 = mem.ReadU32(c.S1);
                            if (c.V0 == 0) {
                                break;
                            }
                            c.S2 = c.S2 + 1;
                        }
                        c.S2 = c.S2 + 1;
                        // Parameters that UpdateWeaponPolygons and later steps read: +138=64
                        // (per-call angle step), +146=+148=256, +126=32, +144=0. The property
                        // fields +66, +60, +73, +64, +88, +106 and +50 are set directly before the
                        // routine at 2147745792-14332 is called with the entity.
                        c.V0 = 64;
                        mem.WriteU16(c.S3 + 138, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 256;
                        mem.WriteU16(c.S3 + 148, (ushort)(c.V0 & 0xFFFF));
                        mem.WriteU16(c.S3 + 146, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 32;
                        c.V1 = 4;
                        mem.WriteU16(c.S3 + 126, (ushort)(c.V0 & 0xFFFF));
                        mem.WriteU16(c.S3 + 66, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 130;
                        mem.WriteU16(c.S3 + 60, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 80;
                        mem.WriteU8(c.S3 + 73, (byte)(c.V0 & 0xFF));
                        c.V0 = 2;
                        mem.WriteU16(c.S3 + 144, (ushort)0);
                        mem.WriteU16(c.S3 + 64, (ushort)(c.V1 & 0xFFFF));
                        mem.WriteU16(c.S3 + 88, (ushort)(c.V1 & 0xFFFF));
                        mem.WriteU16(c.S3 + 106, (ushort)(c.V0 & 0xFFFF));
                        mem.WriteU16(c.S3 + 50, (ushort)0);
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU32(c.V0 - 14332);
                        c.A0 = c.S3;
                        c.RA = 2149038012;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        // Jumps straight to step 5 instead of incrementing.
                        c.V0 = 5;
                        mem.WriteU16(c.S3 + 44, (ushort)(c.V0 & 0xFFFF));
                    } else {
                        // For the -22312 table, the polygon setup is skipped. The global halfword
                        // at 2147942400+12052 is set to 4, +76 to table 2149056512-22296, the
                        // counters reset, +36=438, and mask 0xFFEFFFFF clears only bit 20 of the
                        // flags.
                        c.A1 = 4159635456u;
                        c.A0 = 4293853184u;
                        c.A0 = c.A0 | 65535;
                        c.S0 = 4;
                        c.V0 = 2149056512;
                        c.V0 = c.V0 - 22296;
                        c.At = 2147942400;
                        mem.WriteU16(c.At + 12052, (ushort)(c.S0 & 0xFFFF));
                        mem.WriteU32(c.S3 + 76, c.V0);
                        c.V0 = mem.ReadU32(c.S3 + 52);
                        c.V1 = 438;
                        mem.WriteU16(c.S3 + 80, (ushort)0);
                        mem.WriteU16(c.S3 + 82, (ushort)0);
                        mem.WriteU16(c.S3 + 36, (ushort)(c.V1 & 0xFFFF));
                        c.V0 = c.V0 & c.A0;
                        mem.WriteU32(c.S3 + 52, c.V0);
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU32(c.V0 - 14308);
                        // The routine at -14308 is called with 7 and the one at -14372 with 1637,
                        // and then 2149035628 is called with the entity and A1=0 before the step
                        // is set to 4.
                        c.A0 = 7;
                        c.RA = 2149037104;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU32(c.V0 - 14372);
                        c.A0 = 1637;
                        c.RA = 2149037124;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.A0 = c.S3;
                        c.A1 = 0;
                        c.RA = 2149037136;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149035628);
                        mem.WriteU16(c.S3 + 44, (ushort)(c.S0 & 0xFFFF));
                    }
                }
                break;
            // Once +82 turns negative, it calls the routine at 2149034952 with the entity. Until
            // then, each call passes table 2149056512-22048 and A1=0 to the routine at
            // 2147745792-14396. No change to +44 is made here.
            case 2149038024u:
                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 82);
                if ((int)c.V0 < 0) {
                    c.A0 = c.S3;
                    c.RA = 2149039224;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149034952);
                } else {
                    c.A0 = 2149056512;
                    c.A0 = c.A0 - 22048;
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 14396);
                    c.A1 = 0;
                    c.RA = 2149038068;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                }
                break;
            // Grows the effect. +126 rises by one on frames where counter&3 is 0, up to 96. +144
            // rises by 8 up to 288. +146 falls by 4 per call, and once it is below 40 it is
            // clamped to 40 and the step advances.
            case 2149038076u:
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14140);
                c.V0 = c.V0 & 3;
                if (c.V0 == 0) {
                    c.V0 = mem.ReadU16(c.S3 + 126);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S3 + 126, (ushort)(c.V0 & 0xFFFF));
                }
                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 126);
                // Signed compares with 97 and 289 mean 96 and 288 are kept as they are, and
                // anything larger is clamped to them.
                c.V0 = (int)c.V0 < 97 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = 96;
                } else {
                    c.V0 = 96;
                    mem.WriteU16(c.S3 + 126, (ushort)(c.V0 & 0xFFFF));
                }
                c.V0 = mem.ReadU16(c.S3 + 144);
                c.V0 = c.V0 + 8;
                mem.WriteU16(c.S3 + 144, (ushort)(c.V0 & 0xFFFF));
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 289 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = 288;
                } else {
                    c.V0 = 288;
                    mem.WriteU16(c.S3 + 144, (ushort)(c.V0 & 0xFFFF));
                }
                c.V0 = mem.ReadU16(c.S3 + 146);
                c.V0 = c.V0 - 4;
                mem.WriteU16(c.S3 + 146, (ushort)(c.V0 & 0xFFFF));
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 40 ? 1u : 0u;
                if (c.V0 == 0) {
                    c.A0 = c.S3;
                } else {
                    c.A0 = c.S3;
                    c.A2 = 0;
                    // A1 = ((variant+1)<<12) | 84, so variant 0 gives 4180 and variant 1 gives
                    // 8276. It is passed with the entity and A2=0 to the routine at
                    // 2147745792-14348 once +146 falls below 40.
                    c.A1 = 2149056512;
                    c.A1 = mem.ReadU32(c.A1 - 21604);
                    c.V0 = 40;
                    mem.WriteU16(c.S3 + 146, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 14348);
                    c.A1 = c.A1 + 1;
                    c.A1 = c.A1 << 12;
                    c.A1 = c.A1 | 84;
                    c.RA = 2149038260;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16(c.S3 + 44);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S3 + 44, (ushort)(c.V0 & 0xFFFF));
                }
                // +148 mirrors +146 before the polygons are rebuilt, so both radii used in
                // UpdateWeaponPolygons are equal in this step.
                c.V0 = mem.ReadU16(c.S3 + 146);
                mem.WriteU16(c.S3 + 148, (ushort)(c.V0 & 0xFFFF));
                UpdateWeaponPolygons(c, m);
                break;
            // Same +126 ramp, but +146 shrinks by 1 per call. When it goes negative, bit 3 of +50
            // is cleared on the record linked from the head record, +146 is set to 0 and the step
            // advances.
            case 2149038272u:
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14140);
                c.V0 = c.V0 & 3;
                if (c.V0 == 0) {
                    c.V0 = mem.ReadU16(c.S3 + 126);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S3 + 126, (ushort)(c.V0 & 0xFFFF));
                }
                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 126);
                c.V0 = (int)c.V0 < 97 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = 96;
                } else {
                    c.V0 = 96;
                    mem.WriteU16(c.S3 + 126, (ushort)(c.V0 & 0xFFFF));
                }
                c.V0 = mem.ReadU16(c.S3 + 146);
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S3 + 146, (ushort)(c.V0 & 0xFFFF));
                c.V0 = c.V0 << 16;
                if ((int)c.V0 < 0) {
                    c.V1 = mem.ReadU32(c.S3 + 100);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.At = 2148007936;
                    c.At = c.At + c.V0;
                    c.S1 = mem.ReadU32(c.At + 28652);
                    c.V0 = mem.ReadU16(c.S1 + 50);
                    c.V0 = c.V0 & 65527;
                    mem.WriteU16(c.S1 + 50, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = mem.ReadU16(c.S3 + 44);
                    mem.WriteU16(c.S3 + 146, (ushort)0);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S3 + 44, (ushort)(c.V0 & 0xFFFF));
                }
                c.V0 = mem.ReadU16(c.S3 + 146);
                mem.WriteU16(c.S3 + 148, (ushort)(c.V0 & 0xFFFF));
                UpdateWeaponPolygons(c, m);
                break;
            // Fades out. +144 drops by 16 and is clamped at 0. +124, which starts at 224, counts
            // down, and the step advances on the call that takes it below zero, the 225th. The
            // head record's color at +42 drops by 1 on calls where +124 is even, but never below
            // 1.
            case 2149038452u:
                c.V0 = mem.ReadU16(c.S3 + 144);
                c.V0 = c.V0 - 16;
                mem.WriteU16(c.S3 + 144, (ushort)(c.V0 & 0xFFFF));
                c.V0 = c.V0 << 16;
                if ((int)c.V0 < 0) {
                    mem.WriteU16(c.S3 + 144, (ushort)0);
                }
                c.V0 = mem.ReadU16(c.S3 + 124);
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S3 + 124, (ushort)(c.V0 & 0xFFFF));
                c.V0 = c.V0 << 16;
                if ((int)c.V0 < 0) {
                    c.V0 = mem.ReadU16(c.S3 + 44);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S3 + 44, (ushort)(c.V0 & 0xFFFF));
                }
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14140);
                c.V0 = c.V0 & 3;
                if (c.V0 == 0) {
                    c.V0 = mem.ReadU16(c.S3 + 126);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S3 + 126, (ushort)(c.V0 & 0xFFFF));
                }
                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 126);
                c.V0 = (int)c.V0 < 97 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = 96;
                } else {
                    c.V0 = 96;
                    mem.WriteU16(c.S3 + 126, (ushort)(c.V0 & 0xFFFF));
                }
                c.V1 = mem.ReadU32(c.S3 + 100);
                c.A0 = 2148007936;
                c.A0 = c.A0 + 28652;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = mem.ReadU16(c.S3 + 124);
                c.V1 = c.V1 & 1;
                if (c.V1 != 0) {
                    c.S1 = c.V0 + c.A0;
                } else {
                    c.S1 = c.V0 + c.A0;
                    c.V0 = mem.ReadU8(c.S1 + 42);
                    c.V0 = c.V0 < 2 ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.V0 = mem.ReadU8(c.S1 + 42);
                        c.V0 = c.V0 - 1;
                        mem.WriteU8(c.S1 + 42, (byte)(c.V0 & 0xFF));
                    }
                }
                // The fade value is copied to the head record's color bytes +40/+41 and +28..30,
                // so those five bytes always match +42.
                c.V0 = mem.ReadU8(c.S1 + 42);
                mem.WriteU8(c.S1 + 41, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.S1 + 40, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.S1 + 30, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.S1 + 29, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.S1 + 28, (byte)(c.V0 & 0xFF));
                UpdateWeaponPolygons(c, m);
                break;
            // Byte +108 drops by 1 with a floor of 4, and bit 3 of byte +25 is set on every call.
            // The head record's byte +18 drops by 2 while it is 9 or more. For example, starting
            // from 95 it goes 93, 91, … 9, 7 and then stays at 7.
            case 2149038712u:
                c.V0 = mem.ReadU8(c.S3 + 108);
                c.V0 = c.V0 - 1;
                mem.WriteU8(c.S3 + 108, (byte)(c.V0 & 0xFF));
                c.V0 = mem.ReadU8(c.S3 + 25);
                c.V1 = mem.ReadU8(c.S3 + 108);
                c.V0 = c.V0 | 8;
                c.V1 = c.V1 < 4 ? 1u : 0u;
                if (c.V1 == 0) {
                    mem.WriteU8(c.S3 + 25, (byte)(c.V0 & 0xFF));
                } else {
                    mem.WriteU8(c.S3 + 25, (byte)(c.V0 & 0xFF));
                    c.V0 = 4;
                    mem.WriteU8(c.S3 + 108, (byte)(c.V0 & 0xFF));
                }
                c.V0 = mem.ReadU32(c.S3 + 100);
                c.A0 = 2148007936;
                c.A0 = c.A0 + 28652;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.S1 = c.V1 + c.A0;
                c.V0 = mem.ReadU8(c.S1 + 18);
                c.V0 = c.V0 < 9 ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = mem.ReadU8(c.S1 + 18);
                    c.V0 = c.V0 + 254;
                    mem.WriteU8(c.S1 + 18, (byte)(c.V0 & 0xFF));
                }
                c.V0 = mem.ReadU8(c.S1 + 18);
                mem.WriteU8(c.S1 + 17, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.S1 + 16, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.S1 + 6, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.S1 + 5, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.S1 + 4, (byte)(c.V0 & 0xFF));
                // +144 grows by 16. Once it passes 288, bit 3 of +50 is set on the record linked
                // from the head, the routine at 2147745792-14372 is called with 1590, and the step
                // advances.
                c.V0 = mem.ReadU16(c.S3 + 144);
                c.V0 = c.V0 + 16;
                mem.WriteU16(c.S3 + 144, (ushort)(c.V0 & 0xFFFF));
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 289 ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V1 = mem.ReadU32(c.S3 + 100);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.S1 = c.V0 + c.A0;
                    c.S1 = mem.ReadU32(c.S1);
                    c.V0 = mem.ReadU16(c.S1 + 50);
                    c.V0 = c.V0 | 8;
                    mem.WriteU16(c.S1 + 50, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.A0 = 1590;
                    c.RA = 2149038972;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16(c.S3 + 44);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S3 + 44, (ushort)(c.V0 & 0xFFFF));
                }
                UpdateWeaponPolygons(c, m);
                break;
            // Like the previous step, but +108 drops by 2 (adding 254 to the byte) with a floor of
            // 4. For example, 5 becomes 3, which is reset to 4. +144 shrinks by 8 with a floor of
            // 0 and +146 grows by 12.
            case 2149038992u:
                c.V0 = mem.ReadU8(c.S3 + 108);
                c.V0 = c.V0 + 254;
                mem.WriteU8(c.S3 + 108, (byte)(c.V0 & 0xFF));
                c.V0 = mem.ReadU8(c.S3 + 25);
                c.V1 = mem.ReadU8(c.S3 + 108);
                c.V0 = c.V0 | 8;
                c.V1 = c.V1 < 4 ? 1u : 0u;
                if (c.V1 == 0) {
                    mem.WriteU8(c.S3 + 25, (byte)(c.V0 & 0xFF));
                } else {
                    mem.WriteU8(c.S3 + 25, (byte)(c.V0 & 0xFF));
                    c.V0 = 4;
                    mem.WriteU8(c.S3 + 108, (byte)(c.V0 & 0xFF));
                }
                c.V1 = mem.ReadU32(c.S3 + 100);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.S1 = c.V0 + c.V1;
                c.V0 = mem.ReadU8(c.S1 + 18);
                c.V0 = c.V0 < 9 ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = mem.ReadU8(c.S1 + 18);
                    c.V0 = c.V0 + 254;
                    mem.WriteU8(c.S1 + 18, (byte)(c.V0 & 0xFF));
                }
                c.V0 = mem.ReadU8(c.S1 + 18);
                mem.WriteU8(c.S1 + 17, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.S1 + 16, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.S1 + 6, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.S1 + 5, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.S1 + 4, (byte)(c.V0 & 0xFF));
                c.V0 = mem.ReadU16(c.S3 + 144);
                c.V0 = c.V0 - 8;
                mem.WriteU16(c.S3 + 144, (ushort)(c.V0 & 0xFFFF));
                c.V0 = c.V0 << 16;
                if ((int)c.V0 < 0) {
                    mem.WriteU16(c.S3 + 144, (ushort)0);
                }
                c.V0 = mem.ReadU16(c.S3 + 146);
                c.V0 = c.V0 + 12;
                c.V1 = c.V0;
                mem.WriteU16(c.S3 + 146, (ushort)(c.V0 & 0xFFFF));
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // While +146 stays at 512 or below it is copied into +148 and the polygons are
                // rebuilt. Beyond 512 the routine at 2149034952 is called with the entity instead.
                c.V0 = (int)c.V0 < 513 ? 1u : 0u;
                if (c.V0 != 0) {
                    mem.WriteU16(c.S3 + 148, (ushort)(c.V1 & 0xFFFF));
                    UpdateWeaponPolygons(c, m);
                } else {
                    c.A0 = c.S3;
                    c.RA = 2149039224;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149034952);
                }
                break;
            // A table entry that matches no case is sent to the dispatcher as a call target, and
            // the method returns straight after it.
            default:
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            }
        }
        // Restores every spilled register, including the caller's S3–S7 and FP that
        // UpdateWeaponPolygons overwrote.
        c.RA = mem.ReadU32(c.SP + 116);
        c.FP = mem.ReadU32(c.SP + 112);
        c.S7 = mem.ReadU32(c.SP + 108);
        c.S6 = mem.ReadU32(c.SP + 104);
        c.S5 = mem.ReadU32(c.SP + 100);
        c.S4 = mem.ReadU32(c.SP + 96);
        c.S3 = mem.ReadU32(c.SP + 92);
        c.S2 = mem.ReadU32(c.SP + 88);
        c.S1 = mem.ReadU32(c.SP + 84);
        c.S0 = mem.ReadU32(c.SP + 80);
        c.SP = c.SP + 120;
    }

    /// <summary>
    /// Rebuilds the ring of 24 linked quads from EntityWeaponAttack's state. It must be called from
    /// inside that method: it reads the entity from S3 and the value for +14 from S4, and it keeps
    /// the previous quad's outer edge in FP and in the caller's stack slots SP+56/64/72. The table
    /// at 2149056512-21796 holds one angle word per quad, and each is advanced by the halfword at
    /// +138 on every call.
    /// </summary>
    private static void UpdateWeaponPolygons(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        long product;
        c.S2 = 2149056512;
        c.S2 = c.S2 - 21988;
        c.V1 = mem.ReadU32(c.S3 + 100);
        c.S5 = 0;
        // The head record is again record index(+100)×52 in the array at 2148007936+28652.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.S1 = c.V0 + c.V1;
        // The head quad is set to (116,0), (140,0), (128−w,240) and (128+w,240), where w is +126.
        // For example, w = 32 puts the bottom corners at x 96 and 160. +50 is set to 1077.
        c.V0 = 116;
        mem.WriteU16(c.S1 + 8, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 140;
        mem.WriteU16(c.S1 + 20, (ushort)(c.V0 & 0xFFFF));
        c.V1 = mem.ReadU16(c.S3 + 126);
        c.V0 = 128;
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.S1 + 32, (ushort)(c.V0 & 0xFFFF));
        c.V1 = mem.ReadU16(c.S3 + 126);
        c.V0 = 240;
        mem.WriteU16(c.S1 + 46, (ushort)(c.V0 & 0xFFFF));
        mem.WriteU16(c.S1 + 34, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 1077;
        mem.WriteU16(c.S1 + 22, (ushort)0);
        mem.WriteU16(c.S1 + 10, (ushort)0);
        mem.WriteU16(c.S1 + 50, (ushort)(c.V0 & 0xFFFF));
        c.V1 = c.V1 + 128;
        mem.WriteU16(c.S1 + 44, (ushort)(c.V1 & 0xFFFF));
        c.S1 = mem.ReadU32(c.S1);
        c.S7 = 2149056512;
        c.S7 = c.S7 - 21796;
        // S4 is written to +14 of the record after the head before S4 is reused as a loop index,
        // so the caller's S4 value is only used here.
        mem.WriteU16(c.S1 + 14, (ushort)(c.S4 & 0xFFFF));
        c.S1 = mem.ReadU32(c.S1);
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.S1 + 50);
            c.V0 = c.V0 & 65527;
            // After the first quad, a quad's inner edge is the previous quad's outer edge: +8/+10
            // and +32/+34 come from FP and the saved slots, and S2 skips the 4 coordinate bytes it
            // would otherwise read.
            if (c.S5 != 0) {
                mem.WriteU16(c.S1 + 50, (ushort)(c.V0 & 0xFFFF));
                mem.WriteU16(c.S1 + 8, (ushort)(c.FP & 0xFFFF));
                c.T0 = mem.ReadU16(c.SP + 56);
                mem.WriteU16(c.S1 + 10, (ushort)(c.T0 & 0xFFFF));
                c.T0 = mem.ReadU16(c.SP + 64);
                mem.WriteU16(c.S1 + 32, (ushort)(c.T0 & 0xFFFF));
                c.T0 = mem.ReadU16(c.SP + 72);
                c.S2 = c.S2 + 4;
                mem.WriteU16(c.S1 + 34, (ushort)(c.T0 & 0xFFFF));
            } else {
                // The first quad computes its inner edge from angle entry 0. The y offset is
                // -(rsin>>5)×(+148)/256 and the x offset is (rcos>>5)×(+146)/256. Adding 255 to a
                // negative product before >>8 makes the division round toward zero. For example,
                // -(2048>>5)×256 = -16384, giving -64.
                mem.WriteU16(c.S1 + 50, (ushort)(c.V0 & 0xFFFF));
                c.S0 = 2149056512;
                c.S0 = (uint)(short)mem.ReadU16(c.S0 - 21796);
                c.A0 = c.S0;
                c.RA = 2149039416;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)((int)c.V0 >> 5);
                c.V1 = (uint)(short)mem.ReadU16(c.S3 + 148);
                c.V0 = 0u - c.V0;
                product = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 >= 0) {
                    c.A0 = c.S0;
                } else {
                    c.A0 = c.S0;
                    c.V0 = c.V0 + 255;
                }
                c.S0 = (uint)((int)c.V0 >> 8);
                c.RA = 2149039456;
                SoTN_main.rcos(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S3 + 146);
                c.V0 = (uint)((int)c.V0 >> 5);
                product = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V1 = c.LO;
                if ((int)c.V1 < 0) {
                    c.V1 = c.V1 + 255;
                }
                // Each edge vertex is the table byte plus 84 (x) or 48 (y), plus the rotated
                // offset.
                c.V0 = mem.ReadU8(c.S2);
                c.S2 = c.S2 + 1;
                c.V1 = (uint)((int)c.V1 >> 8);
                c.V0 = c.V0 + 84;
                c.V0 = c.V1 + c.V0;
                mem.WriteU16(c.S1 + 8, (ushort)(c.V0 & 0xFFFF));
                c.V0 = mem.ReadU8(c.S2);
                c.S2 = c.S2 + 1;
                c.V0 = c.V0 + 48;
                c.V0 = c.S0 + c.V0;
                mem.WriteU16(c.S1 + 10, (ushort)(c.V0 & 0xFFFF));
                c.V0 = mem.ReadU8(c.S2);
                c.S2 = c.S2 + 1;
                c.V0 = c.V0 + 84;
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.S1 + 32, (ushort)(c.V1 & 0xFFFF));
                c.V0 = mem.ReadU8(c.S2);
                c.S2 = c.S2 + 1;
                c.V0 = c.V0 + 48;
                c.V0 = c.S0 + c.V0;
                mem.WriteU16(c.S1 + 34, (ushort)(c.V0 & 0xFFFF));
            }
            // Multiplies by 0x2AAAAAAB and shifts the high word right by 2 to get (S5+1)/24, then
            // subtracts quotient×24, giving (S5+1) mod 24. For example, S5 = 23 gives 24, then 0,
            // so the last quad's outer edge uses angle 0 and closes the ring.
            c.V0 = 715784192;
            c.V0 = c.V0 | 43691;
            c.S4 = c.S5 + 1;
            product = (long)(int)c.S4 * (long)(int)c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = (uint)((int)c.S4 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 3;
            c.V0 = c.S4 - c.V0;
            c.V0 = c.V0 << 2;
            c.S6 = c.V0 + c.S7;
            c.S0 = (uint)(short)mem.ReadU16(c.S6);
            c.A0 = c.S0;
            c.RA = 2149039680;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 148);
            c.V0 = 0u - c.V0;
            product = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V1 = c.LO;
            if ((int)c.V1 >= 0) {
                c.A0 = c.S0;
            } else {
                c.A0 = c.S0;
                c.V1 = c.V1 + 255;
            }
            c.S0 = (uint)((int)c.V1 >> 8);
            c.RA = 2149039720;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 146);
            c.V0 = (uint)((int)c.V0 >> 5);
            product = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A3 = c.LO;
            if ((int)c.A3 < 0) {
                c.A3 = c.A3 + 255;
            }
            // The outer edge at +20/+22 and +44/+46 uses the next angle entry. Its four
            // coordinates are kept in FP and SP+56/64/72 for the next pass.
            c.A2 = mem.ReadU8(c.S2);
            c.S2 = c.S2 + 1;
            c.A3 = (uint)((int)c.A3 >> 8);
            c.A2 = c.A2 + 84;
            c.A2 = c.A3 + c.A2;
            mem.WriteU16(c.S1 + 20, (ushort)(c.A2 & 0xFFFF));
            c.A1 = mem.ReadU8(c.S2);
            c.S2 = c.S2 + 1;
            c.A1 = c.A1 + 48;
            c.A1 = c.S0 + c.A1;
            mem.WriteU16(c.S1 + 22, (ushort)(c.A1 & 0xFFFF));
            c.V0 = mem.ReadU8(c.S2);
            c.S2 = c.S2 + 1;
            c.V0 = c.V0 + 84;
            c.A3 = c.A3 + c.V0;
            mem.WriteU16(c.S1 + 44, (ushort)(c.A3 & 0xFFFF));
            c.V1 = mem.ReadU8(c.S2);
            c.V0 = c.S5 << 2;
            c.V1 = c.V1 + 48;
            c.V1 = c.S0 + c.V1;
            // S0 now points at this quad's own angle entry, which sets the inner brightness and is
            // advanced at the end of the pass.
            c.S0 = c.V0 + c.S7;
            mem.WriteU16(c.S1 + 46, (ushort)(c.V1 & 0xFFFF));
            c.A0 = (uint)(short)mem.ReadU16(c.S0);
            c.FP = c.A2;
            mem.WriteU16(c.SP + 56, (ushort)(c.A1 & 0xFFFF));
            mem.WriteU16(c.SP + 64, (ushort)(c.A3 & 0xFFFF));
            mem.WriteU16(c.SP + 72, (ushort)(c.V1 & 0xFFFF));
            c.RA = 2149039860;
            SoTN_main.rsin(c, m);
            // Brightness is ((rsin+4096)>>6)×(+144)/256, written to the inner color bytes +4..6
            // and +28..30. For example, a sine of 0 and +144 = 288 gives 64×288 = 18432, then 72.
            c.V0 = c.V0 + 4096;
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 144);
            c.V0 = (uint)((int)c.V0 >> 6);
            product = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) {
                c.S2 = c.S2 + 1;
            } else {
                c.S2 = c.S2 + 1;
                c.V0 = c.V0 + 255;
            }
            c.V0 = c.V0 >> 8;
            mem.WriteU8(c.S1 + 28, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S1 + 4, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S1 + 29, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S1 + 5, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S1 + 30, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S1 + 6, (byte)(c.V0 & 0xFF));
            // The same formula with the next angle sets the outer color bytes +16..18 and +40..42,
            // so brightness changes smoothly around the ring.
            c.A0 = (uint)(short)mem.ReadU16(c.S6);
            c.RA = 2149039932;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 4096;
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 144);
            c.V0 = (uint)((int)c.V0 >> 6);
            product = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) {
                c.S5 = c.S4;
            } else {
                c.S5 = c.S4;
                c.V0 = c.V0 + 255;
            }
            c.V0 = c.V0 >> 8;
            mem.WriteU8(c.S1 + 40, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S1 + 16, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S1 + 41, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S1 + 17, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S1 + 42, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S1 + 18, (byte)(c.V0 & 0xFF));
            // Each of the 24 angle words gets the sign-extended +138 added once per call, which is
            // what turns the ring between frames.
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 138);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S0, c.V0);
            // S5 already holds S5+1 from S4, and the link is followed before the test, matching
            // the 24-record chain built in EntityWeaponAttack.
            c.V0 = (int)c.S5 < 24 ? 1u : 0u;
            c.S1 = mem.ReadU32(c.S1);
        } while (c.V0 != 0);
    }

    /// <summary>
    /// Returns immediately without touching registers or memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170004_w0_020(CpuContext c, IMemory m) {
        return;
    }

    /// <summary>
    /// Updates the helper entity in A0, whose related entity pointer is at +140. If that entity's
    /// halfword +38 is zero, it calls the routine at 2149034952 with this entity. Otherwise it sets
    /// the entity up once while its step +44 is 0, and then on every call sets +22 from the
    /// frame-mod-3 table and adds +8/+12 into +0/+4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170008_w0_020(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        c.V1 = mem.ReadU32(c.S0 + 140);
        c.V0 = mem.ReadU16(c.V1 + 38);
        if (c.V0 == 0) {
            c.RA = 2149040136;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149034952);
        } else {
            // Setup copies +84 and +90 from the +140 entity, sets flags +52 to 0x08100000 (bits 27
            // and 20), sets +36 from the global halfword at 2147942400+13308, and reads the spawn
            // counter at 2149056512-15816.
            c.V0 = mem.ReadU16(c.S0 + 44);
            if (c.V0 != 0) {
                c.V0 = 2863267840;
            } else {
                c.V0 = 2863267840;
                c.V0 = mem.ReadU16(c.V1 + 84);
                c.V1 = mem.ReadU32(c.S0 + 140);
                c.A1 = 2147942400;
                c.A1 = c.A1 + 13308;
                mem.WriteU16(c.S0 + 84, (ushort)(c.V0 & 0xFFFF));
                c.V1 = mem.ReadU16(c.V1 + 90);
                c.V0 = 135266304u;
                mem.WriteU32(c.S0 + 52, c.V0);
                mem.WriteU16(c.S0 + 90, (ushort)(c.V1 & 0xFFFF));
                c.V1 = 2149056512;
                c.V1 = mem.ReadU32(c.V1 - 15816);
                c.V0 = mem.ReadU16(c.A1);
                c.A0 = c.V1;
                if ((int)c.V1 >= 0) {
                    mem.WriteU16(c.S0 + 36, (ushort)(c.V0 & 0xFFFF));
                } else {
                    mem.WriteU16(c.S0 + 36, (ushort)(c.V0 & 0xFFFF));
                    c.A0 = c.V1 + 3;
                }
                // N is rounded toward zero to a multiple of 4 (adding 3 first when negative) and
                // compared with N−1. They match when N mod 4 is 1: for example, N = 5 gives 4 = 4
                // and takes the fixed branch, while N = 6 gives 4 ≠ 5 and takes the random one.
                c.V0 = (uint)((int)c.A0 >> 2);
                c.V0 = c.V0 << 2;
                c.V1 = c.V1 - 1;
                if (c.V0 != c.V1) {
                    c.V0 = 4096;
                    c.V1 = mem.ReadU16(c.A1);
                    c.V0 = 2149056512;
                    c.V0 = c.V0 - 22188;
                    // Random branch: +76 gets table 2149056512-22188, +80 gets rand()&31, and +8
                    // gets 4864. The leading V0 = 4096 is replaced before use.
                    mem.WriteU32(c.S0 + 76, c.V0);
                    mem.WriteU16(c.S0 + 36, (ushort)(c.V1 & 0xFFFF));
                    c.RA = 2149040328;
                    SoTN_main.rand(c, m);
                    // Multiplying by 0x55555556 and taking the high word minus the sign bit gives
                    // N/3, so A0 ends up as N mod 3, times 10. For example, N = 5 gives 2, so +2 =
                    // 168 and +6 = 96.
                    c.V1 = 1431633920;
                    c.A0 = 2149056512;
                    c.A0 = mem.ReadU32(c.A0 - 15816);
                    c.V1 = c.V1 | 21846;
                    long signedProduct = (long)(int)c.A0 * (long)(int)c.V1;
                    c.LO = (uint)signedProduct;
                    c.HI = (uint)(signedProduct >> 32);
                    c.V0 = c.V0 & 31;
                    mem.WriteU16(c.S0 + 80, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 4864u;
                    mem.WriteU32(c.S0 + 8, c.V0);
                    c.V0 = (uint)((int)c.A0 >> 31);
                    c.V1 = c.HI;
                    c.V1 = c.V1 - c.V0;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.A0 = c.A0 - c.V0;
                    c.V0 = c.A0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 1;
                    c.V1 = c.V0 + 148;
                    c.V0 = c.V0 + 76;
                    mem.WriteU16(c.S0 + 2, (ushort)(c.V1 & 0xFFFF));
                    mem.WriteU16(c.S0 + 6, (ushort)(c.V0 & 0xFFFF));
                    c.RA = 2149040420;
                    SoTN_main.rand(c, m);
                    // +12 gets (rand()&8191)+16384, a value from 16384 to 24575.
                    c.V0 = c.V0 & 8191;
                    c.V0 = c.V0 + 16384;
                    mem.WriteU32(c.S0 + 12, c.V0);
                } else {
                    // Fixed branch: +8 = 4096, +12 = 17408, +76 = table 2149056512-22056, position
                    // halfwords +2 = 140 and +6 = 100, and +36 = global halfword minus 4.
                    c.V0 = 4096;
                    mem.WriteU32(c.S0 + 8, c.V0);
                    c.V0 = 17408;
                    mem.WriteU32(c.S0 + 12, c.V0);
                    c.V0 = 2149056512;
                    c.V0 = c.V0 - 22056;
                    mem.WriteU32(c.S0 + 76, c.V0);
                    c.V0 = 140;
                    mem.WriteU16(c.S0 + 2, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 100;
                    mem.WriteU16(c.S0 + 6, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = mem.ReadU16(c.A1);
                    c.V0 = c.V0 - 4;
                    mem.WriteU16(c.S0 + 36, (ushort)(c.V0 & 0xFFFF));
                }
                // After either branch the step goes to 1 and the spawn counter N goes up, so each
                // helper set up afterwards gets the next N.
                c.V1 = mem.ReadU16(c.S0 + 44);
                c.V0 = 2149056512;
                c.V0 = mem.ReadU32(c.V0 - 15816);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + 1;
                c.At = 2149056512;
                mem.WriteU32(c.At - 15816, c.V0);
                mem.WriteU16(c.S0 + 44, (ushort)(c.V1 & 0xFFFF));
                c.V0 = 2863267840;
            }
            // Computes the same frame-counter-mod-3 table lookup as EntityWeaponAttack, but
            // without the 15-bit mask, and adds 24 to the value written to +22 when the variant
            // word is nonzero.
            c.A0 = 2147745792;
            c.A0 = mem.ReadU32(c.A0 - 14140);
            c.V0 = c.V0 | 43691;
            ulong product = (ulong)c.A0 * (ulong)c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V1 = c.HI;
            c.V1 = c.V1 >> 1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 1;
            c.At = 2149056512;
            c.At = c.At + c.A0;
            c.V1 = mem.ReadU16(c.At - 22000);
            c.V0 = 2149056512;
            c.V0 = mem.ReadU32(c.V0 - 21604);
            if (c.V0 == 0) {
                mem.WriteU16(c.S0 + 22, (ushort)(c.V1 & 0xFFFF));
            } else {
                mem.WriteU16(c.S0 + 22, (ushort)(c.V1 & 0xFFFF));
                c.V0 = c.V1 + 24;
                mem.WriteU16(c.S0 + 22, (ushort)(c.V0 & 0xFFFF));
            }
            // Adds +8 into +0 and +12 into +4 on every call that does not take the +38 == 0 path,
            // including the call that ran setup.
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = mem.ReadU32(c.S0 + 8);
            c.V1 = mem.ReadU32(c.S0 + 4);
            c.A1 = mem.ReadU32(c.S0 + 12);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 + c.A1;
            mem.WriteU32(c.S0, c.V0);
            mem.WriteU32(c.S0 + 4, c.V1);
        }
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Returns immediately, with no effect on registers or memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_8017000C_w0_020(CpuContext c, IMemory m) {
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170010_w0_020(CpuContext c, IMemory m) {
        return;
    }

    /// <summary>
    /// Returns immediately, like the other empty entries in this class.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170014_w0_020(CpuContext c, IMemory m) {
        return;
    }

    /// <summary>
    /// Returns 20 in V0 and changes nothing else.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetWeaponId_w0_020(CpuContext c, IMemory m) {
        c.V0 = 20;
        return;
    }

    /// <summary>
    /// Returns immediately, leaving the entity in its argument untouched.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponShieldSpell_w0_020(CpuContext c, IMemory m) {
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170024_w0_020(CpuContext c, IMemory m) {
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170028_w0_020(CpuContext c, IMemory m) {
        return;
    }

    /// <summary>
    /// Returns immediately, as do the following entries through WeaponUnused3C_w0_020.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused2C_w0_020(CpuContext c, IMemory m) {
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused30_w0_020(CpuContext c, IMemory m) {
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused34_w0_020(CpuContext c, IMemory m) {
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused38_w0_020(CpuContext c, IMemory m) {
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused3C_w0_020(CpuContext c, IMemory m) {
        return;
    }
}
