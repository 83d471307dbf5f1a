using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using Recompiled;
using static Recompiled.SoTN_main;

namespace Recompiled;

public static partial class SoTN_dre {

/************* data/player.dre_n.c *************/

[MethodImpl(MethodImplOptions.NoInlining)]
public static void DRE_EntityBackgroundBlock(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;
    // Sets up a 0x20-byte frame. S0, S1 and RA are saved because the calls below can change them,
    // and the caller expects them back.
    c.SP = c.SP - 0x20;                                         // ADDIU SP, SP, 0xFFE0
    a.WriteU32(c.SP + 0x10, c.S0);                              // SW S0, 0x0010(SP)
    c.S0 = c.A0;                                                // ADDU S0, A0, R0
    a.WriteU32(c.SP + 0x18, c.RA);                              // SW RA, 0x0018(SP)
    a.WriteU32(c.SP + 0x14, c.S1);                              // SW S1, 0x0014(SP)
    c.V1 = a.ReadU16(c.S0 + 0x0030);                            // LHU V1, 0x0030(S0)
    c.A0 = a.ReadU16(c.S0 + 0x002C);                            // LHU A0, 0x002C(S0)
    // Computes V0 = (v * 4 + v) * 4 = 20v, where v is the +0x30 halfword; each record at
    // 0x80180528 is 20 bytes. Example: v = 2 gives 0x80180528 + 40 = 0x80180550. The base and the
    // stride are both multiples of 4, so the word reads at +0x0C and +0x10 stay aligned.
    c.V0 = c.V1 << 2;                                           // SLL V0, V1, 2
    c.V0 = c.V0 + c.V1;                                         // ADDU V0, V0, V1
    c.V0 = c.V0 << 2;                                           // SLL V0, V0, 2
    c.V1 = 0x8018_0000;                                         // LUI V1, 0x8018
    c.V1 = c.V1 + 0x528;                                        // ADDIU V1, V1, 0x0528
    if (c.A0 != 0) {                                            // BNE A0, R0
        // S1 is set on both paths because the AnimateEntity_dre call at the end reads the record
        // on every frame. Being callee-saved, it also survives InitializeEntity_dre.
        c.S1 = c.V0 + c.V1;                                     // ADDU S1, V0, V1
    } else {
        c.S1 = c.V0 + c.V1;                                     // ADDU S1, V0, V1
        c.A0 = 0x8018_0000;                                     // LUI A0, 0x8018
        c.A0 = c.A0 + 0x4AC;                                    // ADDIU A0, A0, 0x04AC
        c.RA = 0x8019_1AAC;                                     // ADDIU RA, R0, 0x1AAC
        InitializeEntity_dre(c, m);
        // These record copies run after InitializeEntity_dre, so they overwrite whatever it stored
        // in the same fields.
        c.V0 = a.ReadU16(c.S1);                                 // LHU V0, 0x0000(S1)
        a.WriteU16(c.S0 + 0x0054, (ushort)c.V0);                // SH V0, 0x0054(S0)
        c.V0 = a.ReadU16(c.S1 + 0x0002);                        // LHU V0, 0x0002(S1)
        a.WriteU16(c.S0 + 0x0024, (ushort)c.V0);                // SH V0, 0x0024(S0)
        c.V0 = a.ReadU16(c.S1 + 0x0004);                        // LHU V0, 0x0004(S1)
        a.WriteU16(c.S0 + 0x005A, (ushort)c.V0);                // SH V0, 0x005A(S0)
        c.V0 = a.ReadU16(c.S1 + 0x0006);                        // LHU V0, 0x0006(S1)
        a.WriteU16(c.S0 + 0x0016, (ushort)c.V0);                // SH V0, 0x0016(S0)
        c.V0 = a.ReadU8(c.S1 + 0x0008);                         // LBU V0, 0x0008(S1)
        a.WriteU8(c.S0 + 0x0019, (byte)c.V0);                   // SB V0, 0x0019(S0)
        c.V0 = a.ReadU8(c.S1 + 0x000A);                         // LBU V0, 0x000A(S1)
        a.WriteU8(c.S0 + 0x0018, (byte)c.V0);                   // SB V0, 0x0018(S0)
        c.V0 = a.ReadU32(c.S1 + 0x000C);                        // LW V0, 0x000C(S1)
        // A zero word at +0x0C leaves +0x34 as it was.
        if (c.V0 != 0) {                                        // BEQ V0, R0
            a.WriteU32(c.S0 + 0x0034, c.V0);                    // SW V0, 0x0034(S0)
        }
        c.V1 = a.ReadU16(c.S0 + 0x0030);                        // LHU V1, 0x0030(S0)
        c.V0 = 1;                                               // ADDIU V0, R0, 0x0001
        // Only a value of 1 at +0x30 writes 0x200 to both +0x1A and +0x1C.
        if (c.V1 != c.V0) {                                     // BNE V1, V0
            c.V0 = 0x200;                                       // ADDIU V0, R0, 0x0200
        } else {
            c.V0 = 0x200;                                       // ADDIU V0, R0, 0x0200
            a.WriteU16(c.S0 + 0x001C, (ushort)c.V0);            // SH V0, 0x001C(S0)
            a.WriteU16(c.S0 + 0x001A, (ushort)c.V0);            // SH V0, 0x001A(S0)
        }
    }
    // This word at +0x10 is the last field of the 20-byte record. It is passed with the entity in
    // A1 on every frame, including the init frame.
    c.A0 = a.ReadU32(c.S1 + 0x0010);                            // LW A0, 0x0010(S1)
    c.A1 = c.S0;                                                // ADDU A1, S0, R0
    c.RA = 0x8019_1B2C;                                         // ADDIU RA, R0, 0x1B2C
    AnimateEntity_dre(c, m);
    // RA, S1 and S0 are reloaded before SP moves back, since their slots are addressed from SP.
    c.RA = a.ReadU32(c.SP + 0x18);                              // LW RA, 0x0018(SP)
    c.S1 = a.ReadU32(c.SP + 0x14);                              // LW S1, 0x0014(SP)
    c.S0 = a.ReadU32(c.SP + 0x10);                              // LW S0, 0x0010(SP)
    c.SP = c.SP + 0x20;                                         // ADDIU SP, SP, 0x0020
    return;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void DRE_EntityLockCamera(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;
    c.SP = c.SP - 0x20;                                         // ADDIU SP, SP, 0xFFE0
    a.WriteU32(c.SP + 0x10, c.S0);                              // SW S0, 0x0010(SP)
    c.S0 = c.A0;                                                // ADDU S0, A0, R0
    a.WriteU32(c.SP + 0x18, c.RA);                              // SW RA, 0x0018(SP)
    a.WriteU32(c.SP + 0x14, c.S1);                              // SW S1, 0x0014(SP)
    // S1 holds the +0x30 halfword because it is callee-saved and must outlive the
    // GetSideToPlayer_dre call that comes before the table lookup.
    c.S1 = a.ReadU16(c.S0 + 0x0030);                            // LHU S1, 0x0030(S0)
    c.V0 = a.ReadU16(c.S0 + 0x002C);                            // LHU V0, 0x002C(S0)
    // The byte at +0x6D is cleared on every frame, on both the init path and the running path.
    if (c.V0 == 0) {                                            // BNE V0, R0
        a.WriteU8(c.S0 + 0x006D, (byte)0);                      // SB R0, 0x006D(S0)
    } else {
        a.WriteU8(c.S0 + 0x006D, (byte)0);                      // SB R0, 0x006D(S0)
        // Dispatches on the halfword at +0x30. Values below 4, and values of 7 and up, go straight
        // to L_SetLimits. Values 4 and 5 go there only while the word at 0x800730C0 is zero, and
        // return otherwise. Value 6 goes to L_CheckFlag. SLTI compares signed, but V1 is masked to
        // 16 bits, so it is never negative.
        c.V1 = c.S1 & 0xFFFF;                                   // ANDI V1, S1, 0xFFFF
        c.V0 = (int)c.V1 < 4 ? 1u : 0u;                         // SLTI V0, V1, 0x0004
        if (c.V0 != 0) {                                        // BNE V0, R0
            c.V0 = (int)c.V1 < 6 ? 1u : 0u;                     // SLTI V0, V1, 0x0006
        } else {
            c.V0 = (int)c.V1 < 6 ? 1u : 0u;                     // SLTI V0, V1, 0x0006
            if (c.V0 != 0) {                                    // BNE V0, R0
                c.V0 = 6;                                       // ADDIU V0, R0, 0x0006
            } else {
                c.V0 = 6;                                       // ADDIU V0, R0, 0x0006
                if (c.V1 != c.V0) {                             // BNE V1, V0
                    goto L_SetLimits;
                }
                goto L_CheckFlag;
            }
            c.V0 = 0x8007_0000;                                 // LUI V0, 0x8007
            c.V0 = a.ReadU32(c.V0 + 0x30C0);                    // LW V0, 0x30C0(V0)
            if (c.V0 != 0) {                                    // BNE V0, R0
                goto L_Exit;
            }
            goto L_SetLimits;
        L_CheckFlag:
            c.V0 = 0x8009_0000;                                 // LUI V0, 0x8009
            c.V0 = a.ReadU16(c.V0 + 0x7490);                    // LHU V0, 0x7490(V0)
            c.V0 = c.V0 & 0x10;                                 // ANDI V0, V0, 0x0010
            // When bit 0x10 of the halfword at 0x80097490 is clear, value 6 falls through to
            // L_SetLimits like the others, and the 0x500 in V0 goes unused.
            if (c.V0 == 0) {                                    // BEQ V0, R0
                c.V0 = 0x500;                                   // ADDIU V0, R0, 0x0500
            } else {
                // With the bit set, the word at 0x800730C0 is cleared, 0x500 goes to 0x800730C8,
                // and +0x2C is incremented. Any nonzero +0x2C takes this same path again next
                // frame.
                c.V0 = 0x500;                                   // ADDIU V0, R0, 0x0500
                c.At = 0x8007_0000;                             // LUI AT, 0x8007
                a.WriteU32(c.At + 0x30C0, 0);                   // SW R0, 0x30C0(AT)
                c.At = 0x8007_0000;                             // LUI AT, 0x8007
                a.WriteU32(c.At + 0x30C8, c.V0);                // SW V0, 0x30C8(AT)
                c.V0 = a.ReadU16(c.S0 + 0x002C);                // LHU V0, 0x002C(S0)
                c.V0 = c.V0 + 1;                                // ADDIU V0, V0, 0x0001
                a.WriteU16(c.S0 + 0x002C, (ushort)c.V0);        // SH V0, 0x002C(S0)
                goto L_Exit;
            }
        }
    L_SetLimits:
        c.V0 = a.ReadU16(c.S0 + 0x0044);                        // LHU V0, 0x0044(S0)
        // None of the four words is written while the halfword at +0x44 is zero.
        if (c.V0 == 0) {                                        // BEQ V0, R0
            goto L_Exit;
        }
        c.RA = 0x8019_1C04;                                     // ADDIU RA, R0, 0x1C04
        GetSideToPlayer_dre(c, m);
        // With +0x7C nonzero, bit 1 of the GetSideToPlayer_dre result picks the group; otherwise
        // bit 0 does. Either way V1 ends as 0 or 4.
        c.V1 = a.ReadU16(c.S0 + 0x007C);                        // LHU V1, 0x007C(S0)
        if (c.V1 != 0) {                                        // BEQ V1, R0
            c.V0 = c.V0 & 0x2;                                  // ANDI V0, V0, 0x0002
            c.V1 = c.V0 << 1;                                   // SLL V1, V0, 1
        } else {
            c.V0 = c.V0 & 0x1;                                  // ANDI V0, V0, 0x0001
            c.V1 = c.V0 << 2;                                   // SLL V1, V0, 2
        }
        // Each value of +0x30 owns 8 halfwords at 0x80180590, in two groups of 4, and V1 picks the
        // group. Example: 2 with V1 = 4 gives index 20, byte offset 40, address 0x801805B8.
        c.V0 = c.S1 << 3;                                       // SLL V0, S1, 3
        c.S1 = c.V1 + c.V0;                                     // ADDU S1, V1, V0
        c.V0 = c.S1 & 0xFFFF;                                   // ANDI V0, S1, 0xFFFF
        c.V0 = c.V0 << 1;                                       // SLL V0, V0, 1
        c.V1 = 0x8018_0000;                                     // LUI V1, 0x8018
        c.V1 = c.V1 + 0x590;                                    // ADDIU V1, V1, 0x0590
        c.V0 = c.V0 + c.V1;                                     // ADDU V0, V0, V1
        // The four halfwords are zero-extended into the consecutive words 0x800730C0, C4, C8 and
        // CC, in table order.
        c.V1 = a.ReadU16(c.V0);                                 // LHU V1, 0x0000(V0)
        c.V0 = c.V0 + 2;                                        // ADDIU V0, V0, 0x0002
        c.At = 0x8007_0000;                                     // LUI AT, 0x8007
        a.WriteU32(c.At + 0x30C0, c.V1);                        // SW V1, 0x30C0(AT)
        c.V1 = a.ReadU16(c.V0);                                 // LHU V1, 0x0000(V0)
        c.V0 = c.V0 + 2;                                        // ADDIU V0, V0, 0x0002
        c.At = 0x8007_0000;                                     // LUI AT, 0x8007
        a.WriteU32(c.At + 0x30C4, c.V1);                        // SW V1, 0x30C4(AT)
        c.V1 = a.ReadU16(c.V0);                                 // LHU V1, 0x0000(V0)
        c.At = 0x8007_0000;                                     // LUI AT, 0x8007
        a.WriteU32(c.At + 0x30C8, c.V1);                        // SW V1, 0x30C8(AT)
        c.V0 = a.ReadU16(c.V0 + 2);                             // LHU V0, 0x0002(V0)
        c.At = 0x8007_0000;                                     // LUI AT, 0x8007
        a.WriteU32(c.At + 0x30CC, c.V0);                        // SW V0, 0x30CC(AT)
        goto L_Exit;
    }
    // The init frame returns without writing the four words at 0x800730C0.
    c.A0 = 0x8018_0000;                                         // LUI A0, 0x8018
    c.A0 = c.A0 + 0x4A0;                                        // ADDIU A0, A0, 0x04A0
    c.RA = 0x8019_1C94;                                         // ADDIU RA, R0, 0x1C94
    InitializeEntity_dre(c, m);
    c.V1 = c.S1 & 0xFFFF;                                       // ANDI V1, S1, 0xFFFF
    c.At = 0x8018_0000;                                         // LUI AT, 0x8018
    c.At = c.At + c.V1;                                         // ADDU AT, AT, V1
    // The byte tables at 0x80180580 and 0x80180588 are 8 bytes apart, so only values 0..7 at +0x30
    // each get an entry of their own in both.
    c.V0 = a.ReadU8(c.At + 0x0588);                             // LBU V0, 0x0588(AT)
    // The byte from 0x80180588 is stored in +0x7C and decides the layout. If it is nonzero, +0x47
    // gets 0x10 and +0x46 gets the byte from 0x80180580. If it is zero, the two are swapped.
    if (c.V0 == 0) {                                            // BEQ V0, R0
        a.WriteU16(c.S0 + 0x007C, (ushort)c.V0);                // SH V0, 0x007C(S0)
    } else {
        a.WriteU16(c.S0 + 0x007C, (ushort)c.V0);                // SH V0, 0x007C(S0)
        c.At = 0x8018_0000;                                     // LUI AT, 0x8018
        c.At = c.At + c.V1;                                     // ADDU AT, AT, V1
        c.V1 = a.ReadU8(c.At + 0x0580);                         // LBU V1, 0x0580(AT)
        c.V0 = 0x10;                                            // ADDIU V0, R0, 0x0010
        a.WriteU8(c.S0 + 0x0047, (byte)c.V0);                   // SB V0, 0x0047(S0)
        a.WriteU8(c.S0 + 0x0046, (byte)c.V1);                   // SB V1, 0x0046(S0)
        goto L_Exit;
    }
    c.V0 = 0x10;                                                // ADDIU V0, R0, 0x0010
    a.WriteU8(c.S0 + 0x0046, (byte)c.V0);                       // SB V0, 0x0046(S0)
    c.At = 0x8018_0000;                                         // LUI AT, 0x8018
    c.At = c.At + c.V1;                                         // ADDU AT, AT, V1
    c.V0 = a.ReadU8(c.At + 0x0580);                             // LBU V0, 0x0580(AT)
    a.WriteU8(c.S0 + 0x0047, (byte)c.V0);                       // SB V0, 0x0047(S0)
L_Exit:
    c.RA = a.ReadU32(c.SP + 0x18);                              // LW RA, 0x0018(SP)
    c.S1 = a.ReadU32(c.SP + 0x14);                              // LW S1, 0x0014(SP)
    c.S0 = a.ReadU32(c.SP + 0x10);                              // LW S0, 0x0010(SP)
    c.SP = c.SP + 0x20;                                         // ADDIU SP, SP, 0x0020
    return;
}

/************* data/breakable_1.dre_n.c *************/

[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityBreakable_dre(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;
    c.SP = c.SP - 0x20;                                         // ADDIU SP, SP, 0xFFE0
    a.WriteU32(c.SP + 0x14, c.S1);                              // SW S1, 0x0014(SP)
    c.S1 = c.A0;                                                // ADDU S1, A0, R0
    a.WriteU32(c.SP + 0x1C, c.RA);                              // SW RA, 0x001C(SP)
    a.WriteU32(c.SP + 0x18, c.S2);                              // SW S2, 0x0018(SP)
    a.WriteU32(c.SP + 0x10, c.S0);                              // SW S0, 0x0010(SP)
    c.V0 = a.ReadU16(c.S1 + 0x0030);                            // LHU V0, 0x0030(S1)
    c.V1 = a.ReadU16(c.S1 + 0x002C);                            // LHU V1, 0x002C(S1)
    if (c.V1 == 0) {                                            // BNE V1, R0
        // The top 4 bits of the halfword at +0x30 (0..15) index every table below. Example: 0x3000
        // gives index 3.
        c.S0 = c.V0 >> 12;                                      // SRL S0, V0, 12
    } else {
        c.S0 = c.V0 >> 12;                                      // SRL S0, V0, 12
        // The index is kept in S2 because S0 is reused for the allocated entity, while S2 survives
        // all the calls below.
        c.S2 = c.S0 & 0xFFFF;                                   // ANDI S2, S0, 0xFFFF
        // The index times 4 selects a word from 0x80180610, which is passed to AnimateEntity_dre
        // with the entity in A1.
        c.V0 = c.S2 << 2;                                       // SLL V0, S2, 2
        c.At = 0x8018_0000;                                     // LUI AT, 0x8018
        c.At = c.At + c.V0;                                     // ADDU AT, AT, V0
        c.A0 = a.ReadU32(c.At + 0x0610);                        // LW A0, 0x0610(AT)
        c.A1 = c.S1;                                            // ADDU A1, S1, R0
        c.RA = 0x8019_1D48;                                     // ADDIU RA, R0, 0x1D48
        AnimateEntity_dre(c, m);
        // Until the halfword at +0x44 is nonzero, the object only animates.
        c.V0 = a.ReadU16(c.S1 + 0x0044);                        // LHU V0, 0x0044(S1)
        if (c.V0 == 0) {                                        // BEQ V0, R0
            goto L_Exit;
        }
        c.V0 = 0x8004_0000;                                     // LUI V0, 0x8004
        // Makes an indirect call through the word at 0x8003C7DC with A0 = 0x634.
        c.V0 = a.ReadU32(c.V0 - 0x3824);                        // LW V0, 0xC7DC(V0)
        c.A0 = 0x634;                                           // ADDIU A0, R0, 0x0634
        c.RA = 0x8019_1D6C;                                     // ADDIU RA, R0, 0x1D6C
        Dispatcher.Call(c, m, c.V0);
        // AllocEntity_dre gets 0x8007D858 in A0 and A0 + 0x1780 = 0x8007EFD8 in A1.
        c.A0 = 0x8008_0000;                                     // LUI A0, 0x8008
        c.A0 = c.A0 - 0x27A8;                                   // ADDIU A0, A0, 0xD858
        c.A1 = c.A0 + 0x1780;                                   // ADDIU A1, A0, 0x1780
        c.RA = 0x8019_1D7C;                                     // ADDIU RA, R0, 0x1D7C
        AllocEntity_dre(c, m);
        c.S0 = c.V0;                                            // ADDU S0, V0, R0
        // When allocation returns 0, no new entity is set up, but ReplaceBreakableWithItemDrop_dre
        // still runs on this one.
        if (c.S0 == 0) {                                        // BEQ S0, R0
            c.A0 = 2;                                           // ADDIU A0, R0, 0x0002
        } else {
            c.A0 = 2;                                           // ADDIU A0, R0, 0x0002
            c.A1 = c.S0;                                        // ADDU A1, S0, R0
            c.RA = 0x8019_1D90;                                 // ADDIU RA, R0, 0x1D90
            // The new entity is created with A0 = 2. It takes its +0x30 from the byte table at
            // 0x80180638, indexed by the same nibble.
            CreateEntityFromCurrentEntity_dre(c, m);
            c.At = 0x8018_0000;                                 // LUI AT, 0x8018
            c.At = c.At + c.S2;                                 // ADDU AT, AT, S2
            c.V0 = a.ReadU8(c.At + 0x0638);                     // LBU V0, 0x0638(AT)
            a.WriteU16(c.S0 + 0x0030, (ushort)c.V0);            // SH V0, 0x0030(S0)
        }
        c.A0 = c.S1;                                            // ADDU A0, S1, R0
        c.RA = 0x8019_1DAC;                                     // ADDIU RA, R0, 0x1DAC
        ReplaceBreakableWithItemDrop_dre(c, m);
        goto L_Exit;
    }
    c.A0 = 0x8018_0000;                                         // LUI A0, 0x8018
    c.A0 = c.A0 + 0x458;                                        // ADDIU A0, A0, 0x0458
    c.RA = 0x8019_1DC4;                                         // ADDIU RA, R0, 0x1DC4
    InitializeEntity_dre(c, m);
    c.V0 = 0x8009_0000;                                         // LUI V0, 0x8009
    // Stores the halfword at 0x80097408 minus 20, kept to 16 bits. Example: 0x100 gives 0xEC, and
    // 0x10 wraps to 0xFFFC.
    c.V0 = a.ReadU16(c.V0 + 0x7408);                            // LHU V0, 0x7408(V0)
    c.V0 = c.V0 - 0x14;                                         // ADDIU V0, V0, 0xFFEC
    a.WriteU16(c.S1 + 0x0024, (ushort)c.V0);                    // SH V0, 0x0024(S1)
    c.V0 = c.S0 & 0xFFFF;                                       // ANDI V0, S0, 0xFFFF
    c.At = 0x8018_0000;                                         // LUI AT, 0x8018
    c.At = c.At + c.V0;                                         // ADDU AT, AT, V0
    c.V1 = a.ReadU8(c.At + 0x0650);                             // LBU V1, 0x0650(AT)
    a.WriteU8(c.S1 + 0x0018, (byte)c.V1);                       // SB V1, 0x0018(S1)
    c.At = 0x8018_0000;                                         // LUI AT, 0x8018
    c.At = c.At + c.V0;                                         // ADDU AT, AT, V0
    c.V1 = a.ReadU8(c.At + 0x0630);                             // LBU V1, 0x0630(AT)
    // The table at 0x80180640 holds halfwords, so the index doubles here. The byte tables at 0x630
    // and 0x650 use it unscaled.
    c.V0 = c.V0 << 1;                                           // SLL V0, V0, 1
    a.WriteU8(c.S1 + 0x0047, (byte)c.V1);                       // SB V1, 0x0047(S1)
    c.At = 0x8018_0000;                                         // LUI AT, 0x8018
    c.At = c.At + c.V0;                                         // ADDU AT, AT, V0
    c.V0 = a.ReadU16(c.At + 0x0640);                            // LHU V0, 0x0640(AT)
    a.WriteU16(c.S1 + 0x0054, (ushort)c.V0);                    // SH V0, 0x0054(S1)
L_Exit:
    c.RA = a.ReadU32(c.SP + 0x1C);                              // LW RA, 0x001C(SP)
    c.S2 = a.ReadU32(c.SP + 0x18);                              // LW S2, 0x0018(SP)
    c.S1 = a.ReadU32(c.SP + 0x14);                              // LW S1, 0x0014(SP)
    c.S0 = a.ReadU32(c.SP + 0x10);                              // LW S0, 0x0010(SP)
    c.SP = c.SP + 0x20;                                         // ADDIU SP, SP, 0x0020
    return;
}

/************* data/background.dre_n.c *************/

[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityBackgroundClouds(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;
    c.SP = c.SP - 0x18;                                         // ADDIU SP, SP, 0xFFE8
    a.WriteU32(c.SP + 0x10, c.S0);                              // SW S0, 0x0010(SP)
    c.S0 = c.A0;                                                // ADDU S0, A0, R0
    a.WriteU32(c.SP + 0x14, c.RA);                              // SW RA, 0x0014(SP)
    c.V1 = a.ReadU16(c.S0 + 0x002C);                            // LHU V1, 0x002C(S0)
    // A zero at +0x2C initialises and 0xFF takes the debug path. Any other value only does the
    // byte writes at L_WriteColors.
    if (c.V1 == 0) {                                            // BEQ V1, R0
        c.V0 = 0xFF;                                            // ADDIU V0, R0, 0x00FF
    } else {
        c.V0 = 0xFF;                                            // ADDIU V0, R0, 0x00FF
        if (c.V1 == c.V0) {                                     // BEQ V1, V0
            c.V1 = 0x28;                                        // ADDIU V1, R0, 0x0028
            goto L_Debug;
        }
        c.V1 = 0x28;                                            // ADDIU V1, R0, 0x0028
        goto L_WriteColors;
    }
    c.A0 = 0x8018_0000;                                         // LUI A0, 0x8018
    c.A0 = c.A0 + 0x488;                                        // ADDIU A0, A0, 0x0488
    c.RA = 0x8019_1E74;                                         // ADDIU RA, R0, 0x1E74
    InitializeEntity_dre(c, m);
    c.A0 = 0x4;                                                 // ADDIU A0, R0, 0x0004
    // Makes an indirect call through the word at 0x8003C7B8 with A0 = 4 and A1 = 5. Its result in
    // V0 selects the record.
    c.V0 = 0x8004_0000;                                         // LUI V0, 0x8004
    c.V0 = a.ReadU32(c.V0 - 0x3848);                            // LW V0, 0xC7B8(V0)
    c.A1 = 0x5;                                                 // ADDIU A1, R0, 0x0005
    c.RA = 0x8019_1E8C;                                         // ADDIU RA, R0, 0x1E8C
    Dispatcher.Call(c, m, c.V0);
    // Only the low 16 bits of the result count, sign-extended, so a return of 0xFFFF takes the
    // destroy path just as -1 does.
    c.V0 = c.V0 << 16;                                          // SLL V0, V0, 16
    c.A0 = (uint)((int)c.V0 >> 16);                             // SRA A0, V0, 16
    c.V0 = 0xFFFF_FFFF;                                         // ADDIU V0, R0, 0xFFFF
    // On -1 the entity is destroyed and the function returns before the shared byte writes at the
    // end, so nothing else is stored that frame.
    if (c.A0 != c.V0) {                                         // BNE A0, V0
        c.V0 = c.A0 << 1;                                       // SLL V0, A0, 1
    } else {
        c.V0 = c.A0 << 1;                                       // SLL V0, A0, 1
        c.A0 = c.S0;                                            // ADDU A0, S0, R0
        c.RA = 0x8019_1EA8;                                     // ADDIU RA, R0, 0x1EA8
        DestroyEntity_dre(c, m);
        goto L_Exit;
    }
    // Scales the index by 52: (2n + n) * 4 + n is 13n, and the shift below makes it 52n. Example:
    // index 3 lands at 0x80086FEC + 156 = 0x80087088.
    c.V0 = c.V0 + c.A0;                                         // ADDU V0, V0, A0
    c.V0 = c.V0 << 2;                                           // SLL V0, V0, 2
    c.V0 = c.V0 + c.A0;                                         // ADDU V0, V0, A0
    c.V0 = c.V0 << 2;                                           // SLL V0, V0, 2
    c.V1 = 0x8008_0000;                                         // LUI V1, 0x8008
    c.V1 = c.V1 + 0x6FEC;                                       // ADDIU V1, V1, 0x6FEC
    c.T0 = c.V0 + c.V1;                                         // ADDU T0, V0, V1
    c.V1 = 0x800000;                                            // LUI V1, 0x0080
    c.V0 = a.ReadU32(c.S0 + 0x0034);                            // LW V0, 0x0034(S0)
    c.A3 = 0x8007_0000;                                         // LUI A3, 0x8007
    c.A3 = c.A3 + 0x3092;                                       // ADDIU A3, A3, 0x3092
    a.WriteU32(c.S0 + 0x0064, c.A0);                            // SW A0, 0x0064(S0)
    a.WriteU32(c.S0 + 0x007C, c.T0);                            // SW T0, 0x007C(S0)
    // Sets bit 0x800000 of the word at +0x34 and keeps every bit already there.
    c.V0 = c.V0 | c.V1;                                         // OR V0, V0, V1
    a.WriteU32(c.S0 + 0x0034, c.V0);                            // SW V0, 0x0034(S0)
    c.V0 = 0x3;                                                 // ADDIU V0, R0, 0x0003
    a.WriteU8(c.T0 + 7, (byte)c.V0);                            // SB V0, 0x0007(T0)
    c.V0 = 0x100;                                               // ADDIU V0, R0, 0x0100
    a.WriteU16(c.T0 + 32, (ushort)0);                           // SH R0, 0x0020(T0)
    a.WriteU16(c.T0 + 8, (ushort)0);                            // SH R0, 0x0008(T0)
    a.WriteU16(c.T0 + 44, (ushort)c.V0);                        // SH V0, 0x002C(T0)
    a.WriteU16(c.T0 + 20, (ushort)c.V0);                        // SH V0, 0x0014(T0)
    // This halfword is read zero-extended here and sign-extended below. Both give the same low 16
    // bits once stored with SH.
    c.A2 = a.ReadU16(c.A3);                                     // LHU A2, 0x0000(A3)
    c.V0 = 0xF0;                                                // ADDIU V0, R0, 0x00F0
    a.WriteU16(c.T0 + 46, (ushort)c.V0);                        // SH V0, 0x002E(T0)
    a.WriteU16(c.T0 + 34, (ushort)c.V0);                        // SH V0, 0x0022(T0)
    c.V0 = 0x10;                                                // ADDIU V0, R0, 0x0010
    a.WriteU8(c.T0 + 4, (byte)c.V0);                            // SB V0, 0x0004(T0)
    a.WriteU8(c.T0 + 5, (byte)c.V0);                            // SB V0, 0x0005(T0)
    a.WriteU8(c.T0 + 6, (byte)c.V0);                            // SB V0, 0x0006(T0)
    // These reads must come after the byte stores at +4..+6 and the store at +7. That way the word
    // copied to +0x10, +0x1C and +0x28 carries all four new bytes.
    c.V1 = a.ReadU32(c.T0 + 4);                                 // LW V1, 0x0004(T0)
    c.A0 = a.ReadU32(c.T0 + 4);                                 // LW A0, 0x0004(T0)
    c.A1 = a.ReadU32(c.T0 + 4);                                 // LW A1, 0x0004(T0)
    c.V0 = 0x20;                                                // ADDIU V0, R0, 0x0020
    a.WriteU16(c.T0 + 38, (ushort)c.V0);                        // SH V0, 0x0026(T0)
    c.V0 = 0x6E;                                                // ADDIU V0, R0, 0x006E
    a.WriteU16(c.T0 + 50, (ushort)0);                           // SH R0, 0x0032(T0)
    c.V0 = c.V0 - c.A2;                                         // SUBU V0, V0, A2
    a.WriteU16(c.T0 + 22, (ushort)c.V0);                        // SH V0, 0x0016(T0)
    a.WriteU16(c.T0 + 10, (ushort)c.V0);                        // SH V0, 0x000A(T0)
    a.WriteU32(c.T0 + 16, c.V1);                                // SW V1, 0x0010(T0)
    a.WriteU32(c.T0 + 28, c.A0);                                // SW A0, 0x001C(T0)
    a.WriteU32(c.T0 + 40, c.A1);                                // SW A1, 0x0028(T0)
    c.V0 = 0x8007_0000;                                         // LUI V0, 0x8007
    c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x308E);               // LH V0, 0x308E(V0)
    // T0 moves on to the next linked record. The loop never revisits the record set up above, so
    // it keeps the edges 0 and 0x100.
    c.T0 = a.ReadU32(c.T0);                                     // LW T0, 0x0000(T0)
    c.V1 = (uint)(short)a.ReadU16(c.A3);                        // LH V1, 0x0000(A3)
    c.A0 = 0 - c.V0;                                            // SUBU A0, R0, V0
    c.V0 = 0x20;                                                // ADDIU V0, R0, 0x0020
    // With no linked record the loop is skipped, and V1 still reaches the final writes as 0x28
    // through L_DefaultColor.
    if (c.T0 == 0) {                                            // BEQ T0, R0
        c.V0 = c.V0 - c.V1;                                     // SUBU V0, V0, V1
        goto L_DefaultColor;
    }
    c.V0 = c.V0 - c.V1;                                         // SUBU V0, V0, V1
    c.T4 = 0xF;                                                 // ADDIU T4, R0, 0x000F
    c.T3 = 0x5;                                                 // ADDIU T3, R0, 0x0005
    c.T2 = 0x84;                                                // ADDIU T2, R0, 0x0084
    c.T1 = 0xE3;                                                // ADDIU T1, R0, 0x00E3
    c.A3 = 0x1;                                                 // ADDIU A3, R0, 0x0001
    c.A2 = 0x4F;                                                // ADDIU A2, R0, 0x004F
    c.A1 = c.V0;                                                // ADDU A1, V0, R0
    // Every linked record gets the same span in +0x0A/+0x16 and +0x22/+0x2E. It runs from 0x20
    // minus the signed halfword at 0x80073092 to 0x4E beyond that. Example: with 8 there, the
    // values are 24 and 102.
    c.V1 = c.V0 + 0x4E;                                         // ADDIU V1, V0, 0x004E
    c.V0 = c.A0;                                                // ADDU V0, A0, R0
    // Walks the records linked through the word at offset 0, starting with the one after the
    // record set up above, until a link is zero. Each record gets a left edge in +0x08/+0x20 and a
    // right edge 0x5F further on in +0x14/+0x2C, so the strips sit edge to edge. Example: with 10
    // in the halfword at 0x8007308E, the first linked record spans -10..85 and the next spans
    // 85..180.
    while (true) {
        Interrupts.Poll(c, m);
        c.A0 = c.A0 + 0x5F;                                     // ADDIU A0, A0, 0x005F
        a.WriteU16(c.T0 + 32, (ushort)c.V0);                    // SH V0, 0x0020(T0)
        a.WriteU16(c.T0 + 8, (ushort)c.V0);                     // SH V0, 0x0008(T0)
        c.V0 = c.A0;                                            // ADDU V0, A0, R0
        a.WriteU16(c.T0 + 44, (ushort)c.V0);                    // SH V0, 0x002C(T0)
        a.WriteU16(c.T0 + 20, (ushort)c.V0);                    // SH V0, 0x0014(T0)
        c.V0 = 0x20;                                            // ADDIU V0, R0, 0x0020
        a.WriteU16(c.T0 + 26, (ushort)c.T4);                    // SH T4, 0x001A(T0)
        a.WriteU16(c.T0 + 14, (ushort)c.T3);                    // SH T3, 0x000E(T0)
        a.WriteU8(c.T0 + 36, (byte)c.T2);                       // SB T2, 0x0024(T0)
        a.WriteU8(c.T0 + 12, (byte)c.T2);                       // SB T2, 0x000C(T0)
        a.WriteU8(c.T0 + 48, (byte)c.T1);                       // SB T1, 0x0030(T0)
        a.WriteU8(c.T0 + 24, (byte)c.T1);                       // SB T1, 0x0018(T0)
        a.WriteU8(c.T0 + 25, (byte)c.A3);                       // SB A3, 0x0019(T0)
        a.WriteU8(c.T0 + 13, (byte)c.A3);                       // SB A3, 0x000D(T0)
        a.WriteU8(c.T0 + 49, (byte)c.A2);                       // SB A2, 0x0031(T0)
        a.WriteU8(c.T0 + 37, (byte)c.A2);                       // SB A2, 0x0025(T0)
        a.WriteU16(c.T0 + 22, (ushort)c.A1);                    // SH A1, 0x0016(T0)
        a.WriteU16(c.T0 + 10, (ushort)c.A1);                    // SH A1, 0x000A(T0)
        a.WriteU16(c.T0 + 46, (ushort)c.V1);                    // SH V1, 0x002E(T0)
        a.WriteU16(c.T0 + 34, (ushort)c.V1);                    // SH V1, 0x0022(T0)
        a.WriteU16(c.T0 + 38, (ushort)c.V0);                    // SH V0, 0x0026(T0)
        a.WriteU16(c.T0 + 50, (ushort)0);                       // SH R0, 0x0032(T0)
        c.T0 = a.ReadU32(c.T0);                                 // LW T0, 0x0000(T0)
        if (c.T0 == 0) {                                        // BEQ T0, R0
            break;
        }
        c.V0 = c.A0;                                            // ADDU V0, A0, R0
    }
    c.V0 = c.A0;                                                // ADDU V0, A0, R0
    c.V1 = 0x28;                                                // ADDIU V1, R0, 0x0028
    goto L_WriteColors;
L_Debug:
    c.A1 = (uint)(short)a.ReadU16(c.S0 + 0x0056);               // LH A1, 0x0056(S0)
    c.A0 = 0x8019_0000;                                         // LUI A0, 0x8019
    c.A0 = c.A0 + 0x171C;                                       // ADDIU A0, A0, 0x171C
    c.RA = 0x8019_2028;                                         // ADDIU RA, R0, 0x2028
    SoTN_main.FntPrint(c, m);
    c.V0 = 0x8009_0000;                                         // LUI V0, 0x8009
    c.V0 = a.ReadU16(c.V0 + 0x7498);                            // LHU V0, 0x7498(V0)
    c.V0 = c.V0 & 0x80;                                         // ANDI V0, V0, 0x0080
    // Bit 0x80 of the halfword at 0x80097498 raises the counter at +0x56 by one per press. The
    // latch in +0x30 is set on the first frame and cleared only when the bit drops, so a held bit
    // counts once. While the bit is held with the latch set, the jump skips the 0x20 check below
    // for that frame.
    if (c.V0 != 0) {                                            // BEQ V0, R0
        c.V0 = a.ReadU16(c.S0 + 0x0030);                        // LHU V0, 0x0030(S0)
        if (c.V0 != 0) {                                        // BNE V0, R0
            c.V1 = 0x28;                                        // ADDIU V1, R0, 0x0028
            goto L_WriteColors;
        }
        c.V1 = 0x28;                                            // ADDIU V1, R0, 0x0028
        c.V0 = a.ReadU16(c.S0 + 0x0056);                        // LHU V0, 0x0056(S0)
        c.V1 = a.ReadU16(c.S0 + 0x0030);                        // LHU V1, 0x0030(S0)
        c.V0 = c.V0 + 1;                                        // ADDIU V0, V0, 0x0001
        c.V1 = c.V1 | 1;                                        // ORI V1, V1, 0x0001
        a.WriteU16(c.S0 + 0x0056, (ushort)c.V0);                // SH V0, 0x0056(S0)
        a.WriteU16(c.S0 + 0x0030, (ushort)c.V1);                // SH V1, 0x0030(S0)
    } else {
        a.WriteU16(c.S0 + 0x0030, (ushort)0);                   // SH R0, 0x0030(S0)
    }
    c.V0 = 0x8009_0000;                                         // LUI V0, 0x8009
    c.V0 = a.ReadU16(c.V0 + 0x7498);                            // LHU V0, 0x7498(V0)
    c.V0 = c.V0 & 0x20;                                         // ANDI V0, V0, 0x0020
    // Uses the same latch scheme with bit 0x20 and +0x2E, lowering the counter at +0x56 by one.
    if (c.V0 != 0) {                                            // BEQ V0, R0
        c.V0 = a.ReadU16(c.S0 + 0x002E);                        // LHU V0, 0x002E(S0)
        if (c.V0 != 0) {                                        // BNE V0, R0
            c.V1 = 0x28;                                        // ADDIU V1, R0, 0x0028
            goto L_WriteColors;
        }
        c.V1 = 0x28;                                            // ADDIU V1, R0, 0x0028
        c.V0 = a.ReadU16(c.S0 + 0x0056);                        // LHU V0, 0x0056(S0)
        c.V1 = a.ReadU16(c.S0 + 0x002E);                        // LHU V1, 0x002E(S0)
        c.V0 = c.V0 - 1;                                        // ADDIU V0, V0, 0xFFFF
        c.V1 = c.V1 | 1;                                        // ORI V1, V1, 0x0001
        a.WriteU16(c.S0 + 0x0056, (ushort)c.V0);                // SH V0, 0x0056(S0)
        a.WriteU16(c.S0 + 0x002E, (ushort)c.V1);                // SH V1, 0x002E(S0)
    } else {
        a.WriteU16(c.S0 + 0x002E, (ushort)0);                   // SH R0, 0x002E(S0)
    }
L_DefaultColor:
    c.V1 = 0x28;                                                // ADDIU V1, R0, 0x0028
L_WriteColors:
    c.V0 = 0x18;                                                // ADDIU V0, R0, 0x0018
    c.At = 0x8004_0000;                                         // LUI AT, 0x8004
    a.WriteU8(c.At - 0x34DB, (byte)c.V1);                       // SB V1, 0xCB25(AT)
    c.At = 0x8004_0000;                                         // LUI AT, 0x8004
    a.WriteU8(c.At - 0x34DA, (byte)c.V0);                       // SB V0, 0xCB26(AT)
    c.At = 0x8004_0000;                                         // LUI AT, 0x8004
    a.WriteU8(c.At - 0x34D9, (byte)c.V0);                       // SB V0, 0xCB27(AT)
    c.At = 0x8005_0000;                                         // LUI AT, 0x8005
    a.WriteU8(c.At + 0x4319, (byte)c.V1);                       // SB V1, 0x4319(AT)
    c.At = 0x8005_0000;                                         // LUI AT, 0x8005
    a.WriteU8(c.At + 0x431A, (byte)c.V0);                       // SB V0, 0x431A(AT)
    c.At = 0x8005_0000;                                         // LUI AT, 0x8005
    a.WriteU8(c.At + 0x431B, (byte)c.V0);                       // SB V0, 0x431B(AT)
L_Exit:
    c.RA = a.ReadU32(c.SP + 0x14);                              // LW RA, 0x0014(SP)
    c.S0 = a.ReadU32(c.SP + 0x10);                              // LW S0, 0x0010(SP)
    c.SP = c.SP + 0x18;                                         // ADDIU SP, SP, 0x0018
    return;
}

}
