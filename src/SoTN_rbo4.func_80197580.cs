/*
 * Three entity update routines, each taking the entity address in A0 and reading its halfword at
 * offset 44 (zero selects setup) and its parameter halfword at 48. Each saves its callee-saved
 * registers in a 32-byte stack frame. On setup each calls RBO4_InitializeEntity with its own
 * descriptor address, then fills entity fields from tables indexed by the parameter. func_80197580
 * and RBO4_EntityBreakable then run RBO4_AnimateEntity. RBO4_EntityLockCamera instead copies four
 * halfwords from a table into the words at 0x800730C0..0x800730CC.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled {
public static partial class SoTN_rbo4 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80197580(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 32;
        a.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 24, c.RA);
        a.WriteU32(c.SP + 16, c.S0);
        c.V1 = a.ReadU16(c.S1 + 48);
        c.A0 = a.ReadU16(c.S1 + 44);
        // Multiplies the parameter by 20 as (p*4+p)*4, the size of one entry in the table at
        // 0x80180500; parameter 3 selects 0x8018053C.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80180000u;
        c.V1 = c.V1 + 1280;
        if (c.A0 != 0u) {
            c.S0 = c.V0 + c.V1;
        } else {
            c.S0 = c.V0 + c.V1;
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 1204;
            c.RA = 0x801975C8u;
            RBO4_InitializeEntity(c, m);
            // Setup copies the entry's halfwords at 0, 2, 4 and 6 into fields 84, 36, 90 and 22,
            // then the bytes at entry+8 and entry+10 into fields 25 and 24.
            c.V0 = a.ReadU16(c.S0);
            a.WriteU16(c.S1 + 84, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S0 + 2);
            a.WriteU16(c.S1 + 36, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S0 + 4);
            a.WriteU16(c.S1 + 90, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S0 + 6);
            a.WriteU16(c.S1 + 22, (ushort)(c.V0));
            c.V0 = a.ReadU8(c.S0 + 8);
            a.WriteU8(c.S1 + 25, (byte)(c.V0));
            c.V0 = a.ReadU8(c.S0 + 10);
            a.WriteU8(c.S1 + 24, (byte)(c.V0));
            c.V0 = a.ReadU32(c.S0 + 12);
            // A zero word at entry+12 leaves field 52 as RBO4_InitializeEntity set it.
            if (c.V0 != 0u) {
                a.WriteU32(c.S1 + 52, c.V0);
            }
        }
        // Both paths reach here with S0 at the table entry, so the animation pointer at entry+16
        // is also used on the setup call.
        c.A0 = a.ReadU32(c.S0 + 16);
        c.A1 = c.S1;
        c.RA = 0x80197630u;
        RBO4_AnimateEntity(c, m);
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_EntityLockCamera(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 32;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24, c.RA);
        a.WriteU32(c.SP + 20, c.S1);
        // S1 keeps the parameter for use later as a table index.
        c.S1 = a.ReadU16(c.S0 + 48);
        c.V0 = a.ReadU16(c.S0 + 44);
        if (c.V0 == 0) {
            a.WriteU8(c.S0 + 109, (byte)(0));
        } else {
            a.WriteU8(c.S0 + 109, (byte)(0));
            // Four cases follow: below 4 goes to the table copy, 4 and 5 copy only while the word
            // at 0x800730C0 is zero, 6 waits on bit 0x10 of the halfword at 0x80097490, and above
            // 6 copies.
            c.V1 = c.S1 & 0xFFFF;
            c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 6;
                } else {
                    c.V0 = 6;
                    if (c.V1 != c.V0) {
                        goto L_801980B8;
                    }
                    goto L_80198070;
                }
                c.V0 = 0x80070000u;
                c.V0 = a.ReadU32(c.V0 + 12480);
                if (c.V0 != 0u) {
                    goto L_801980F4;
                }
                goto L_801980B8;
                L_80198070:
                c.V0 = 0x80090000u;
                c.V0 = a.ReadU16(c.V0 + 29840);
                c.V0 = c.V0 & 0x10;
                if (c.V0 == 0u) {
                    c.V0 = 1280;
                } else {
                    c.V0 = 1280;
                    c.At = 0x80070000u;
                    // With the bit set this clears 0x800730C0, stores 1280 at 0x800730C8, advances
                    // field 44 and skips the copy; with it clear the 1280 in V0 is discarded and
                    // the copy runs.
                    a.WriteU32(c.At + 12480, 0u);
                    c.At = 0x80070000u;
                    a.WriteU32(c.At + 12488, c.V0);
                    c.V0 = a.ReadU16(c.S0 + 44);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.S0 + 44, (ushort)(c.V0));
                    goto L_801980F4;
                }
            }
            L_801980B8:
            c.V0 = a.ReadU16(c.S0 + 68);
            // Nothing is copied while field 68 is zero.
            if (c.V0 == 0u) {
                goto L_801980F4;
            }
            c.RA = 0x80197708u;
            RBO4_GetSideToPlayer(c, m);
            c.V1 = a.ReadU16(c.S0 + 124);
            // The bit tested in the RBO4_GetSideToPlayer result depends on field 124: bit 1 if
            // nonzero, bit 0 if zero; either way V1 ends as 0 or 4.
            if (c.V1 != 0u) {
                c.V0 = c.V0 & 2;
                c.V1 = c.V0 << 1;
            } else {
                c.V0 = c.V0 & 1;
                c.V1 = c.V0 << 2;
            }
            // Each parameter owns 8 halfwords at 0x80180534, two groups of four picked by V1;
            // parameter 2 with the bit set gives index 20 and address 0x8018055C.
            c.V0 = c.S1 << 3;
            c.S1 = c.V1 + c.V0;
            c.V0 = c.S1 & 0xFFFF;
            c.V0 = c.V0 << 1;
            c.V1 = 0x80180000u;
            c.V1 = c.V1 + 1332;
            c.V0 = c.V0 + c.V1;
            c.V1 = a.ReadU16(c.V0);
            c.V0 = c.V0 + 2;
            c.At = 0x80070000u;
            // Each halfword is zero-extended into one of the four words.
            a.WriteU32(c.At + 12480, c.V1);
            c.V1 = a.ReadU16(c.V0);
            c.V0 = c.V0 + 2;
            c.At = 0x80070000u;
            a.WriteU32(c.At + 12484, c.V1);
            c.V1 = a.ReadU16(c.V0);
            c.At = 0x80070000u;
            a.WriteU32(c.At + 12488, c.V1);
            c.V0 = a.ReadU16(c.V0 + 2);
            c.At = 0x80070000u;
            a.WriteU32(c.At + 12492, c.V0);
            goto L_801980F4;
        }
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 1192;
        c.RA = 0x80197798u;
        RBO4_InitializeEntity(c, m);
        // On setup the byte at 0x8018052C plus the parameter goes to field 124; nonzero puts 16 in
        // field 71 and the byte at 0x80180524 plus the parameter in field 70, zero swaps the two.
        c.V1 = c.S1 & 0xFFFF;
        c.At = 0x80180000u;
        c.At = c.At + c.V1;
        c.V0 = a.ReadU8(c.At + 1324);
        if (c.V0 == 0u) {
            a.WriteU16(c.S0 + 124, (ushort)(c.V0));
        } else {
            a.WriteU16(c.S0 + 124, (ushort)(c.V0));
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V1 = a.ReadU8(c.At + 1316);
            c.V0 = 16;
            a.WriteU8(c.S0 + 71, (byte)(c.V0));
            a.WriteU8(c.S0 + 70, (byte)(c.V1));
            goto L_801980F4;
        }
        c.V0 = 16;
        a.WriteU8(c.S0 + 70, (byte)(c.V0));
        c.At = 0x80180000u;
        c.At = c.At + c.V1;
        c.V0 = a.ReadU8(c.At + 1316);
        a.WriteU8(c.S0 + 71, (byte)(c.V0));
        L_801980F4:
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_EntityBreakable(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 32;
        a.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 28, c.RA);
        a.WriteU32(c.SP + 24, c.S2);
        a.WriteU32(c.SP + 16, c.S0);
        c.V0 = a.ReadU16(c.S1 + 48);
        c.V1 = a.ReadU16(c.S1 + 44);
        if (c.V1 == 0u) {
            // Only the top four bits of the parameter, 0 to 15, are read; they index every table
            // in this routine.
            c.S0 = c.V0 >> 12;
        } else {
            c.S0 = c.V0 >> 12;
            c.S2 = c.S0 & 0xFFFF;
            c.V0 = c.S2 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            // The animation pointer comes from the word table at 0x801805EC, four bytes per index.
            c.A0 = a.ReadU32(c.At + 1516);
            c.A1 = c.S1;
            c.RA = 0x8019784Cu;
            RBO4_AnimateEntity(c, m);
            c.V0 = a.ReadU16(c.S1 + 68);
            // The breaking step runs only when field 68 is nonzero; otherwise only animation runs.
            if (c.V0 == 0u) {
                goto L_801985C4;
            }
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32(c.V0 - 14372);
            c.A0 = 0x634u;
            c.RA = 0x80197870u;
            // Calls through the function pointer stored at 0x8003C7DC with 0x634 in A0.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 0x80080000u;
            c.A0 = c.A0 - 10152;
            // Passes 0x8007D858 and 0x8007EFD8; a zero result skips spawning, but
            // RBO4_ReplaceBreakableWithItemDrop still runs.
            c.A1 = c.A0 + 6016;
            c.RA = 0x80197880u;
            RBO4_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 2;
            } else {
                c.A0 = 2;
                c.A1 = c.S0;
                c.RA = 0x80197894u;
                RBO4_CreateEntityFromCurrentEntity(c, m);
                c.At = 0x80180000u;
                c.At = c.At + c.S2;
                // The spawned entity's field 48 gets the byte at 0x80180614 plus the index.
                c.V0 = a.ReadU8(c.At + 1556);
                a.WriteU16(c.S0 + 48, (ushort)(c.V0));
            }
            c.A0 = c.S1;
            c.RA = 0x801978B0u;
            RBO4_ReplaceBreakableWithItemDrop(c, m);
            goto L_801985C4;
        }
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 1120;
        c.RA = 0x801978C8u;
        RBO4_InitializeEntity(c, m);
        c.V0 = 0x80090000u;
        // Field 36 is set 20 below the halfword at 0x80097408.
        c.V0 = a.ReadU16(c.V0 + 29704);
        c.V0 = c.V0 - 20;
        a.WriteU16(c.S1 + 36, (ushort)(c.V0));
        c.V0 = c.S0 & 0xFFFF;
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.V1 = a.ReadU8(c.At + 1580);
        a.WriteU8(c.S1 + 24, (byte)(c.V1));
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.V1 = a.ReadU8(c.At + 1548);
        // The index is doubled for the halfword table at 0x8018061C; index 3 reads 0x80180622.
        c.V0 = c.V0 << 1;
        a.WriteU8(c.S1 + 71, (byte)(c.V1));
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU16(c.At + 1564);
        a.WriteU16(c.S1 + 84, (ushort)(c.V0));
        L_801985C4:
        c.RA = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }
};
}
