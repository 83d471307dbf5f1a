/*
 * Routines for one weapon's entities, run against an emulated MIPS register file (CpuContext) and
 * guest memory: methods take arguments in A0–A2, return in V0, and save callee-saved registers and
 * RA in a frame carved from SP in guest memory. The two large handlers are state machines keyed by
 * the halfword at entity+0x2C. On step 0 they obtain a record index through a function pointer,
 * fill 0x34-byte records at 0x80086FEC and call SetWeaponProperties. On later calls they recompute
 * record vertices with rcos/rsin until a counter or timer runs out, then wipe the entity with
 * DestroyEntity. The word at 0x8017DC60 acts as a slot selector shared by the palette, sprite-bank
 * and attack code, and the pointer at 0x8006C3B8 names the entity the velocity helpers change.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// All state lives in CpuContext and guest memory, so a caller must load A0..A2 before a call and
/// read V0 afterwards; the C# methods keep nothing between calls.
/// </summary>
public static class SoTN_w1_046
{
    /// <summary>
    /// Wipes the entity whose address is in A0. If bit 0x800000 of the word at +0x34 is set, it
    /// first calls the function pointer stored at 0x8003C7B4 with A0 = the word at +0x64. That has
    /// to happen before the zeroing loop, which clears both +0x34 and +0x64.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_w1_046(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if m is some other IMemory implementation; every
        // method here repeats it.
        var mem = (PSMemory)m;

        // Uses a 0x18-byte frame: S0 at SP+16 and RA at SP+20. S0 keeps the entity address across
        // Dispatcher.Call, which may change A0.
        c.SP -= 0x18u; mem.WriteU32(c.SP + 16, c.S0); c.S0 = c.A0; mem.WriteU32(c.SP + 20, c.RA);
        c.V0 = mem.ReadU32(c.S0 + 0x34u); c.V1 = 0x800000u; c.V0 &= c.V1;
        if (c.V0 != 0) { c.V0 = 0x80040000u; c.V0 = mem.ReadU32(c.V0 - 0x384Cu); c.A0 = mem.ReadU32(c.S0 + 0x64u); c.RA = 0x8017DC9Cu; Dispatcher.Call(c, m, c.V0); }
        // Zeroes 0x2F words (0xBC bytes), from entity+0 through entity+0xB8. V1 counts writes, and
        // the loop exits once V1 reaches 0x2F.
        c.A0 = c.S0; c.A1 = 0x2Fu; c.V1 = 0u;
        while (true)
        {
            Interrupts.Poll(c, m);
            mem.WriteU32(c.A0, 0u); c.V1 += 1u; c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
            if (c.V0 == 0) break;
            c.A0 += 4;
        }
        // Leaves A0 at entity+0xBC, so callers must not expect A0 to still hold the entity.
        c.A0 += 4;
        c.RA = mem.ReadU32(c.SP + 20); c.S0 = mem.ReadU32(c.SP + 16); c.SP += 0x18u;
    }

    /// <summary>
    /// Copies one 0x300-byte block of halfwords and uploads it with LoadImage. A0 indexes the word
    /// table at 0x8017DC50. A zero entry there skips both the copy and the upload. The slot word at
    /// 0x8017DC60 sets the destination at slot*0x300 bytes past 0x8006EDCC.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadWeaponPalette_w1_046(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        c.SP -= 0x20u;
        // Turns the index into a byte offset into the word table.
        c.V1 = mem.ReadU32(0x80180000u - 0x23A0u); c.A0 <<= 2;
        mem.WriteU32(c.SP + 24, c.RA);
        c.At = 0x80180000u; c.At += c.A0; c.A1 = mem.ReadU32(c.At - 0x23B0u);
        // V0 = slot*3*256 = slot*0x300. For example, slot 1 gives 0x300 and a destination of
        // 0x8006F0CC.
        c.V0 = c.V1 << 1; c.V0 += c.V1; c.V0 <<= 8; c.V1 = 0x80070000u; c.V1 -= 0x1234u;
        if (c.A1 == 0) { c.V1 = c.V0 + c.V1; }
        else
        {
            c.V1 = c.V0 + c.V1; c.A0 = 0u;
            // Copies exactly 0x180 halfwords, because the count is checked after it is
            // incremented. Source and destination each advance by 2 per pass.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A1); c.A1 += 2;
                c.A0 += 1; mem.WriteU16(c.V1, (ushort)c.V0); c.V0 = ((int)c.A0 < 0x180) ? 1u : 0u;
                if (c.V0 == 0) break;
                c.V1 += 2;
            }
            // The halfwords at SP+16..22 become the rectangle (x 0, y 0xF1, width 0x100, height 3)
            // passed to LoadImage in A0. That is 0x300 halfwords, two 0x180-halfword slots, read
            // from A1 = 0x8006EDCC whatever the slot.
            c.V1 += 2; c.V0 = 0x100u; mem.WriteU16(c.SP + 20, (ushort)c.V0); c.V0 = 0x3u; mem.WriteU16(c.SP + 22, (ushort)c.V0);
            c.V0 = 0xF1u; c.A0 = c.SP + 16; c.A1 = 0x80070000u; c.A1 -= 0x1234u;
            mem.WriteU16(c.SP + 16, 0); mem.WriteU16(c.SP + 18, (ushort)c.V0);
            c.RA = 0x8017DD58u; SoTN_main.LoadImage(c, m);
        }
        c.RA = mem.ReadU32(c.SP + 24); c.SP += 0x20u;
    }

    /// <summary>
    /// Stores A0 into a word of the structure pointed to by 0x8003C788. The offset is +0x40 when
    /// the slot word at 0x8017DC60 is zero and +0x48 for any non-zero slot.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank1_w1_046(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        c.V1 = 0x80040000u;
        c.V1 = mem.ReadU32(c.V1 - 0x3878u);
        c.V0 = mem.ReadU32(0x80180000u - 0x23A0u);
        if (c.V0 == 0) { c.V1 += 0x40u; }
        else { c.V1 += 0x40u; c.V1 += 0x8u; }
        mem.WriteU32(c.V1, c.A0);
    }

    /// <summary>
    /// Same as SetSpriteBank1 but for the next word: +0x44 for slot zero, otherwise +0x4C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank2_w1_046(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        c.V1 = mem.ReadU32(0x80040000u - 0x3878u);
        c.V0 = mem.ReadU32(0x80180000u - 0x23A0u);
        if (c.V0 == 0) { c.V1 += 0x44u; }
        else { c.V1 += 0x44u; c.V1 += 0x8u; }
        mem.WriteU32(c.V1, c.A0);
    }

    /// <summary>
    /// On the entity pointed to by 0x8006C3B8, writes the low byte of A0 to +0xAC and zeroes the
    /// halfwords at +0x50 and +0x52. The pointer is read again before the halfword writes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponAnimation_w1_046(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        c.V0 = mem.ReadU32(0x80070000u - 0x3C48u);
        mem.WriteU8(c.V0 + 0xACu, (byte)c.A0);
        c.V0 = mem.ReadU32(0x80070000u - 0x3C48u);
        mem.WriteU16(c.V0 + 0x52u, 0); mem.WriteU16(c.V0 + 0x50u, 0);
    }

    /// <summary>
    /// Moves the signed word at +8 of the entity at 0x8006C3B8 toward zero by A0 without crossing
    /// zero. For example, -0x3000 with A0 = 0x1000 becomes -0x2000, while -0x800 would reach +0x800
    /// and is stored as 0. A0 is treated as a positive amount.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateX_w1_046(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        c.V1 = mem.ReadU32(0x80070000u - 0x3C48u);
        c.V0 = mem.ReadU32(c.V1 + 0x8u);
        if ((int)c.V0 < 0)
        {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0) { mem.WriteU32(c.V1 + 0x8u, c.V0); return; }
            // The over-shot sum is written first and then replaced by 0, so only 0 remains.
            mem.WriteU32(c.V1 + 0x8u, c.V0); mem.WriteU32(c.V1 + 0x8u, 0u); return;
        }
        c.V0 = c.V0 - c.A0;
        // Positive branch, mirrored: 0x1800 minus 0x1000 stores 0x800, and 0x800 minus 0x1000 goes
        // negative and ends as 0.
        if ((int)c.V0 >= 0) { mem.WriteU32(c.V1 + 0x8u, c.V0); return; }
        mem.WriteU32(c.V1 + 0x8u, c.V0); mem.WriteU32(c.V1 + 0x8u, 0u);
    }

    /// <summary>
    /// Same clamp-toward-zero rule as DecelerateX, applied to the word at +0xC. For example, 0x2400
    /// with A0 = 0x400 becomes 0x2000.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateY_w1_046(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        c.V1 = mem.ReadU32(0x80070000u - 0x3C48u);
        c.V0 = mem.ReadU32(c.V1 + 0xCu);
        if ((int)c.V0 < 0)
        {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0) { mem.WriteU32(c.V1 + 0xCu, c.V0); return; }
            mem.WriteU32(c.V1 + 0xCu, c.V0); mem.WriteU32(c.V1 + 0xCu, 0u); return;
        }
        c.V0 = c.V0 - c.A0;
        if ((int)c.V0 >= 0) { mem.WriteU32(c.V1 + 0xCu, c.V0); return; }
        mem.WriteU32(c.V1 + 0xCu, c.V0); mem.WriteU32(c.V1 + 0xCu, 0u);
    }

    /// <summary>
    /// Stores A0 into the word at +8 of the entity at 0x8006C3B8, negated only when the halfword at
    /// +0x14 is exactly 1. For example, A0 = 0x20000 with +0x14 = 1 stores 0xFFFE0000, while +0x14
    /// = 2 stores 0x20000 unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpeedX_w1_046(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        c.A1 = mem.ReadU32(0x80070000u - 0x3C48u);
        c.V1 = mem.ReadU16(c.A1 + 0x14u); c.V0 = 0x1u;
        if (c.V1 == c.V0) { c.A0 = 0u - c.A0; }
        mem.WriteU32(c.A1 + 0x8u, c.A0);
    }

    /// <summary>
    /// A0 picks the action. With 0, the entity at 0x80073F98 is always wiped. With 1, it is wiped
    /// only if the halfword at 0x80072F68 is non-zero, and that halfword is then cleared. Any other
    /// value changes nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntityWeapon_w1_046(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        c.SP -= 0x18u; mem.WriteU32(c.SP + 16, c.S0); c.S0 = c.A0;
        if (c.S0 != 0) { mem.WriteU32(c.SP + 20, c.RA); }
        else { mem.WriteU32(c.SP + 20, c.RA); c.A0 = 0x80070000u; c.A0 += 0x3F98u; c.RA = 0x8017DEBCu; DestroyEntity_w1_046(c, m); }
        c.V0 = 0x1u;
        if (c.S0 == c.V0)
        {
            c.S0 = 0x80070000u; c.S0 += 0x2F68u; c.V0 = mem.ReadU16(c.S0);
            // S0 holds the flag address across DestroyEntity, which saves and restores S0 in its
            // own frame. That lets the clear happen after the wipe.
            if (c.V0 != 0) { c.A0 = 0x80070000u; c.A0 += 0x3F98u; c.RA = 0x8017DEF0u; DestroyEntity_w1_046(c, m); mem.WriteU16(c.S0, 0); }
        }
        c.RA = mem.ReadU32(c.SP + 20); c.S0 = mem.ReadU32(c.SP + 16); c.SP += 0x18u;
    }

    /// <summary>
    /// A0 is the entity and A1 a mode. It calls the pointer at 0x8003C7D0 with A0 = slot word, A1 =
    /// a stack buffer at SP+16 and A2 = the sign-extended halfword at +0xAE, then copies buffer
    /// fields into the entity by mode. Modes 0 and 1 copy seven fields and call the pointer at
    /// 0x8003C804 with the entity. Mode 2 copies only +0x40. Negative modes and modes above 2 copy
    /// nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponProperties_w1_046(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        c.SP -= 0x58u; mem.WriteU32(c.SP + 72, c.S0);
        c.S0 = c.A0; c.A0 = mem.ReadU32(0x80180000u - 0x23A0u);
        c.V0 = mem.ReadU32(0x80040000u - 0x3830u); mem.WriteU32(c.SP + 76, c.S1);
        // S0 and S1 keep the entity and mode across the dispatched call; A0..A2 are reloaded as
        // its arguments.
        c.S1 = c.A1; mem.WriteU32(c.SP + 80, c.RA); c.A2 = (uint)(short)mem.ReadU16(c.S0 + 0xAEu);
        c.A1 = c.SP + 16; c.RA = 0x8017DF3Cu;
        Dispatcher.Call(c, m, c.V0);
        // Signed comparisons: a negative mode skips straight to the +0x3C check at the end.
        if ((int)c.S1 < 0)
        {
            c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
        }
        else
        {
            c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
            if (c.V0 != 0) { c.V0 = 0x2u; }
            else { c.V0 = 0x2u; if (c.S1 != c.V0) goto L1; goto L0; }

            // The buffer offset is the SP offset minus 16. Buffer+8 goes to +0x40, +12 to +0x42,
            // +40 to +0x3C, byte +26 to +0x49, +38 to +0x58, +42 to +0x6A and +48 to +0x32.
            c.V0 = mem.ReadU16(c.SP + 24); mem.WriteU16(c.S0 + 0x40u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.SP + 28); mem.WriteU16(c.S0 + 0x42u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.SP + 56); mem.WriteU16(c.S0 + 0x3Cu, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.SP + 42); mem.WriteU8(c.S0 + 0x49u, (byte)c.V0);
            c.V0 = mem.ReadU16(c.SP + 54); mem.WriteU16(c.S0 + 0x58u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.SP + 58); mem.WriteU16(c.S0 + 0x6Au, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.SP + 64); mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
            // Called only after all seven fields are written, so the callee sees the new values.
            c.V0 = mem.ReadU32(0x80040000u - 0x37FCu);
            c.A0 = c.S0; c.RA = 0x8017DFC4u;
            Dispatcher.Call(c, m, c.V0);
            goto L1;

L0:
            c.V0 = mem.ReadU16(c.SP + 24); mem.WriteU16(c.S0 + 0x40u, (ushort)c.V0);
L1:;
        }
        // Runs for every mode. If +0x3C holds 4, which may be the value just copied from
        // buffer+40, +0x40 is forced to 0xFF.
        c.V1 = mem.ReadU16(c.S0 + 0x3Cu);
        c.V0 = 0x4u;
        if (c.V1 != c.V0) { c.V0 = 0xFFu; }
        else { c.V0 = 0xFFu; mem.WriteU16(c.S0 + 0x40u, (ushort)c.V0); }
        c.RA = mem.ReadU32(c.SP + 80); c.S1 = mem.ReadU32(c.SP + 76);
        c.S0 = mem.ReadU32(c.SP + 72); c.SP += 0x58u;
    }

    /// <summary>
    /// Handler called repeatedly for the entity in A0, kept in S1. Step 0 at +0x2C sets up the
    /// entity and one 0x34-byte record. Every call then runs the timed triggers and writes a table
    /// value into the record. It advances the counter at +0x7E and redraws four vertices. The call
    /// that brings the counter to 9 wipes the entity, as does a failed setup.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponAttack_w1_046(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        // The 0x30-byte frame saves S0..S6 and RA. S registers carry values across the many calls
        // below.
        c.SP -= 0x30u; mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0; mem.WriteU32(c.SP + 44, c.RA);
        mem.WriteU32(c.SP + 40, c.S6); mem.WriteU32(c.SP + 36, c.S5);
        mem.WriteU32(c.SP + 32, c.S4); mem.WriteU32(c.SP + 28, c.S3);
        mem.WriteU32(c.SP + 24, c.S2); mem.WriteU32(c.SP + 16, c.S0);

        // S4 = byte +0x31 & 0x7F selects a 14-byte entry of the table at 0x8017DAD8. Zero in S4
        // also enables the extra setup and trigger work further down.
        c.V0 = mem.ReadU8(c.S1 + 0x31u);
        c.V1 = mem.ReadU32(0x80180000u - 0x23A0u);
        // A non-zero slot word gives S2 = 0x80, ORed into four record bytes, and S5 = 0x18, added
        // to the value stored at record+0xE. Slot zero leaves both 0.
        if (c.V1 == 0) { c.S4 = c.V0 & 0x7Fu; }
        else
        {
            c.S4 = c.V0 & 0x7Fu;
            c.S2 = 0x80u;
            c.S5 = 0x18u;
            goto L0;
        }
        c.S5 = 0u; c.S2 = 0u;
L0:;
        // 14*S4 is computed as (8*S4 - S4)*2. For example, S4 = 3 gives 42 = 0x2A.
        c.V0 = c.S4 << 3; c.V0 -= c.S4; c.V0 <<= 1;
        c.V1 = 0x80180000u; c.V1 -= 0x2528u;
        c.A0 = mem.ReadU16(c.S1 + 0x2Cu);
        if (c.A0 != 0) { c.S3 = c.V0 + c.V1; }
        else
        {
            c.S3 = c.V0 + c.V1;
            // Setup copies the words at 0x800733D8 and 0x800733DC to entity +0/+4 and the halfword
            // at 0x800733EC to +0x14.
            c.V0 = mem.ReadU32(0x80070000u + 0x33D8u);
            mem.WriteU32(c.S1 + 0x00u, c.V0);
            c.V0 = mem.ReadU32(0x80070000u + 0x33DCu);
            mem.WriteU32(c.S1 + 0x04u, c.V0);
            c.V0 = mem.ReadU16(0x80070000u + 0x33ECu);
            c.A0 = 0x4u;
            mem.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
            // Calls the pointer at 0x8003C7B8 with A0 = 4 and A1 = 1. The low 16 bits of V0,
            // sign-extended, are stored in +0x64. A result of -1 sends control to L4, which wipes
            // the entity.
            c.V0 = mem.ReadU32(0x80040000u - 0x3848u);
            c.A1 = 0x1u;
            c.RA = 0x8017E0C0u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16; c.V1 = (uint)((int)c.V0 >> 16); c.V0 = 0xFFFFFFFFu;
            if (c.V1 == c.V0)
            {
                mem.WriteU32(c.S1 + 0x64u, c.V1);
                goto L4;
            }
            mem.WriteU32(c.S1 + 0x64u, c.V1);
            // The record address is 0x80086FEC + index*0x34, with 52*index computed as
            // ((3*index)*4 + index)*4. For example, index 2 gives 0x68 and a record at 0x80087054.
            c.V0 = c.V1 << 1; c.V0 += c.V1; c.V0 <<= 2; c.V0 += c.V1; c.V0 <<= 2;
            c.V1 = 0x80080000u; c.V1 += 0x6FECu; c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0x0u);
            // Entry halfword +0 decides which byte pair gets 0x40 and which gets 0: +0x0C/+0x24
            // when it is non-zero, otherwise +0x18/+0x30.
            if (c.A0 == 0) { c.S0 = c.V0 + c.V1; }
            else
            {
                c.S0 = c.V0 + c.V1;
                c.V0 = 0x40u;
                mem.WriteU8(c.S0 + 0x24u, (byte)c.V0);
                mem.WriteU8(c.S0 + 0x0Cu, (byte)c.V0);
                mem.WriteU8(c.S0 + 0x30u, 0);
                mem.WriteU8(c.S0 + 0x18u, 0);
                goto L1;
            }
            c.V0 = 0x40u;
            mem.WriteU8(c.S0 + 0x24u, 0);
            mem.WriteU8(c.S0 + 0x0Cu, 0);
            mem.WriteU8(c.S0 + 0x30u, (byte)c.V0);
            mem.WriteU8(c.S0 + 0x18u, (byte)c.V0);
L1:;
            // Entry halfword +2 works the same way with S2|0x40 and S2. For a non-zero slot that
            // means 0xC0 and 0x80 across +0x0D/+0x19 versus +0x25/+0x31.
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0x2u);
            if (c.V0 == 0)
            {
                c.V0 = c.S2 | 0x40u;
            }
            else
            {
                c.V0 = c.S2 | 0x40u;
                mem.WriteU8(c.S0 + 0x19u, (byte)c.V0);
                mem.WriteU8(c.S0 + 0x0Du, (byte)c.V0);
                mem.WriteU8(c.S0 + 0x31u, (byte)c.S2);
                mem.WriteU8(c.S0 + 0x25u, (byte)c.S2);
                goto L2;
            }
            mem.WriteU8(c.S0 + 0x19u, (byte)c.S2);
            mem.WriteU8(c.S0 + 0x0Du, (byte)c.S2);
            mem.WriteU8(c.S0 + 0x31u, (byte)c.V0);
            mem.WriteU8(c.S0 + 0x25u, (byte)c.V0);
L2:;
            // Entry bytes +0xA, +0xB and +0xC are each copied into four record groups spaced 12
            // bytes apart, at +0x04, +0x10, +0x1C and +0x28.
            c.V0 = mem.ReadU8(c.S3 + 0xAu);
            mem.WriteU8(c.S0 + 0x28u, (byte)c.V0);
            mem.WriteU8(c.S0 + 0x1Cu, (byte)c.V0);
            mem.WriteU8(c.S0 + 0x10u, (byte)c.V0);
            mem.WriteU8(c.S0 + 0x04u, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S3 + 0xBu);
            mem.WriteU8(c.S0 + 0x29u, (byte)c.V0);
            mem.WriteU8(c.S0 + 0x1Du, (byte)c.V0);
            mem.WriteU8(c.S0 + 0x11u, (byte)c.V0);
            mem.WriteU8(c.S0 + 0x05u, (byte)c.V0);
            c.V1 = mem.ReadU8(c.S3 + 0xCu);
            c.V0 = 0x19u;
            mem.WriteU16(c.S0 + 0x1Au, (ushort)c.V0);
            mem.WriteU8(c.S0 + 0x2Au, (byte)c.V1);
            mem.WriteU8(c.S0 + 0x1Eu, (byte)c.V1);
            mem.WriteU8(c.S0 + 0x12u, (byte)c.V1);
            mem.WriteU8(c.S0 + 0x06u, (byte)c.V1);
            // Record +0x32 = 0x335 and +0x26 = halfword at 0x800733FC plus 2.
            c.V0 = mem.ReadU16(0x80070000u + 0x33FCu);
            c.V1 = 0x335u;
            mem.WriteU16(c.S0 + 0x32u, (ushort)c.V1);
            c.V0 += 2;
            mem.WriteU16(c.S0 + 0x26u, (ushort)c.V0);
            c.V0 = 0x860000u;
            c.S0 = c.S4 & 0xFFFFu;
            if (c.S0 != 0) { mem.WriteU32(c.S1 + 0x34u, c.V0); }
            else
            {
                // 0x860000 includes bit 0x800000, so a later DestroyEntity will call the release
                // pointer with the index at +0x64.
                mem.WriteU32(c.S1 + 0x34u, c.V0);
                c.A0 = c.S1; c.A1 = 0u; c.RA = 0x8017E1E0u;
                // Only when S4 is zero: SetWeaponProperties in mode 0, then fixed +0x46 = 0xF,
                // +0x47 = 0x14 and +0x12 = -5.
                SetWeaponProperties_w1_046(c, m);
                c.V0 = 0xFu; mem.WriteU8(c.S1 + 0x46u, (byte)c.V0);
                c.V0 = 0x14u; mem.WriteU8(c.S1 + 0x47u, (byte)c.V0);
                c.V0 = 0xFFFFFFFBu; mem.WriteU16(c.S1 + 0x12u, (ushort)c.V0);
            }
            // +0x82 is 20, or -20 when halfword +0x14 is non-zero.
            c.V1 = mem.ReadU16(c.S1 + 0x14u); c.V0 = 0x14u;
            if (c.V1 == 0)
            {
                mem.WriteU16(c.S1 + 0x82u, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S1 + 0x82u, (ushort)c.V0);
                c.V0 = 0xFFFFFFECu;
                mem.WriteU16(c.S1 + 0x82u, (ushort)c.V0);
            }
            // +0x80 is -5, or 11 when bit 0x20 of the word at 0x80072F2C is set.
            c.V0 = 0xFFFFFFFBu; mem.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
            c.V0 = mem.ReadU32(0x80070000u + 0x2F2Cu);
            c.V0 &= 0x20u;
            if (c.V0 == 0)
            {
                c.A0 = 0x1u;
            }
            else
            {
                c.A0 = 0x1u;
                c.V0 = 0xBu;
                mem.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
            }
            // The two offsets are added to entity halfwords +2 and +6 once, at setup. For example,
            // +2 = 100 with +0x82 = -20 becomes 80.
            c.V0 = mem.ReadU16(c.S1 + 0x2u);
            c.A1 = mem.ReadU16(c.S1 + 0x82u);
            c.V1 = mem.ReadU16(c.S1 + 0x6u);
            c.A2 = mem.ReadU16(c.S1 + 0x80u);
            c.V0 += c.A1;
            c.V1 += c.A2;
            mem.WriteU16(c.S1 + 0x2u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x6u, (ushort)c.V1);
            // A0 is still 1 from the branch above when the routine at 0x8017DE98 is dispatched.
            c.RA = 0x8017E25Cu; Dispatcher.Call(c, m, 0x8017DE98u);
            if (c.S0 != 0) { mem.WriteU16(c.S1 + 0x84u, 0); }
            else
            {
                mem.WriteU16(c.S1 + 0x84u, 0);
                // Only when S4 is zero: calls the pointer at 0x8003C7DC with A0 = 0x60A.
                c.V0 = mem.ReadU32(0x80040000u - 0x3824u);
                c.A0 = 0x60Au;
                c.RA = 0x8017E278u;
                Dispatcher.Call(c, m, c.V0);
            }
            // +0x1E takes the entry's +8 halfword and +0x7C its +6 halfword. The counters +0x7E
            // and +0x84 start at 0, the halfword at 0x80072F12 becomes 4, and the step advances to
            // 1.
            c.V0 = mem.ReadU16(c.S3 + 0x8u);
            mem.WriteU16(c.S1 + 0x1Eu, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 0x6u);
            mem.WriteU16(c.S1 + 0x7Eu, 0); mem.WriteU16(c.S1 + 0x7Cu, (ushort)c.V0);
            c.V0 = 0x4u; c.At = 0x80070000u; mem.WriteU16(c.At + 0x2F12u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x2Cu); c.V0 += 1u; mem.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
        }
        // Runs on every call, setup included, but only when S4 is zero. When the counter +0x7E is
        // 3 or 6, it calls the pointer at 0x8003C7F4 with the entity, A2 = 0 and A1 = ((slot+1) <<
        // 12) + 0x10032 or + 0x20032. For slot 0 that is 0x11032 or 0x21032.
        if (c.S4 != 0) { c.V0 = 0x3u; }
        else
        {
            c.V0 = 0x3u;
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x7Eu);
            if (c.V1 != c.V0) { c.V0 = 0x6u; }
            else { c.V0 = 0x6u; c.V0 = 0x10000u; c.V0 |= 0x32u; c.A0 = c.S1; c.A2 = 0u; c.A1 = mem.ReadU32(0x80180000u - 0x23A0u); c.V1 = mem.ReadU32(0x80040000u - 0x380Cu); c.A1 += 1; c.A1 <<= 12; c.A1 += c.V0; c.RA = 0x8017E2F4u; Dispatcher.Call(c, m, c.V1); c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x7Eu); c.V0 = 0x6u; }

            if (c.V1 != c.V0) { c.V0 = 0x20000u; }
            else
            {
                c.V0 = 0x20000u;
                c.V0 |= 0x32u;
                c.A0 = c.S1;
                c.A2 = 0u;
                c.A1 = mem.ReadU32(0x80180000u - 0x23A0u);
                c.V1 = mem.ReadU32(0x80040000u - 0x380Cu);
                c.A1 += 1; c.A1 <<= 12; c.A1 += c.V0; c.RA = 0x8017E330u; Dispatcher.Call(c, m, c.V1);
            }

            // +0x84 rises by one per call, starting at 1 on the setup call. Only the call that
            // makes it exactly 8 runs the pointer at 0x8003C858, with 0x60A, 0x50 and 0.
            c.V0 = mem.ReadU16(c.S1 + 0x84u); c.V1 = 0x8u; c.V0 += 1; mem.WriteU16(c.S1 + 0x84u, (ushort)c.V0);
            c.V0 <<= 16; c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != c.V1) { c.A0 = 0x60Au; }
            else
            {
                c.A0 = 0x60Au;
                c.A1 = 0x50u;
                c.V0 = mem.ReadU32(0x80040000u - 0x37A8u);
                c.A2 = 0u;
                c.RA = 0x8017E368u;
                Dispatcher.Call(c, m, c.V0);
            }
        }
        // The record address is rebuilt from +0x64 because S0 was reused as a flag.
        c.V1 = mem.ReadU32(c.S1 + 0x64u);
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0x4u);
        c.V0 = c.V1 << 1; c.V0 += c.V1; c.V0 <<= 2; c.V0 += c.V1; c.V0 <<= 2;
        c.V1 = 0x80080000u; c.V1 += 0x6FECu;
        // Entry halfword +4 selects the halfword table, 0x8017DAC4 when non-zero, otherwise
        // 0x8017DAB0. The table is indexed by +0x7E, and the value plus S5 goes to record+0xE.
        if (c.A0 == 0) { c.S0 = c.V0 + c.V1; }
        else
        {
            c.S0 = c.V0 + c.V1;
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x7Eu); c.V0 <<= 1;
            c.At = 0x80180000u; c.At += c.V0; c.V0 = mem.ReadU16(c.At - 0x253Cu);
            c.V0 = c.S5 + c.V0;
            goto L3;
        }
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x7Eu); c.V0 <<= 1;
        c.At = 0x80180000u; c.At += c.V0; c.V0 = mem.ReadU16(c.At - 0x2550u);
        c.V0 = c.S5 + c.V0;
L3:;

        mem.WriteU16(c.S0 + 0xEu, (ushort)c.V0);
        // The counter takes values 0..8 across calls. The call that raises it to 9 falls through
        // to L4 and wipes the entity without redrawing.
        c.V0 = mem.ReadU16(c.S1 + 0x7Eu); c.V0 += 1; mem.WriteU16(c.S1 + 0x7Eu, (ushort)c.V0);
        c.V0 <<= 16; c.V0 = (uint)((int)c.V0 >> 16); c.V0 = ((int)c.V0 < 0x9) ? 1u : 0u;
        if (c.V0 != 0) goto L5;
L4:;

        c.A0 = c.S1; c.RA = 0x8017E404u;
        DestroyEntity_w1_046(c, m);
        goto L10;
L5:;

        // Vertex inputs: S3 = angle +0x1E plus 0x600 and S5 = radius +0x7C. S2 = halfword
        // 0x800733DA + +0x82 is the x centre, and S6 = halfword 0x800733DE + +0x80 is the y
        // centre.
        c.S3 = mem.ReadU16(c.S1 + 0x1Eu);
        c.V1 = mem.ReadU16(0x80070000u + 0x33DAu);
        c.V0 = mem.ReadU16(c.S1 + 0x82u);
        c.S5 = mem.ReadU16(c.S1 + 0x7Cu);
        c.A0 = c.S3 + 0x600u; c.S2 = c.V1 + c.V0;
        c.V0 = mem.ReadU16(0x80070000u + 0x33DEu);
        c.V1 = mem.ReadU16(c.S1 + 0x80u);
        c.S3 = c.A0;
        c.V0 = c.V0 + c.V1;
        c.S6 = c.V0; c.V0 = mem.ReadU16(c.S1 + 0x14u);
        long H, I, J, v, w, x, y, z, aa, ab;
        // rcos/rsin use 4096 units per turn and return 4096 for 1.0, so (cos>>4)*r>>8 equals
        // r*cos/4096. For example, r = 0x20 at angle 0 gives 0x100*0x20>>8 = 0x20. A non-zero
        // +0x14 subtracts that term from x instead of adding it.
        if (c.V0 == 0)
        {
            c.S4 = c.S2;
        }
        else
        {
            c.S4 = c.S2; c.A0 <<= 16; c.A0 = (uint)((int)c.A0 >> 16); c.RA = 0x8017E45Cu; SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4); c.V1 = c.S5 << 16; c.V1 = (uint)((int)c.V1 >> 16);
            // LO and HI mirror the 64-bit product; only LO is used, and a product that overflows
            // 32 bits is truncated.
            H = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)H; c.HI = (uint)(H >> 32);
            c.V0 = c.LO; c.V0 = (uint)((int)c.V0 >> 8); c.V0 = c.S2 - c.V0; goto L6;
        }
        c.A0 <<= 16; c.A0 = (uint)((int)c.A0 >> 16); c.RA = 0x8017E488u; SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 4); c.V1 = c.S5 << 16; c.V1 = (uint)((int)c.V1 >> 16);
        I = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)I; c.HI = (uint)(I >> 32);
        c.V0 = c.LO; c.V0 = (uint)((int)c.V0 >> 8); c.V0 = c.S2 + c.V0;
L6:;

        // The four corners sit at angle+0x600, +0x200, -0x600 and -0x200 (+135°, +45°, -135°,
        // -45°) at radius r. They are stored as x/y pairs at record +8/+A, +14/+16, +20/+22 and
        // +2C/+2E.
        mem.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
        c.A0 = c.S3 << 16; c.A0 = (uint)((int)c.A0 >> 16);
        // y is always the centre minus r*sin, whatever the value of +0x14.
        c.RA = 0x8017E4B4u; SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4); c.V1 = c.S5 << 16; c.S2 = (uint)((int)c.V1 >> 16);
        J = (long)(int)c.V0 * (long)(int)c.S2;
        // The next corner's angle is computed into A0 here, before the y store.
        c.LO = (uint)J; c.HI = (uint)(J >> 32); c.A0 = c.S3 - 0x400u;
        c.V0 = c.LO; c.V0 = (uint)((int)c.V0 >> 8); c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S0 + 0xAu, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 0x14u);
        if (c.V0 == 0) { c.S3 = c.A0; }
        else
        {
            c.S3 = c.A0; c.A0 <<= 16; c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017E4F4u; SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4); long t = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)t; c.HI = (uint)(t >> 32); c.V0 = c.LO; c.V0 = (uint)((int)c.V0 >> 8); c.V0 = c.S4 - c.V0;
            goto L7;
        }
        c.A0 <<= 16; c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017E518u; SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 4); long u = (long)(int)c.V0 * (long)(int)c.S2;
        c.LO = (uint)u; c.HI = (uint)(u >> 32); c.V0 = c.LO; c.V0 = (uint)((int)c.V0 >> 8); c.V0 = c.S4 + c.V0;
L7:;

        mem.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
        c.A0 = c.S3 << 16; c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017E53Cu; SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4); c.V1 = c.S5 << 16; c.S2 = (uint)((int)c.V1 >> 16);
        v = (long)(int)c.V0 * (long)(int)c.S2; c.LO = (uint)v; c.HI = (uint)(v >> 32);
        c.A0 = c.S3 - 0x800u; c.V0 = c.LO; c.V0 = (uint)((int)c.V0 >> 8); c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 0x14u);
        if (c.V0 == 0) { c.S3 = c.A0; }
        else
        {
            c.S3 = c.A0; c.A0 <<= 16; c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017E57Cu; SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4); w = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)w; c.HI = (uint)(w >> 32); c.V0 = c.LO; c.V0 = (uint)((int)c.V0 >> 8); c.V0 = c.S4 - c.V0;
            goto L8;
        }
        c.A0 <<= 16; c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017E5A0u; SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 4); x = (long)(int)c.V0 * (long)(int)c.S2;
        c.LO = (uint)x; c.HI = (uint)(x >> 32); c.V0 = c.LO; c.V0 = (uint)((int)c.V0 >> 8); c.V0 = c.S4 + c.V0;
L8:;

        mem.WriteU16(c.S0 + 0x20u, (ushort)c.V0);
        c.A0 = c.S3 << 16; c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017E5C4u; SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4); c.V1 = c.S5 << 16; c.S2 = (uint)((int)c.V1 >> 16);
        y = (long)(int)c.V0 * (long)(int)c.S2; c.LO = (uint)y; c.HI = (uint)(y >> 32); c.A0 = c.S3 + 0x400u;
        c.V0 = c.LO; c.V0 = (uint)((int)c.V0 >> 8); c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S0 + 0x22u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 0x14u);
        if (c.V0 == 0) { c.S3 = c.A0; }
        else
        {
            c.S3 = c.A0; c.A0 <<= 16; c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017E604u; SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4); z = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)z; c.HI = (uint)(z >> 32); c.V0 = c.LO; c.V0 = (uint)((int)c.V0 >> 8); c.V0 = c.S4 - c.V0;
            goto L9;
        }
        c.A0 <<= 16; c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017E628u; SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 4); aa = (long)(int)c.V0 * (long)(int)c.S2;
        c.LO = (uint)aa; c.HI = (uint)(aa >> 32); c.V0 = c.LO; c.V0 = (uint)((int)c.V0 >> 8); c.V0 = c.S4 + c.V0;
L9:;

        mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
        c.A0 = c.S3 << 16; c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017E64Cu; SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4); c.V1 = c.S5 << 16; c.V1 = (uint)((int)c.V1 >> 16);
        ab = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)ab; c.HI = (uint)(ab >> 32);
        c.V0 = c.LO; c.V0 = (uint)((int)c.V0 >> 8); c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S0 + 0x2Eu, (ushort)c.V0);
// Shared exit for both the wipe path and the draw path.
L10:;
        c.RA = mem.ReadU32(c.SP + 44); c.S6 = mem.ReadU32(c.SP + 40);
        c.S5 = mem.ReadU32(c.SP + 36); c.S4 = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28); c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20); c.S0 = mem.ReadU32(c.SP + 16); c.SP += 0x30u;
    }

    /// <summary>
    /// State machine on +0x2C for the entity in A0 (held in S3), drawing 32 linked records as an
    /// arc. Step 0 sets up, and step 1 widens the end angle +0x7C until it reaches +0x90. Step 2
    /// lowers +0x98 while advancing the start angle +0x94, until +0x98 ≤ 0 wipes the entity.
    /// Negative steps or steps above 2 only redraw.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170004_w1_046(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        // The 0x70-byte frame saves S0..S7, FP and RA. S0 points at the halfword at 0x800733DA.
        c.SP -= 0x70u; mem.WriteU32(c.SP + 72, c.S0); c.S0 = 0x80070000u; c.S0 += 0x33DAu;
        mem.WriteU32(c.SP + 108, c.RA); mem.WriteU32(c.SP + 104, c.FP); mem.WriteU32(c.SP + 100, c.S7);
        mem.WriteU32(c.SP + 96, c.S6); mem.WriteU32(c.SP + 92, c.S5); mem.WriteU32(c.SP + 88, c.S4);
        mem.WriteU32(c.SP + 84, c.S3); mem.WriteU32(c.SP + 80, c.S2); mem.WriteU32(c.SP + 76, c.S1);
        // Before the step switch on every call, entity +2 and +6 take the halfwords at 0x800733DA
        // and 0x800733DE.
        c.V0 = mem.ReadU16(c.S0); c.S3 = c.A0; mem.WriteU16(c.S3 + 0x2u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S3 + 0x30u); c.V1 = mem.ReadU16(0x80070000u + 0x33DEu);
        // SP+16 keeps +0x30 & 0x7F00 as a zero/non-zero variant flag for setup values and vertex
        // bytes.
        c.V0 &= 0x7F00u; mem.WriteU16(c.SP + 16, (ushort)c.V0);
        mem.WriteU16(c.S3 + 0x6u, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.S3 + 0x2Cu); c.V0 = 0x1u;
        if (c.V1 == c.V0) { c.V0 = ((int)c.V1 < 0x2) ? 1u : 0u; }
        else
        {
            c.V0 = ((int)c.V1 < 0x2) ? 1u : 0u;
            if (c.V0 != 0)
            {
                if (c.V1 == 0) { c.A0 = 0x3u; goto L0; }
                c.A0 = 0x3u; goto L5;
            }
            c.V0 = 0x2u; if (c.V1 != c.V0) goto L5; goto L3;
L0:;
            // Calls the pointer at 0x8003C7B8 with A0 = 3 and A1 = 0x20. A sign-extended result of
            // -1 is stored in +0x64 and leads to a wipe.
            c.V0 = mem.ReadU32(0x80040000u - 0x3848u); c.A1 = 0x20u;
            c.RA = 0x8017E740u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16; c.V0 = (uint)((int)c.V0 >> 16); c.V1 = 0xFFFFFFFFu;
            if (c.V0 == c.V1)
            {
                mem.WriteU32(c.S3 + 0x64u, c.V0);
                goto L4;
            }
            mem.WriteU32(c.S3 + 0x64u, c.V0);
            // Walks 0x20 records, following the link word at each record's offset 0. Each gets
            // +0x32 = 0x335 and +0x26 = halfword at 0x800733FC plus 4.
            c.S5 = 0u; c.A1 = 0x335u; c.A0 = c.S0 + 0x22u;
            c.V1 = mem.ReadU32(c.S3 + 0x64u); c.V0 = 0x860000u;
            mem.WriteU32(c.S3 + 0x34u, c.V0);
            c.V0 = c.V1 << 1; c.V0 += c.V1; c.V0 <<= 2; c.V0 += c.V1; c.V0 <<= 2;
            c.V1 = 0x80080000u; c.V1 += 0x6FECu; c.S1 = c.V0 + c.V1;
            do
            {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.S1 + 0x32u, (ushort)c.A1);
                c.V0 = mem.ReadU16(c.A0); c.S5 += 1; c.V0 += 4; mem.WriteU16(c.S1 + 0x26u, (ushort)c.V0);
                c.V0 = ((int)c.S5 < 0x20) ? 1u : 0u; c.S1 = mem.ReadU32(c.S1);
            } while (c.V0 != 0);
            c.A0 = c.S3; c.A1 = 0u; c.RA = 0x8017E7BCu; SetWeaponProperties_w1_046(c, m);
            c.A0 = 0x1u; c.RA = 0x8017E7C4u; Dispatcher.Call(c, m, 0x8017DE98u);
            // With bit 0x20 of the word at 0x80072F2C set, the values are start = end = -0x200,
            // limit 0x280, radius 0x2E, rate 0x80 and centre offsets (-0x20, 4). Otherwise they
            // are -0x500, 0x700, 0x13, 0x200 and (0, -0x10).
            c.V0 = mem.ReadU32(0x80070000u + 0x2F2Cu); c.V0 &= 0x20u;
            if (c.V0 == 0)
            {
                c.V0 = 0xFFFFFE00u;
            }
            else
            {
                c.V0 = 0xFFFFFE00u;
                mem.WriteU32(c.S3 + 0x7Cu, c.V0); mem.WriteU32(c.S3 + 0x94u, c.V0);
                c.V0 = 0x280u; mem.WriteU32(c.S3 + 0x90u, c.V0);
                c.V0 = 0x2Eu; mem.WriteU32(c.S3 + 0x80u, c.V0);
                c.V0 = 0x80u; mem.WriteU32(c.S3 + 0x84u, c.V0);
                c.V0 = 0xFFFFFFE0u; mem.WriteU16(c.S3 + 0x20u, (ushort)c.V0);
                c.V0 = 0x4u; mem.WriteU16(c.S3 + 0x22u, (ushort)c.V0);
                c.V0 = 0xBu; mem.WriteU16(c.S3 + 0x10u, (ushort)c.V0);
                c.V0 = 0x2u; mem.WriteU16(c.S3 + 0x12u, (ushort)c.V0);
                c.A3 = mem.ReadU16(c.SP + 16);
                // The SP+16 flag picks the +0x46/+0x47 pair: 0xC/0x1C or 8/0x18 in the first
                // variant, and 0x13/0x1A or 0x10/0x16 in the second.
                if (c.A3 != 0) { c.V0 = 0xCu; mem.WriteU8(c.S3 + 0x46u, (byte)c.V0); c.V0 = 0x1Cu; goto L1; }
                c.V0 = 0x8u; mem.WriteU8(c.S3 + 0x46u, (byte)c.V0); c.V0 = 0x18u;
                goto L1;
            }
            c.V0 = 0xFFFFFB00u;
            mem.WriteU32(c.S3 + 0x7Cu, c.V0); mem.WriteU32(c.S3 + 0x94u, c.V0);
            c.V0 = 0x700u; mem.WriteU32(c.S3 + 0x90u, c.V0);
            c.V0 = 0x13u; mem.WriteU32(c.S3 + 0x80u, c.V0);
            c.V0 = 0x200u; mem.WriteU32(c.S3 + 0x84u, c.V0);
            c.V0 = 0xFFFFFFF0u; mem.WriteU16(c.S3 + 0x22u, (ushort)c.V0);
            c.V0 = 0x8u; mem.WriteU16(c.S3 + 0x10u, (ushort)c.V0);
            c.V0 = 0xFFFFFFEDu; mem.WriteU16(c.S3 + 0x20u, 0); mem.WriteU16(c.S3 + 0x12u, (ushort)c.V0);
            c.A3 = mem.ReadU16(c.SP + 16);
            if (c.A3 == 0) { c.V0 = 0x13u; }
            else { c.V0 = 0x13u; mem.WriteU8(c.S3 + 0x46u, (byte)c.V0); c.V0 = 0x1Au; goto L1; }
            c.V0 = 0x10u; mem.WriteU8(c.S3 + 0x46u, (byte)c.V0); c.V0 = 0x16u;
L1:;

            mem.WriteU8(c.S3 + 0x47u, (byte)c.V0);
            // Calls the pointer at 0x8003C7DC with 0x60C, then sets +0x98 = 0x100 and the halfword
            // at 0x80072F12 to 4. L2 moves the step to 1, and the same call still draws.
            c.V0 = mem.ReadU32(0x80040000u - 0x3824u); c.A0 = 0x60Cu;
            c.RA = 0x8017E8CCu; Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x100u; mem.WriteU32(c.S3 + 0x98u, c.V0);
            c.V0 = 0x4u; c.At = 0x80070000u; mem.WriteU16(c.At + 0x2F12u, (ushort)c.V0);
            goto L2;
        }
        // Widening: +0x7C grows by +0x84 per call. With -0x500 and 0x200 it goes -0x300, -0x100,
        // 0x100, 0x300, 0x500, 0x700. The sixth call reaches the limit 0x700 and moves to step 2.
        c.V0 = mem.ReadU32(c.S3 + 0x7Cu); c.V1 = mem.ReadU32(c.S3 + 0x84u); c.A0 = mem.ReadU32(c.S3 + 0x90u);
        c.V0 += c.V1; mem.WriteU32(c.S3 + 0x7Cu, c.V0);
        c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
        if (c.V0 != 0) goto L5;
L2:;

        c.V0 = mem.ReadU16(c.S3 + 0x2Cu); c.V0 += 1; mem.WriteU16(c.S3 + 0x2Cu, (ushort)c.V0);
        goto L5;
L3:;

        // +0x98 drops by 0x10 per call. +0x94 grows by +0x84/4, rounded toward zero by the +3 bias
        // for negatives, and stops at +0x90. With +0x84 = 0x200 that is 0x80 per call.
        c.V0 = mem.ReadU32(c.S3 + 0x98u); c.V1 = mem.ReadU32(c.S3 + 0x84u); c.V0 -= 0x10u;
        if ((int)c.V1 >= 0) { mem.WriteU32(c.S3 + 0x98u, c.V0); }
        else { mem.WriteU32(c.S3 + 0x98u, c.V0); c.V1 += 0x3u; }
        c.V0 = (uint)((int)c.V1 >> 2); c.V1 = mem.ReadU32(c.S3 + 0x94u); c.A0 = mem.ReadU32(c.S3 + 0x90u);
        c.V0 += c.V1; mem.WriteU32(c.S3 + 0x94u, c.V0); c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
        if (c.V0 == 0) { mem.WriteU32(c.S3 + 0x94u, c.A0); }
        // From 0x100, the ninth step-2 call gives 0x70, which is below 0x80 and clears +0x3C. The
        // sixteenth call reaches 0 and wipes the entity instead of drawing.
        c.V0 = mem.ReadU32(c.S3 + 0x98u); c.V0 = ((int)c.V0 < 0x80) ? 1u : 0u;
        if (c.V0 != 0) { mem.WriteU16(c.S3 + 0x3Cu, 0); }
        c.V0 = mem.ReadU32(c.S3 + 0x98u);
        if ((int)c.V0 > 0) goto L5;
L4:;

        c.A0 = c.S3; c.RA = 0x8017E988u;
        DestroyEntity_w1_046(c, m);
        goto L8;
L5:;

        // Drawing inputs: SP+40 = start angle +0x94 and SP+24 = x centre (+2 + +0x20). FP = y
        // centre (+6 + +0x22), S7 = radius +0x80 and SP+48 = scale +0x98. SP+32 = (end -
        // start)/16, rounded toward zero. For example, a span of 0xC00 gives 0xC0 per segment.
        c.A3 = mem.ReadU32(c.S3 + 0x94u);
        mem.WriteU32(c.SP + 40, c.A3);
        c.V0 = mem.ReadU32(c.S3 + 0x7Cu);
        c.A1 = (uint)(short)mem.ReadU16(c.S3 + 0x2u);
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + 0x20u);
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0x6u);
        c.A2 = c.V0 - c.A3;
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0x22u);
        c.A1 = c.A1 + c.V1;
        mem.WriteU32(c.SP + 24, c.A1);
        if ((int)c.A2 >= 0) { c.FP = c.A0 + c.V0; }
        else { c.FP = c.A0 + c.V0; c.A2 = c.A2 + 0xFu; }
        c.A2 = (uint)((int)c.A2 >> 4); c.S5 = 0u;
        mem.WriteU32(c.SP + 32, c.A2); c.S7 = mem.ReadU32(c.S3 + 0x80u);
        c.V0 = mem.ReadU32(c.S3 + 0x64u); c.A3 = mem.ReadU32(c.S3 + 0x98u);
        c.V1 = c.V0 << 1; c.V1 = c.V1 + c.V0; c.V1 = c.V1 << 2; c.V1 = c.V1 + c.V0; c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u; c.V0 += 0x6FECu; c.S1 = c.V1 + c.V0; mem.WriteU32(c.SP + 48, c.A3);
        c.A0 = (uint)((int)c.S5 >> 1);
        // Handles 32 records, where i = S5>>1, so each of the 16 segments is covered by two
        // records.
        while (true)
        {
            Interrupts.Poll(c, m);
            // V1 and A1 take the words at 0x8017DC10 for edge (i+1) mod 16 and edge i, scaled by
            // +0x98 and shifted right 8. Edge 16 wraps to entry 0. For example, an entry of 0x80
            // with scale 0x100 stays 0x80.
            c.V1 = c.A0 + 1u;
            if ((int)c.V1 >= 0) { c.V0 = c.V1; }
            else { c.V0 = c.V1; c.V0 = c.A0 + 0x10u; }
            c.V0 = (uint)((int)c.V0 >> 4); c.V0 <<= 4; c.V0 = c.V1 - c.V0; c.V0 <<= 2;
            c.A3 = 0x80180000u; c.A3 -= 0x23F0u; c.V0 = c.V0 + c.A3;
            c.V0 = mem.ReadU32(c.V0); c.A3 = mem.ReadU32(c.SP + 48);
            long J2 = (long)(int)c.A3 * (long)(int)c.V0; c.LO = (uint)J2; c.HI = (uint)(J2 >> 32);
            c.V1 = c.LO;
            if ((int)c.V1 >= 0) { c.V0 = c.A0 << 2; }
            else { c.V0 = c.A0 << 2; c.V1 = c.V1 + 0xFFu; }
            c.A3 = 0x80180000u; c.A3 -= 0x23F0u;
            c.V0 = c.V0 + c.A3;
            c.V0 = mem.ReadU32(c.V0); c.A3 = mem.ReadU32(c.SP + 48);
            long K2 = (long)(int)c.A3 * (long)(int)c.V0; c.LO = (uint)K2; c.HI = (uint)(K2 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) { c.V1 = (uint)((int)c.V1 >> 8); }
            else { c.V1 = (uint)((int)c.V1 >> 8); c.V0 = c.V0 + 0xFFu; }
            // With the flag zero, bytes +4/+5 get 96/256 of V1 and +6 gets 192/256. For example,
            // 0x80 gives 0x30, 0x30, 0x60. +0x1C..+0x1E get the same from A1, +0x10..+0x12 and
            // +0x28..+0x2A are zeroed, and radius offsets come from the table at 0x8017DB90.
            c.A3 = mem.ReadU16(c.SP + 16);
            if (c.A3 != 0) { c.A1 = (uint)((int)c.V0 >> 8); }
            else
            {
                c.A1 = (uint)((int)c.V0 >> 8);
                c.V0 = c.V1 << 1; c.V0 += c.V1; c.V1 = c.V0 << 5;
                if ((int)c.V1 >= 0) { c.A0 = c.V1; } else { c.A0 = c.V1; c.A0 = c.V1 + 0xFFu; }
                c.A0 = (uint)((int)c.A0 >> 8); mem.WriteU8(c.S1 + 0x4u, (byte)c.A0);
                c.V0 = c.V0 << 6;
                if ((int)c.V0 >= 0) { mem.WriteU8(c.S1 + 0x5u, (byte)c.A0); }
                else { mem.WriteU8(c.S1 + 0x5u, (byte)c.A0); c.V0 = c.V0 + 0xFFu; }
                c.V0 = (uint)((int)c.V0 >> 8); mem.WriteU8(c.S1 + 0x6u, (byte)c.V0);
                c.V0 = c.A1 << 1; c.V0 += c.A1; c.V1 = c.V0 << 5;
                if ((int)c.V1 >= 0) { c.A0 = c.V1; } else { c.A0 = c.V1; c.A0 = c.V1 + 0xFFu; }
                c.A0 = (uint)((int)c.A0 >> 8); mem.WriteU8(c.S1 + 0x1Cu, (byte)c.A0);
                c.V0 = c.V0 << 6;
                if ((int)c.V0 >= 0) { mem.WriteU8(c.S1 + 0x1Du, (byte)c.A0); }
                else { mem.WriteU8(c.S1 + 0x1Du, (byte)c.A0); c.V0 = c.V0 + 0xFFu; }
                c.A1 = (uint)((int)c.S5 >> 1); c.V1 = c.A1 + 1; c.A0 = c.V1;
                c.V0 = (uint)((int)c.V0 >> 8); mem.WriteU8(c.S1 + 0x1Eu, (byte)c.V0);
                mem.WriteU8(c.S1 + 0x12u, 0); mem.WriteU8(c.S1 + 0x11u, 0); mem.WriteU8(c.S1 + 0x10u, 0);
                mem.WriteU8(c.S1 + 0x2Au, 0); mem.WriteU8(c.S1 + 0x29u, 0);
                if ((int)c.V1 >= 0) { mem.WriteU8(c.S1 + 0x28u, 0); }
                else { mem.WriteU8(c.S1 + 0x28u, 0); c.A0 = c.A1 + 0x10u; }
                c.V0 = (uint)((int)c.A0 >> 4); c.V0 <<= 4; c.V0 = c.V1 - c.V0; c.V0 <<= 2;
                c.At = 0x80180000u; c.At += c.V0; c.A0 = mem.ReadU32(c.At - 0x2470u);
                c.V0 = c.A1 << 2; c.At = 0x80180000u; c.At += c.V0; c.V1 = mem.ReadU32(c.At - 0x2470u);
                c.V0 = c.S5 & 1u; goto L6;
            }
            // With the flag set, the weights swap: +4 and +0x1C get 192/256, and +5/+6 and
            // +0x1D/+0x1E get 96/256. Radius offsets come from the table at 0x8017DBD0.
            c.V0 = c.V1 << 1; c.V1 = c.V0 + c.V1; c.V0 = c.V1 << 6;
            if ((int)c.V0 < 0) { c.V0 = c.V0 + 0xFFu; }
            c.V0 = (uint)((int)c.V0 >> 8); mem.WriteU8(c.S1 + 0x4u, (byte)c.V0);
            c.V0 = c.V1 << 5;
            if ((int)c.V0 >= 0) { c.V1 = c.V0; }
            else { c.V1 = c.V0; c.V1 = c.V0 + 0xFFu; }
            c.V1 = (uint)((int)c.V1 >> 8); mem.WriteU8(c.S1 + 0x5u, (byte)c.V1);
            mem.WriteU8(c.S1 + 0x6u, (byte)c.V1);
            c.V0 = c.A1 << 1; c.V1 = c.V0 + c.A1; c.V0 = c.V1 << 6;
            if ((int)c.V0 < 0) { c.V0 = c.V0 + 0xFFu; }
            c.V0 = (uint)((int)c.V0 >> 8); mem.WriteU8(c.S1 + 0x1Cu, (byte)c.V0);
            c.V0 = c.V1 << 5;
            if ((int)c.V0 >= 0) { c.V1 = c.V0; }
            else { c.V1 = c.V0; c.V1 = c.V0 + 0xFFu; }
            c.V1 = (uint)((int)c.V1 >> 8); mem.WriteU8(c.S1 + 0x1Du, (byte)c.V1);
            c.A1 = (uint)((int)c.S5 >> 1); c.A0 = c.A1 + 1; c.V0 = c.A0; mem.WriteU8(c.S1 + 0x1Eu, (byte)c.V1);
            mem.WriteU8(c.S1 + 0x12u, 0); mem.WriteU8(c.S1 + 0x11u, 0); mem.WriteU8(c.S1 + 0x10u, 0);
            mem.WriteU8(c.S1 + 0x2Au, 0); mem.WriteU8(c.S1 + 0x29u, 0);
            if ((int)c.A0 >= 0) { mem.WriteU8(c.S1 + 0x28u, 0); }
            else { mem.WriteU8(c.S1 + 0x28u, 0); c.V0 = c.A1 + 0x10u; }
            c.V0 = (uint)((int)c.V0 >> 4); c.V0 <<= 4; c.V0 = c.A0 - c.V0; c.V0 <<= 2;
            c.At = 0x80180000u; c.At += c.V0; c.A0 = mem.ReadU32(c.At - 0x2430u);
            c.V0 = c.A1 << 2; c.At = 0x80180000u; c.At += c.V0; c.V1 = mem.ReadU32(c.At - 0x2430u);
            c.V0 = c.S5 & 1u;
L6:;

            // Odd records add the offsets to S7 and even records subtract them, so each pair of
            // records lies on both sides of radius S7.
            if (c.V0 == 0) { c.S4 = c.S7 + c.A0; }
            else
            {
                c.S4 = c.S7 + c.A0; c.S6 = c.S7 + c.V1; goto L7;
            }

            c.S4 = c.S7 - c.A0; c.S6 = c.S7 - c.V1;
L7:;

            // Angle (i+1)*step + start gives vertices +8/+A at radius S7 and +14/+16 at S4. Angle
            // i*step + start gives +20/+22 at S7 and +2C/+2E at S6.
            c.S0 = (uint)((int)c.S5 >> 1);
            c.A3 = mem.ReadU32(c.SP + 32); c.V0 = c.S0 + 1;
            long L2 = (long)(int)c.V0 * (long)(int)c.A3; c.LO = (uint)L2; c.HI = (uint)(L2 >> 32);
            c.A3 = mem.ReadU32(c.SP + 40); c.V0 = c.LO; c.S2 = c.V0 + c.A3; c.A0 = c.S2;
            c.RA = 0x8017EC70u;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long M2 = (long)(int)c.V0 * (long)(int)c.S7; c.LO = (uint)M2; c.HI = (uint)(M2 >> 32);
            c.A0 = c.S2; c.A3 = mem.ReadU32(c.SP + 24); c.V0 = c.LO; c.V0 = (uint)((int)c.V0 >> 8); c.V0 = c.A3 + c.V0;
            mem.WriteU16(c.S1 + 0x8u, (ushort)c.V0);
            c.RA = 0x8017EC94u;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long N2 = (long)(int)c.V0 * (long)(int)c.S7; c.LO = (uint)N2; c.HI = (uint)(N2 >> 32);
            c.A0 = c.S2; c.V0 = c.LO; c.V0 = (uint)((int)c.V0 >> 8); c.V0 = c.FP - c.V0;
            mem.WriteU16(c.S1 + 0xAu, (ushort)c.V0);
            c.RA = 0x8017ECB4u;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long O2 = (long)(int)c.V0 * (long)(int)c.S4; c.LO = (uint)O2; c.HI = (uint)(O2 >> 32);
            c.A0 = c.S2; c.A3 = mem.ReadU32(c.SP + 24); c.V0 = c.LO; c.V0 = (uint)((int)c.V0 >> 8); c.V0 = c.A3 + c.V0;
            mem.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
            c.RA = 0x8017ECD8u;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long P2 = (long)(int)c.V0 * (long)(int)c.S4; c.LO = (uint)P2; c.HI = (uint)(P2 >> 32);
            c.V0 = c.LO; c.A3 = mem.ReadU32(c.SP + 32);
            long Q2 = (long)(int)c.S0 * (long)(int)c.A3; c.LO = (uint)Q2; c.HI = (uint)(Q2 >> 32);
            c.V0 = (uint)((int)c.V0 >> 8); c.V0 = c.FP - c.V0;
            mem.WriteU16(c.S1 + 0x16u, (ushort)c.V0);
            c.A3 = mem.ReadU32(c.SP + 40); c.V0 = c.LO; c.S2 = c.V0 + c.A3; c.A0 = c.S2;
            c.RA = 0x8017ED10u;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long R2 = (long)(int)c.V0 * (long)(int)c.S7; c.LO = (uint)R2; c.HI = (uint)(R2 >> 32);
            c.A0 = c.S2; c.A3 = mem.ReadU32(c.SP + 24); c.V0 = c.LO; c.V0 = (uint)((int)c.V0 >> 8); c.V0 = c.A3 + c.V0;
            mem.WriteU16(c.S1 + 0x20u, (ushort)c.V0);
            c.RA = 0x8017ED34u;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long S2 = (long)(int)c.V0 * (long)(int)c.S7; c.LO = (uint)S2; c.HI = (uint)(S2 >> 32);
            c.A0 = c.S2; c.V0 = c.LO; c.V0 = (uint)((int)c.V0 >> 8); c.V0 = c.FP - c.V0;
            mem.WriteU16(c.S1 + 0x22u, (ushort)c.V0);
            c.RA = 0x8017ED54u;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long T2 = (long)(int)c.V0 * (long)(int)c.S6; c.LO = (uint)T2; c.HI = (uint)(T2 >> 32);
            c.A0 = c.S2; c.A3 = mem.ReadU32(c.SP + 24); c.V0 = c.LO; c.V0 = (uint)((int)c.V0 >> 8); c.V0 = c.A3 + c.V0;
            mem.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
            c.RA = 0x8017ED78u;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long U2 = (long)(int)c.V0 * (long)(int)c.S6; c.LO = (uint)U2; c.HI = (uint)(U2 >> 32);
            c.S5 = c.S5 + 1; c.V0 = c.LO; c.V0 = (uint)((int)c.V0 >> 8); c.V0 = c.FP - c.V0;
            mem.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
            // Moves to the linked record. The loop stops after S5 reaches 32.
            c.V0 = ((int)c.S5 < 0x20) ? 1u : 0u; c.S1 = mem.ReadU32(c.S1);
            if (c.V0 == 0) break;
            c.A0 = (uint)((int)c.S5 >> 1);
        }
        c.A0 = (uint)((int)c.S5 >> 1);
        // When +0x14 is non-zero, the x fields of all 32 records are mirrored as x' = 2*(+2) - x,
        // which also flips the +0x20 offset. For example, +2 = 100 with x = 130 gives 70.
        c.V0 = mem.ReadU16(c.S3 + 0x14u);
        if (c.V0 == 0)
        {
            c.S5 = 0u;
        }
        else
        {
            c.S5 = 0u;
            c.V1 = mem.ReadU32(c.S3 + 0x64u); c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0x2u);
            c.V0 = c.V1 << 1; c.V0 += c.V1; c.V0 <<= 2; c.V0 += c.V1; c.V0 <<= 2;
            c.V1 = 0x80080000u; c.V1 += 0x6FECu; c.S1 = c.V0 + c.V1;
            c.A0 <<= 1; c.S5 = c.S5 + 1;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S1 + 0x8u); c.V1 = mem.ReadU16(c.S1 + 0x14u); c.V0 = c.A0 - c.V0;
                mem.WriteU16(c.S1 + 0x8u, (ushort)c.V0); c.V0 = mem.ReadU16(c.S1 + 0x20u);
                c.V1 = c.A0 - c.V1; mem.WriteU16(c.S1 + 0x14u, (ushort)c.V1); c.V1 = mem.ReadU16(c.S1 + 0x2Cu);
                c.V0 = c.A0 - c.V0; c.V1 = c.A0 - c.V1; mem.WriteU16(c.S1 + 0x20u, (ushort)c.V0);
                c.V0 = ((int)c.S5 < 0x20) ? 1u : 0u; mem.WriteU16(c.S1 + 0x2Cu, (ushort)c.V1);
                c.S1 = mem.ReadU32(c.S1);
                if (c.V0 == 0) break;
                c.S5 = c.S5 + 1;
            }
            c.S5 = c.S5 + 1;
        }
// Shared exit: the wipe path jumps here and skips the mirroring.
L8:;
        c.RA = mem.ReadU32(c.SP + 108); c.FP = mem.ReadU32(c.SP + 104); c.S7 = mem.ReadU32(c.SP + 100);
        c.S6 = mem.ReadU32(c.SP + 96); c.S5 = mem.ReadU32(c.SP + 92); c.S4 = mem.ReadU32(c.SP + 88);
        c.S3 = mem.ReadU32(c.SP + 84); c.S2 = mem.ReadU32(c.SP + 80); c.S1 = mem.ReadU32(c.SP + 76);
        c.S0 = mem.ReadU32(c.SP + 72); c.SP += 0x70u;
    }

    /// <summary>
    /// Returns at once, with no register or memory changes; the other empty methods below behave
    /// the same.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170008_w1_046(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_8017000C_w1_046(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170010_w1_046(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170014_w1_046(CpuContext c, IMemory m)
    {
    }

    /// <summary>
    /// Returns 0x2E in V0 and changes nothing else.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetWeaponId_w1_046(CpuContext c, IMemory m)
    {
        c.V0 = 0x2Eu;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponShieldSpell_w1_046(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170024_w1_046(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170028_w1_046(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused2C_w1_046(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused30_w1_046(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused34_w1_046(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused38_w1_046(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused3C_w1_046(CpuContext c, IMemory m)
    {
    }
}
