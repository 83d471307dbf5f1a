/*
 * These routines drive entity and primitive records through an emulated CPU context. Arguments
 * arrive in A0/A1, results return in V0, and callee-saved registers are spilled to the emulated
 * stack and restored before return. The attack, spirit and transition routines all work on the
 * entity whose address is stored in the word at 0x8006C3B8. They share these fields on it:
 * +0x9C/+0x9E (script index and frame countdown), +0x98 (a primitive chain pointer), +0x7C (a
 * primitive) and +0x82/+0x84 (a pulse phase and strength). The transition routine resets the
 * script fields, and HuntingGirlDrawAttack_are then reads them on its next call.
 */
using System.Runtime.CompilerServices;
using System.Numerics;
using ZalriVel;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
namespace Recompiled {
    public static partial class SoTN_are {
/// <summary>
/// Updates the entity at A0 from the record 0xBC bytes below it (held in S1). Step +0x2C selects
/// the state: step 0 initializes the entity, step 1 waits for that record to reach certain values,
/// and steps 2 and 3 count down a fade. Every step then finishes in a shared tail that picks hitbox
/// and size values from tables, and destroys the entity unless the record's +0x26 equals 0x36.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_us_801D348C_are(CpuContext c, IMemory m) {
    PSMemory ma = (PSMemory)m;
    // S0 and S1 keep the entity and the lower record across the calls below, so they are saved
    // here and restored at the end.
    c.SP = c.SP - 0x20;
    ma.WriteU32(c.SP + 0x10, c.S0);
    c.S0 = c.A0;
    ma.WriteU32(c.SP + 0x18, c.RA);
    ma.WriteU32(c.SP + 0x14, c.S1);
    // These loads read the lower record's +0x2, +0x14 and +0x6 (0xBC below +0x2, +0x14, +0x6), so
    // this entity copies those fields from it every frame.
    c.V1 = ma.ReadU16(c.S0 - 0xBA);
    c.V0 = ma.ReadU16(c.S0 - 0xA8);
    c.A0 = ma.ReadU16(c.S0 - 0xB6);
    ma.WriteU16(c.S0 + 0x2, (ushort)(c.V1));
    c.V1 = ma.ReadU16(c.S0 + 0x2C);
    c.S1 = c.S0 - 0xBC;
    ma.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
    c.V0 = 0x1;
    if (c.V1 == c.V0) {
        ma.WriteU16(c.S0 + 0x6, (ushort)(c.A0));
        goto L_801D3524;
    }
    ma.WriteU16(c.S0 + 0x6, (ushort)(c.A0));
    // The step is a zero-extended halfword, so this signed test is true only for 0 and 1, and 1
    // was already handled; only step 0 reaches the initialization below.
    c.V0 = (((int)c.V1) < ((int)0x2)) ? 1u : 0u;
    if (c.V0 != 0u) {
        if (c.V1 != 0u) {
            goto L_801D3648;
        }
    } else {
        c.V0 = 0x2;
        if (c.V1 == c.V0) {
            c.V0 = 0x3;
            goto L_801D35F8;
        }
        c.V0 = 0x3;
        if (c.V1 != c.V0) {
            goto L_801D3648;
        }
        goto L_801D3604;
    }
    // Initializes the entity from the data block at 0x80180BD0, then sets bits 0x30 in +0x18 and
    // bit 0x8 in +0x19, and clears +0x56.
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 0xBD0;
    c.RA = 0x801CC6E4;
    InitializeEntity_are(c, m);
    c.V0 = ma.ReadU8(c.S0 + 0x18);
    c.V1 = ma.ReadU8(c.S0 + 0x19);
    ma.WriteU16(c.S0 + 0x56, (ushort)(0));
    c.V0 = c.V0 | 0x30;
    c.V1 = c.V1 | 0x8;
    ma.WriteU8(c.S0 + 0x18, (byte)(c.V0));
    ma.WriteU8(c.S0 + 0x19, (byte)(c.V1));
    goto L_801D3648;
L_801D3524:
    c.V1 = (uint)((short)ma.ReadU16(c.S0 - 0x66));
    c.V0 = 0x10;
    if (c.V1 != c.V0) {
        c.V0 = 0x6;
    } else {
        c.V0 = 0x6;
        c.V1 = ma.ReadU16(c.S0 - 0x90);
        if (c.V1 != c.V0) {
            c.V0 = 0x2;
        } else {
            c.V0 = 0x2;
            ma.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
            c.V0 = 0x20;
            ma.WriteU16(c.S0 + 0x56, (ushort)(c.V0));
            c.V0 = 0x60;
            ma.WriteU8(c.S0 + 0x6C, (byte)(c.V0));
            c.V0 = 0xB;
            ma.WriteU8(c.S0 + 0x19, (byte)(c.V0));
            c.V0 = 0x1C8;
            ma.WriteU16(c.S0 + 0x1A, (ushort)(c.V0));
            ma.WriteU16(c.S0 + 0x1C, (ushort)(c.V0));
        }
    }
    // This second check runs even when the first one fired, so if the lower record's +0x56 is 0x15
    // its step-3 values (0x21, 0x1B8) overwrite the step-2 ones.
    c.V1 = (uint)((short)ma.ReadU16(c.S1 + 0x56));
    c.V0 = 0x15;
    if (c.V1 != c.V0) {
        c.V0 = 0x3;
    } else {
        c.V0 = 0x3;
        ma.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
        c.V0 = 0x21;
        ma.WriteU16(c.S0 + 0x56, (ushort)(c.V0));
        c.V0 = 0x60;
        ma.WriteU8(c.S0 + 0x6C, (byte)(c.V0));
        c.V0 = 0xB;
        ma.WriteU8(c.S0 + 0x19, (byte)(c.V0));
        c.V0 = 0x1B8;
        ma.WriteU16(c.S0 + 0x1A, (ushort)(c.V0));
        ma.WriteU16(c.S0 + 0x1C, (ushort)(c.V0));
        c.V0 = 0x3;
    }
    // V0 is 3 on both paths above, so every frame spent in step 1 reloads the countdown at +0x80
    // with 3.
    ma.WriteU16(c.S0 + 0x80, (ushort)(c.V0));
    goto L_801D3648;
L_801D35F8:
    c.V0 = ma.ReadU16(c.S0 + 0x80);
    c.V0 = c.V0 - 0x1;
    ma.WriteU16(c.S0 + 0x80, (ushort)(c.V0));
    c.V0 = c.V0 << 16;
    if (c.V0 == 0u) {
        ma.WriteU16(c.S0 + 0x56, (ushort)(0));
    } else {
        c.V0 = ma.ReadU8(c.S0 + 0x6C);
        c.V0 = c.V0 + 0xE0;
        ma.WriteU8(c.S0 + 0x6C, (byte)(c.V0));
    }
    // After the countdown, the entity drops back to step 1 once the lower record's +0x56 no longer
    // matches the value that started this step (0x10 for step 2, 0x15 for step 3).
    c.V1 = (uint)((short)ma.ReadU16(c.S1 + 0x56));
    c.V0 = 0x10;
    goto L_801D364C;
L_801D3604:
    c.V0 = ma.ReadU16(c.S0 + 0x80);
    c.V0 = c.V0 - 0x1;
    ma.WriteU16(c.S0 + 0x80, (ushort)(c.V0));
    c.V0 = c.V0 << 16;
    if (c.V0 == 0u) {
        ma.WriteU16(c.S0 + 0x56, (ushort)(0));
    } else {
        c.V0 = ma.ReadU8(c.S0 + 0x6C);
        c.V0 = c.V0 + 0xE0;
        ma.WriteU8(c.S0 + 0x6C, (byte)(c.V0));
    }
    c.V1 = (uint)((short)ma.ReadU16(c.S1 + 0x56));
    c.V0 = 0x15;
L_801D364C:
    if (c.V1 == c.V0) {
        c.V0 = 0x1;
    } else {
        c.V0 = 0x1;
        ma.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
    }
L_801D3648:
    c.A0 = ma.ReadU8(c.S1 + 0x56);
    c.V0 = 0x1E;
    c.V1 = c.A0 & 0xFF;
    if (c.V1 != c.V0) {
        c.V0 = 0x1;
    } else {
        c.V0 = 0x1;
        c.V0 = 0x3;
    }
    ma.WriteU16(c.S0 + 0x3C, (ushort)(c.V0));
    // Values 5 through 30 map to table index 1 through 26, and any other value uses index 0.
    // Example: 0x10 (16) gives index 12, which becomes byte offset 48.
    c.V0 = c.A0 - 0x5;
    c.V0 = c.V0 & 0xFF;
    c.V0 = (c.V0 < 0x1A) ? 1u : 0u;
    if (c.V0 != 0u) {
        c.A0 = c.A0 - 0x4;
    } else {
        c.A0 = c.A0 - 0x4;
        c.A0 = 0;
    }
    c.V1 = c.A0 & 0xFF;
    c.V1 = c.V1 << 2;
    c.At = 0x80180000;
    c.At = c.At + c.V1;
    // Both tables have 4-byte entries. From 0x80182694 come two halfwords for +0x10/+0x12, and
    // from 0x80182628 come bytes at entry offsets 0 and 2 for +0x46/+0x47.
    c.V0 = ma.ReadU16(c.At + 0x2694);
    ma.WriteU16(c.S0 + 0x10, (ushort)(c.V0));
    c.At = 0x80180000;
    c.At = c.At + c.V1;
    c.V0 = ma.ReadU16(c.At + 0x2696);
    ma.WriteU16(c.S0 + 0x12, (ushort)(c.V0));
    c.At = 0x80180000;
    c.At = c.At + c.V1;
    c.V0 = ma.ReadU8(c.At + 0x2628);
    ma.WriteU8(c.S0 + 0x46, (byte)(c.V0));
    c.At = 0x80180000;
    c.At = c.At + c.V1;
    c.V0 = ma.ReadU8(c.At + 0x262A);
    ma.WriteU8(c.S0 + 0x47, (byte)(c.V0));
    // The entity stays alive only while the lower record's +0x26 holds 0x36.
    c.V1 = ma.ReadU16(c.S1 + 0x26);
    c.V0 = 0x36;
    if (c.V1 != c.V0) {
        c.A0 = c.S0;
        c.RA = 0x801CC8BC;
        DestroyEntity_are(c, m);
    }
    c.RA = ma.ReadU32(c.SP + 0x18);
    c.S1 = ma.ReadU32(c.SP + 0x14);
    c.S0 = ma.ReadU32(c.SP + 0x10);
    c.SP = c.SP + 0x20;
}

/// <summary>
/// Short-lived entity at A0 that is destroyed on its seventh call. On its first call (step 0) it
/// initializes from 0x80180BDC and forces +0x46 and +0x10 to 8. It increments the step at +0x2C on
/// every call, and once the old step is at least 6 it clears a byte in a linked object and destroys
/// itself. Example: calls with old steps 0 through 5 survive; the call that sees 6 destroys it.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_us_801D3700_are(CpuContext c, IMemory m) {
    PSMemory ma = (PSMemory)m;
    c.SP = c.SP - 0x20;
    ma.WriteU32(c.SP + 0x18, c.S2);
    c.S2 = c.A0;
    ma.WriteU32(c.SP + 0x1C, c.RA);
    ma.WriteU32(c.SP + 0x14, c.S1);
    ma.WriteU32(c.SP + 0x10, c.S0);
    c.V0 = ma.ReadU16(c.S2 + 0x2C);
    if (c.V0 == 0u) {
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0xBDC;
        // +0x47 and +0x12 are read before initialization and written back afterwards, so the
        // values present on entry are kept whatever the initialization call writes there.
        c.S0 = ma.ReadU8(c.S2 + 0x47);
        c.S1 = (uint)((short)ma.ReadU16(c.S2 + 0x12));
        c.RA = 0x801CC914;
        InitializeEntity_are(c, m);
        c.V0 = 0x8;
        ma.WriteU8(c.S2 + 0x46, (byte)(c.V0));
        c.V0 = 0x8;
        ma.WriteU16(c.S2 + 0x10, (ushort)(c.V0));
        ma.WriteU8(c.S2 + 0x47, (byte)(c.S0));
        ma.WriteU16(c.S2 + 0x12, (ushort)(c.S1));
    }
    c.V0 = ma.ReadU16(c.S2 + 0x2C);
    c.V1 = c.V0 + 0x1;
    c.V0 = (c.V0 < 0x6) ? 1u : 0u;
    if (c.V0 != 0u) {
        ma.WriteU16(c.S2 + 0x2C, (ushort)(c.V1));
    } else {
        ma.WriteU16(c.S2 + 0x2C, (ushort)(c.V1));
        // +0x7C holds the address of a word, and that word is in turn the address whose +0x25 byte
        // is cleared.
        c.V0 = ma.ReadU32(c.S2 + 0x7C);
        c.V0 = ma.ReadU32(c.V0);
        c.A0 = c.S2;
        ma.WriteU8(c.V0 + 0x25, (byte)(0));
        c.RA = 0x801CC95C;
        DestroyEntity_are(c, m);
    }
    c.RA = ma.ReadU32(c.SP + 0x1C);
    c.S2 = ma.ReadU32(c.SP + 0x18);
    c.S1 = ma.ReadU32(c.SP + 0x14);
    c.S0 = ma.ReadU32(c.SP + 0x10);
    c.SP = c.SP + 0x20;
}

/// <summary>
/// Runs one step of a movement script for the current entity. A0 points to 8-byte entries: dx, dy,
/// target angle, frame count. When the countdown at +0x9E is zero, the next entry is turned into
/// per-frame X/Y velocities and an angle step, spread evenly over its frame count. Every call then
/// adds those rates once and moves an optional trailing primitive. Returns 1 when it reaches the
/// 0x7FFF end marker, or when the entry after a finished one starts with 0xFFF (the index then
/// wraps to 0). Otherwise it returns 0.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void HuntingGirlDrawAttack_are(CpuContext c, IMemory m) {
    PSMemory ma = (PSMemory)m;
    c.A1 = 0x80070000;
    c.A1 = ma.ReadU32(c.A1 - 0x3C48);
    c.SP = c.SP - 0x28;
    ma.WriteU32(c.SP + 0x24, c.RA);
    ma.WriteU32(c.SP + 0x20, c.S4);
    ma.WriteU32(c.SP + 0x1C, c.S3);
    ma.WriteU32(c.SP + 0x18, c.S2);
    ma.WriteU32(c.SP + 0x14, c.S1);
    ma.WriteU32(c.SP + 0x10, c.S0);
    // The script index at +0x9C is multiplied by 8 to reach the current entry.
    c.V0 = ma.ReadU16(c.A1 + 0x9C);
    c.V1 = ma.ReadU16(c.A1 + 0x9E);
    c.V0 = c.V0 << 3;
    // A nonzero countdown means an entry is still in progress, so no new entry is loaded.
    if (c.V1 != 0u) {
        c.S4 = c.A0 + c.V0;
    } else {
        c.S4 = c.A0 + c.V0;
        c.V1 = (uint)((short)ma.ReadU16(c.S4));
        // An entry whose first halfword is 0x7FFF stops the script; nothing moves and V0 is 1.
        c.V0 = 0x7FFF;
        if (c.V1 == c.V0) {
            c.V0 = 0x1;
            goto L_801D3F58;
        }
        c.V0 = 0x1;
        c.V1 = ma.ReadU16(c.S4 + 0x6);
        c.V0 = ma.ReadU16(c.A1 + 0x14);
        // The entry's frame count becomes the countdown, and it is also the divisor for all three
        // rates.
        ma.WriteU16(c.A1 + 0x9E, (ushort)(c.V1));
        c.S2 = (uint)((short)ma.ReadU16(c.S4));
        // When the facing flag at +0x14 is clear, dx is negated, so the entry's horizontal motion
        // is mirrored to match the facing.
        if (c.V0 != 0u) {
            c.A0 = c.V1 & 0xFFFF;
        } else {
            c.A0 = c.V1 & 0xFFFF;
            c.S2 = 0u - c.S2;
        }
        // The offset is shifted into 16.16 fixed point before dividing. Example: dx 24 over 6
        // frames gives 0x40000, which is 4 pixels per frame added to the 32-bit X at +0x0.
        c.S2 = c.S2 << 16;
        if (c.A0 != 0u) {
            if (c.S2 == 0x80000000u && c.A0 == 0xFFFFFFFFu) {
                c.LO = unchecked((uint)((int)0x80000000u));
                c.HI = 0u;
            } else {
                c.LO = (uint)((int)(unchecked((int)c.S2) / unchecked((int)c.A0)));
                c.HI = (uint)((int)(unchecked((int)c.S2) % unchecked((int)c.A0)));
            }
        }
        // If the frame count is zero, the divide above leaves LO untouched and Bios.Break is
        // raised; a zero count is therefore not a valid entry.
        if (c.A0 == 0) {
            Bios.Break(c, m);
        }
        c.At = 0xFFFFFFFF;
        if (c.A0 != c.At) {
            c.At = 0x80000000;
        } else {
            c.At = 0x80000000;
            if (c.S2 == c.At) {
                Bios.Break(c, m);
            }
        }
        c.V0 = c.LO;
        ma.WriteU32(c.A1 + 0x8, c.V0);
        c.S1 = (uint)((short)ma.ReadU16(c.S4 + 0x2));
        c.S1 = c.S1 << 16;
        if (c.A0 != 0u) {
            if (c.S1 == 0x80000000u && c.A0 == 0xFFFFFFFFu) {
                c.LO = unchecked((uint)((int)0x80000000u));
                c.HI = 0u;
            } else {
                c.LO = (uint)((int)(unchecked((int)c.S1) / unchecked((int)c.A0)));
                c.HI = (uint)((int)(unchecked((int)c.S1) % unchecked((int)c.A0)));
            }
        }
        if (c.A0 == 0) {
            Bios.Break(c, m);
        }
        c.At = 0xFFFFFFFF;
        if (c.A0 != c.At) {
            c.At = 0x80000000;
        } else {
            c.At = 0x80000000;
            if (c.S1 == c.At) {
                Bios.Break(c, m);
            }
        }
        c.V0 = c.LO;
        ma.WriteU32(c.A1 + 0xC, c.V0);
        // The angle difference is wrapped into about ±0x800 of a 0x1000 circle, so the turn takes
        // the short way round. Example: target 0xF00 and current 0x100 give 0xE00, which becomes
        // -0x200; over 4 frames that is -0x80 per frame.
        c.V1 = ma.ReadU16(c.S4 + 0x4);
        c.V0 = ma.ReadU16(c.A1 + 0x1E);
        c.V1 = c.V1 - c.V0;
        c.V0 = c.V1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (((int)c.V0) < ((int)0x801)) ? 1u : 0u;
        if (c.V0 != 0u) {
            c.S0 = c.V1;
        } else {
            c.S0 = c.V1;
            c.S0 = c.V1 - 0x1000;
        }
        c.V0 = c.S0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (((int)c.V0) < -0x800) ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = c.S0 << 16;
        } else {
            c.V0 = c.S0 << 16;
            c.S0 = c.S0 + 0x1000;
            c.V0 = c.S0 << 16;
        }
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.A0 != 0u) {
            if (c.V0 == 0x80000000u && c.A0 == 0xFFFFFFFFu) {
                c.LO = unchecked((uint)((int)0x80000000u));
                c.HI = 0u;
            } else {
                c.LO = (uint)((int)(unchecked((int)c.V0) / unchecked((int)c.A0)));
                c.HI = (uint)((int)(unchecked((int)c.V0) % unchecked((int)c.A0)));
            }
        }
        if (c.A0 == 0) {
            Bios.Break(c, m);
        }
        c.At = 0xFFFFFFFF;
        if (c.A0 != c.At) {
            c.At = 0x80000000;
        } else {
            c.At = 0x80000000;
            if (c.V0 == c.At) {
                Bios.Break(c, m);
            }
        }
        c.V0 = c.LO;
        // A nonzero +0x86 starts a trailing effect: it plays sound 0x640 and places the primitive
        // at +0x98. A zero +0x86 clears +0x98 below, so no primitive follows the entity.
        c.V1 = ma.ReadU8(c.A1 + 0x86);
        if (c.V1 == 0u) {
            ma.WriteU16(c.A1 + 0xA0, (ushort)(c.V0));
        } else {
            ma.WriteU16(c.A1 + 0xA0, (ushort)(c.V0));
            c.A0 = 0x640;
            c.RA = 0x801CCAE0;
            PlaySfxPositional_are(c, m);
            c.V0 = 0x80070000;
            c.V0 = ma.ReadU32(c.V0 - 0x3C48);
            c.S3 = ma.ReadU32(c.V0 + 0x98);
            c.V0 = 0x8;
            ma.WriteU8(c.S3 + 0x2B, (byte)(c.V0));
            c.V1 = 0x80070000;
            c.V1 = ma.ReadU32(c.V1 - 0x3C48);
            c.V0 = 0x37;
            ma.WriteU16(c.S3 + 0x32, (ushort)(c.V0));
            c.V0 = ma.ReadU16(c.V1 + 0x14);
            c.S0 = ma.ReadU16(c.V1 + 0x1E);
            if (c.V0 != 0u) {
                c.S0 = 0u - c.S0;
            }
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.S2 = (uint)((short)ma.ReadU16(c.V1 + 0x2));
            c.S1 = (uint)((short)ma.ReadU16(c.V1 + 0x6));
            c.A0 = c.S0;
            c.RA = 0x801CCB34;
            // rsin and rcos return values scaled by 4096. Multiplying by 48 and shifting right by
            // 12 puts the point 48 pixels from the entity along its (facing-mirrored) angle, with
            // the sine term subtracted from X.
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            c.V1 = 0u - c.V1;
            c.V1 = (uint)((int)c.V1 >> 12);
            c.S2 = c.S2 + c.V1;
            c.RA = 0x801CCB54;
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V1 = c.S1 + c.V1;
            c.V0 = c.S2;
            c.A0 = 0xC0;
            ma.WriteU16(c.S3 + 0x16, (ushort)(c.V1));
            ma.WriteU16(c.S3 + 0xA, (ushort)(c.V1));
            c.V1 = 0x40;
            ma.WriteU16(c.S3 + 0x14, (ushort)(c.V0));
            ma.WriteU16(c.S3 + 0x8, (ushort)(c.V0));
            c.V0 = 0x80;
            // The same colour bytes 0xC0, 0x40, 0x80 go into both colour slots of the primitive.
            ma.WriteU8(c.S3 + 0x4, (byte)(c.A0));
            ma.WriteU8(c.S3 + 0x5, (byte)(c.V1));
            ma.WriteU8(c.S3 + 0x6, (byte)(c.V0));
            ma.WriteU8(c.S3 + 0x10, (byte)(c.A0));
            ma.WriteU8(c.S3 + 0x11, (byte)(c.V1));
            ma.WriteU8(c.S3 + 0x12, (byte)(c.V0));
            goto L_801D3EF8;
        }
        ma.WriteU32(c.A1 + 0x98, 0);
    }
L_801D3EF8:
    c.A2 = 0x80070000;
    c.A2 = ma.ReadU32(c.A2 - 0x3C48);
    c.V0 = ma.ReadU32(c.A2 + 0x0);
    c.V1 = ma.ReadU32(c.A2 + 0x8);
    c.S3 = ma.ReadU32(c.A2 + 0x98);
    c.A1 = ma.ReadU16(c.A2 + 0x1E);
    c.A0 = ma.ReadU16(c.A2 + 0xA0);
    c.V0 = c.V0 + c.V1;
    ma.WriteU32(c.A2 + 0x0, c.V0);
    c.V0 = ma.ReadU32(c.A2 + 0x4);
    c.V1 = ma.ReadU32(c.A2 + 0xC);
    c.A1 = c.A1 + c.A0;
    ma.WriteU16(c.A2 + 0x1E, (ushort)(c.A1));
    c.V0 = c.V0 + c.V1;
    // The attached primitive is moved to the same 48-pixel offset point using the updated angle.
    if (c.S3 == 0u) {
        ma.WriteU32(c.A2 + 0x4, c.V0);
    } else {
        ma.WriteU32(c.A2 + 0x4, c.V0);
        c.V0 = ma.ReadU16(c.A2 + 0x14);
        if (c.V0 == 0u) {
            c.S0 = c.A1;
        } else {
            c.S0 = c.A1;
            c.S0 = 0u - c.A1;
        }
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.S2 = (uint)((short)ma.ReadU16(c.A2 + 0x2));
        c.S1 = (uint)((short)ma.ReadU16(c.A2 + 0x6));
        c.A0 = c.S0;
        c.RA = 0x801CCC18;
        SoTN_main.rsin(c, m);
        c.A0 = c.S0;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 4;
        c.V1 = 0u - c.V1;
        c.V1 = (uint)((int)c.V1 >> 12);
        c.S2 = c.S2 + c.V1;
        c.RA = 0x801CCC38;
        SoTN_main.rcos(c, m);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 4;
        c.V1 = (uint)((int)c.V1 >> 12);
        c.S1 = c.S1 + c.V1;
        c.V0 = 0x37;
        ma.WriteU16(c.S3 + 0x8, (ushort)(c.S2));
        ma.WriteU16(c.S3 + 0xA, (ushort)(c.S1));
        ma.WriteU16(c.S3 + 0x32, (ushort)(c.V0));
    }
    c.V1 = 0x80070000;
    c.V1 = ma.ReadU32(c.V1 - 0x3C48);
    c.V0 = ma.ReadU16(c.V1 + 0x9E);
    // When the countdown reaches zero, the script moves to the next entry. The current primitive
    // gets +0x2B = 2, and +0x98 advances to the primitive whose address is stored in the first
    // word of the current one.
    c.V0 = c.V0 - 0x1;
    ma.WriteU16(c.V1 + 0x9E, (ushort)(c.V0));
    c.V0 = c.V0 & 0xFFFF;
    if (c.V0 != 0u) {
        c.V0 = 0;
    } else {
        c.V0 = 0;
        c.V0 = ma.ReadU16(c.V1 + 0x9C);
        c.S3 = ma.ReadU32(c.V1 + 0x98);
        c.V0 = c.V0 + 0x1;
        ma.WriteU16(c.V1 + 0x9C, (ushort)(c.V0));
        c.V0 = 0x2;
        ma.WriteU8(c.S3 + 0x2B, (byte)(c.V0));
        c.S3 = ma.ReadU32(c.S3);
        c.A0 = 0x80070000;
        c.A0 = ma.ReadU32(c.A0 - 0x3C48);
        ma.WriteU32(c.A0 + 0x98, c.S3);
        // S4 still points at the finished entry, so +0x8 is the first halfword of the next entry.
        // A value of 0xFFF there rewinds the script to index 0 and returns 1.
        c.V1 = (uint)((short)ma.ReadU16(c.S4 + 0x8));
        c.V0 = 0xFFF;
        if (c.V1 != c.V0) {
            c.V0 = 0;
        } else {
            c.V0 = 0;
            ma.WriteU16(c.A0 + 0x9C, (ushort)(0));
            c.V0 = 0x1;
        }
    }
L_801D3F58:
    c.RA = ma.ReadU32(c.SP + 0x24);
    c.S4 = ma.ReadU32(c.SP + 0x20);
    c.S3 = ma.ReadU32(c.SP + 0x1C);
    c.S2 = ma.ReadU32(c.SP + 0x18);
    c.S1 = ma.ReadU32(c.SP + 0x14);
    c.S0 = ma.ReadU32(c.SP + 0x10);
    c.SP = c.SP + 0x28;
}

/// <summary>
/// Places the primitive at the current entity's +0x7C using 12-byte records at 0x80182728 indexed
/// by A0. Each record holds texture origin and size plus screen offsets, and the quad's X values
/// are mirrored when +0x14 is set. A1 selects the action: 0 sets texture coordinates and resets the
/// pulse; 1 pulses a grey brightness; 2 fades and returns 1 once the fade routine reports 0. Other
/// modes only place the quad and return 0.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void HuntingGirlDrawSpirit_are(CpuContext c, IMemory m) {
    PSMemory ma = (PSMemory)m;
    c.SP = c.SP - 0x18;
    // A0 * 3 * 4 gives the 12-byte record stride.
    c.V0 = c.A0 << 1;
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 2;
    c.V1 = 0x80180000;
    c.V1 = c.V1 + 0x2728;
    c.A0 = 0x80070000;
    c.A0 = ma.ReadU32(c.A0 - 0x3C48);
    c.A2 = c.V0 + c.V1;
    ma.WriteU32(c.SP + 0x14, c.RA);
    ma.WriteU32(c.SP + 0x10, c.S0);
    c.V0 = ma.ReadU16(c.A0 + 0x14);
    c.S0 = ma.ReadU32(c.A0 + 0x7C);
    // With +0x14 set, the record's X offset and width are subtracted from the entity X instead of
    // added, so the quad extends left.
    if (c.V0 != 0u) {
        c.V0 = ma.ReadU16(c.A0 + 0x2);
        c.V1 = ma.ReadU16(c.A2 + 0x8);
        c.V0 = c.V0 - c.V1;
        c.V1 = c.V0;
        ma.WriteU16(c.S0 + 0x20, (ushort)(c.V1));
        ma.WriteU16(c.S0 + 0x8, (ushort)(c.V1));
        c.V1 = ma.ReadU16(c.A2 + 0x4);
        c.V0 = c.V0 - c.V1;
    } else {
        c.V1 = ma.ReadU16(c.A0 + 0x2);
        c.V0 = ma.ReadU16(c.A2 + 0x8);
        c.V1 = c.V1 + c.V0;
        c.V0 = c.V1;
        ma.WriteU16(c.S0 + 0x20, (ushort)(c.V0));
        ma.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
        c.V0 = ma.ReadU16(c.A2 + 0x4);
        c.V0 = c.V0 + c.V1;
    }
    ma.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
    ma.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
    // The Y offset at record +0xA gives the top edge, and adding the height at +0x6 gives the
    // bottom edge.
    c.A0 = 0x80070000;
    c.A0 = ma.ReadU32(c.A0 - 0x3C48);
    c.V0 = ma.ReadU16(c.A2 + 0xA);
    c.V1 = ma.ReadU16(c.A0 + 0x6);
    c.V1 = c.V1 + c.V0;
    c.V0 = c.V1;
    ma.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
    ma.WriteU16(c.S0 + 0xA, (ushort)(c.V0));
    c.V0 = ma.ReadU16(c.A2 + 0x6);
    c.V0 = c.V0 + c.V1;
    ma.WriteU16(c.S0 + 0x2E, (ushort)(c.V0));
    ma.WriteU16(c.S0 + 0x22, (ushort)(c.V0));
    c.V0 = 0x1;
    if (c.A1 == c.V0) {
        c.V0 = (((int)c.A1) < ((int)0x2)) ? 1u : 0u;
    } else {
        c.V0 = (((int)c.A1) < ((int)0x2)) ? 1u : 0u;
        if (c.V0 != 0u) {
            if (c.A1 == 0u) {
                c.V0 = 0x21C;
                goto L_801D438C;
            }
            c.V0 = 0x21C;
            c.V0 = 0;
            goto L_801D41B4;
        }
        c.V0 = 0x2;
        if (c.A1 == c.V0) {
            c.V0 = 0x37;
            goto L_801D4194;
        }
        c.V0 = 0x37;
        c.V0 = 0;
        goto L_801D41B4;
L_801D438C:
        ma.WriteU16(c.S0 + 0xE, (ushort)(c.V0));
        c.V0 = ma.ReadU8(c.A2);
        ma.WriteU8(c.S0 + 0x24, (byte)(c.V0));
        ma.WriteU8(c.S0 + 0xC, (byte)(c.V0));
        c.V0 = ma.ReadU8(c.A2);
        c.V1 = ma.ReadU8(c.A2 + 4);
        c.V0 = c.V0 + c.V1;
        ma.WriteU8(c.S0 + 0x30, (byte)(c.V0));
        ma.WriteU8(c.S0 + 0x18, (byte)(c.V0));
        c.V0 = ma.ReadU8(c.A2 + 2);
        ma.WriteU8(c.S0 + 0x19, (byte)(c.V0));
        ma.WriteU8(c.S0 + 0xD, (byte)(c.V0));
        c.V0 = ma.ReadU8(c.A2 + 2);
        c.V1 = ma.ReadU8(c.A2 + 6);
        c.V0 = c.V0 + c.V1;
        ma.WriteU8(c.S0 + 0x31, (byte)(c.V0));
        ma.WriteU8(c.S0 + 0x25, (byte)(c.V0));
        // +0x26 takes the entity's +0x24 plus one; the pulse strength at +0x84 is reset to 0.
        c.A0 = 0x80070000;
        c.A0 = ma.ReadU32(c.A0 - 0x3C48);
        c.V0 = ma.ReadU16(c.A0 + 0x24);
        c.V1 = 0xA;
        ma.WriteU16(c.S0 + 0x32, (ushort)(c.V1));
        c.V0 = c.V0 + 0x1;
        ma.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
        ma.WriteU8(c.A0 + 0x84, (byte)(0));
        goto L_801D41C4;
    }
    // Mode 1: brightness = |sin(phase)| * strength >> 12. Example: strength 0x80 at phase 0x400,
    // where sin is 4096, gives 0x80.
    c.A0 = (uint)((short)ma.ReadU16(c.A0 + 0x82));
    c.RA = 0x801CCE78;
    SoTN_main.rsin(c, m);
    c.V1 = 0x80070000;
    c.V1 = ma.ReadU32(c.V1 - 0x3C48);
    c.V1 = ma.ReadU8(c.V1 + 0x84);
    if ((int)c.V0 < 0) {
        c.V0 = 0u - c.V0;
    }
    long b = (long)(int)c.V1 * (long)(int)c.V0;
    c.LO = (uint)b;
    c.HI = (uint)(b >> 32);
    c.V0 = c.LO;
    c.V0 = c.V0 >> 12;
    ma.WriteU8(c.S0 + 0x6, (byte)(c.V0));
    ma.WriteU8(c.S0 + 0x5, (byte)(c.V0));
    ma.WriteU8(c.S0 + 0x4, (byte)(c.V0));
    // The whole word at +0x4, including its fourth byte, is copied to the other three colour
    // slots, so all four corners share one colour.
    c.V0 = ma.ReadU32(c.S0 + 0x4);
    c.V1 = ma.ReadU32(c.S0 + 0x4);
    c.A0 = ma.ReadU32(c.S0 + 0x4);
    ma.WriteU32(c.S0 + 0x10, c.V0);
    ma.WriteU32(c.S0 + 0x1C, c.V1);
    ma.WriteU32(c.S0 + 0x28, c.A0);
    c.V1 = 0x80070000;
    c.V1 = ma.ReadU32(c.V1 - 0x3C48);
    c.V0 = 0x37;
    ma.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
    // The strength rises by 0x10 per call while it is below 0x80, reaching 0x80 after eight calls
    // from 0.
    c.V0 = ma.ReadU8(c.V1 + 0x84);
    c.V0 = (c.V0 < 0x80) ? 1u : 0u;
    if (c.V0 != 0u) {
        c.V0 = ma.ReadU8(c.V1 + 0x84);
        c.V0 = c.V0 + 0x10;
        ma.WriteU8(c.V1 + 0x84, (byte)(c.V0));
    }
    c.V1 = 0x80070000;
    c.V1 = ma.ReadU32(c.V1 - 0x3C48);
    // The phase advances 0x40 per call. Because the sine is made positive, the brightness peaks
    // every 32 calls.
    c.V0 = ma.ReadU16(c.V1 + 0x82);
    c.V0 = c.V0 + 0x40;
    ma.WriteU16(c.V1 + 0x82, (ushort)(c.V0));
    goto L_801D41C4;
L_801D4194:
    ma.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
    c.A0 = c.S0;
    c.A1 = 0x7;
    c.RA = 0x801CCF28;
    PrimDecreaseBrightness_are(c, m);
    if (c.V0 != 0u) {
        c.V0 = 0x8;
    } else {
        c.V0 = 0x8;
        ma.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
        c.V0 = 0x1;
        goto L_801D41B4;
    }
L_801D41C4:
    c.V0 = 0;
L_801D41B4:
    c.RA = ma.ReadU32(c.SP + 0x14);
    c.S0 = ma.ReadU32(c.SP + 0x10);
    c.SP = c.SP + 0x18;
}

/// <summary>
/// Stores A0 at the current entity's +0x8C and passes 6 to SetStep_are. It also zeroes the script
/// index and countdown, so the next HuntingGirlDrawAttack_are call loads the script's first entry
/// at once.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void HuntingGirlTransitionToStep_are(CpuContext c, IMemory m) {
    PSMemory ma = (PSMemory)m;
    c.V0 = 0x80070000;
    c.V0 = ma.ReadU32(c.V0 - 0x3C48);
    c.SP = c.SP - 0x18;
    ma.WriteU32(c.SP + 0x10, c.RA);
    ma.WriteU16(c.V0 + 0x8C, (ushort)(c.A0));
    c.A0 = 0x6;
    ma.WriteU16(c.V0 + 0x9C, (ushort)(0));
    ma.WriteU16(c.V0 + 0x9E, (ushort)(0));
    c.RA = 0x801CCF78;
    SetStep_are(c, m);
    c.RA = ma.ReadU32(c.SP + 0x10);
    c.SP = c.SP + 0x18;
}
    }
}
