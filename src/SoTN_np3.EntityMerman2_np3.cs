using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled {
    public static partial class SoTN_np3 {
#if false // Left out of the build (see README): needs UnkPrimHelper_np3, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMerman2_np3(CpuContext c, IMemory m) {
    var p = (PSMemory)m;
    // This is an 88-byte frame. RA and S0–S4 are saved at +64..+84, and SP+16 receives the probe
    // routine's result word. Every path ending at Exit restores them, and S2 holds the entity
    // pointer throughout.
    c.SP -= 88;
    p.WriteU32(c.SP + 72, c.S2);
    c.S2 = c.A0;
    p.WriteU32(c.SP + 84, c.RA);
    p.WriteU32(c.SP + 80, c.S4);
    p.WriteU32(c.SP + 76, c.S3);
    p.WriteU32(c.SP + 68, c.S1);
    p.WriteU32(c.SP + 64, c.S0);
    // Byte +161 requests step 7. Steps 7 and above are excluded, so a request never restarts step
    // 7 or overrides step 8.
    c.V0 = p.ReadU8(c.S2 + 161);
    if (c.V0 != 0) {
        c.V0 = p.ReadU16(c.S2 + 44);
        c.V0 = c.V0 < 7 ? 1U : 0U;
        if (c.V0 != 0) {
            c.A0 = 7;
            c.RA = 0x801C65B0u;
            SetStep_np3(c, m);
        }
    }
    // Flag 0x100 moves the entity to step 8. The < 8 test keeps it from re-entering every frame
    // while the flag stays set.
    c.V0 = p.ReadU32(c.S2 + 52);
    c.V0 = c.V0 & 0x100;
    if (c.V0 != 0) {
        c.V0 = p.ReadU16(c.S2 + 44);
        c.V0 = c.V0 < 8 ? 1U : 0U;
        if (c.V0 != 0) {
            c.A0 = 0x71D;
            c.RA = 0x801C65E0u;
            PlaySfxPositional_np3(c, m);
            c.V0 = p.ReadU32(c.S2 + 52);
            c.V1 = 0x800000;
            c.V0 = c.V0 & c.V1;
            p.WriteU8(c.S2 + 25, 0);
            if (c.V0 != 0) {
                c.A0 = p.ReadU32(c.S2 + 100);
                c.V0 = 0x80040000u;
                c.V0 = p.ReadU32(c.V0 - 14412);
                c.RA = 0x801C660Cu;
                Dispatcher.Call(c, m, c.V0);
                // 0xFF7FFFFF clears only bit 0x800000, so the slot index is passed on at most
                // once.
                c.V1 = 4286513152u;
                c.V0 = p.ReadU32(c.S2 + 52);
                c.V1 = c.V1 | 0xFFFF;
                c.V0 = c.V0 & c.V1;
                p.WriteU32(c.S2 + 52, c.V0);
            }
            // 0xDFFFFFFF clears bit 0x20000000, and +60 is zeroed before the step becomes 8.
            c.V1 = 3758030848u;
            c.V1 = c.V1 | 0xFFFF;
            c.V0 = p.ReadU32(c.S2 + 52);
            c.A0 = 8;
            p.WriteU16(c.S2 + 60, 0);
            c.V0 = c.V0 & c.V1;
            p.WriteU32(c.S2 + 52, c.V0);
            c.RA = 0x801C6640u;
            SetStep_np3(c, m);
        }
    }
    // Steps 0–8 index the word table at 0x801B2020. Any larger step leaves this frame untouched.
    c.V1 = p.ReadU16(c.S2 + 44);
    c.V0 = c.V1 < 9 ? 1U : 0U;
    if (c.V0 == 0) {
        c.V0 = c.V1 << 2;
        goto Exit;
    }
    c.V0 = c.V1 << 2;
    c.At = 0x801B0000u;
    c.At = c.At + c.V0;
    c.V0 = p.ReadU32(c.At + 8224);
    switch (c.V0) {
        case 0x801C666Cu: goto L_801C666C;
        case 0x801C66B0u: goto L_801C66B0;
        case 0x801C6714u: goto L_801C6714;
        case 0x801C6874u: goto L_801C6874;
        case 0x801C6D28u: goto L_801C6D28;
        case 0x801C6ECCu: goto L_801C6ECC;
        case 0x801C7294u: goto L_801C7294;
        case 0x801C7304u: goto L_801C7304;
        // 0x801C762C is Exit's own address, so the step whose table entry holds it does nothing.
        case 0x801C762Cu: goto Exit;
        case 0x801C833Cu: goto L_801C833C;
        case 0x801C8380u: goto L_801C8380;
    }
    Dispatcher.Call(c, m, c.V0);
    return;
L_801C666C:
    c.A0 = 0x80180000u;
    c.A0 = c.A0 + 2740;
    c.RA = 0x801C667Cu;
    InitializeEntity_np3(c, m);
    c.V1 = p.ReadU16(c.S2 + 48);
    c.V0 = 8;
    p.WriteU16(c.S2 + 18, (ushort)(c.V0));
    c.V0 = 169;
    p.WriteU16(c.S2 + 36, (ushort)(c.V0));
    if (c.V1 != 0) {
        c.V0 = p.ReadU16(c.S2 + 22);
        c.V0 = c.V0 + 1;
        p.WriteU16(c.S2 + 22, (ushort)(c.V0));
    }
    c.V0 = 4294901760u;
    p.WriteU32(c.S2 + 12, c.V0);
    goto Exit;
L_801C66B0:
    c.A0 = 0x80180000u;
    c.A0 = c.A0 + 8860;
    c.A1 = c.S2;
    c.RA = 0x801C66C0u;
    AnimateEntity_np3(c, m);
    c.RA = 0x801C66C8u;
    MoveEntity_np3(c, m);
    c.A2 = (c.SP + 16);
    c.A3 = 0;
    c.A1 = p.ReadU16(c.S2 + 6);
    c.A0 = (uint)(short)p.ReadU16(c.S2 + 2);
    c.V0 = 0x80040000u;
    c.V0 = p.ReadU32(c.V0 - 14404);
    // y−24 is cut to 16 bits and sign-extended. A stored 65530 (−6) minus 24 becomes −30 rather
    // than 65506.
    c.A1 = c.A1 - 24;
    c.A1 = c.A1 << 16;
    c.A1 = (uint)((int)c.A1 >> 16);
    c.RA = 0x801C66F0u;
    Dispatcher.Call(c, m, c.V0);
    // The probe is 24 above the origin. While bit 8 of the result is set the step stays; once it
    // is clear, step 3 follows.
    c.V0 = p.ReadU32(c.SP + 16);
    c.V0 = c.V0 & 8;
    if (c.V0 != 0) goto Exit;
    c.A0 = 3;
    c.RA = 0x801C670Cu;
    SetStep_np3(c, m);
    goto Exit;
L_801C6714:
    c.V0 = p.ReadU16(c.S2 + 46);
    if (c.V0 == 0) {
        c.RA = 0x801C672Cu;
        Dispatcher.Call(c, m, 0x801B90BCu);
        c.V0 = c.V0 & 3;
        c.V0 = c.V0 << 3;
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.V1 = p.ReadU32(c.At + 8740);
        p.WriteU32(c.S2 + 8, c.V1);
        c.V1 = p.ReadU16(c.S2 + 46);
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.V0 = p.ReadU32(c.At + 8744);
        c.V1 = c.V1 + 1;
        p.WriteU16(c.S2 + 46, (ushort)(c.V1));
        p.WriteU32(c.S2 + 12, c.V0);
    }
    c.A0 = 0x80180000u;
    c.A0 = c.A0 + 8860;
    c.A1 = c.S2;
    c.RA = 0x801C6774u;
    AnimateEntity_np3(c, m);
    // When the animation routine returns 0, +20 becomes bit 0 of the side to the player, inverted.
    if (c.V0 == 0) {
        c.RA = 0x801C6784u;
        GetSideToPlayer_np3(c, m);
        c.V0 = c.V0 & 1;
        c.V0 = c.V0 ^ 1;
        p.WriteU16(c.S2 + 20, (ushort)(c.V0));
    }
    c.RA = 0x801C6798u;
    MoveEntity_np3(c, m);
    c.A2 = (c.SP + 16);
    c.A3 = 0;
    c.A1 = p.ReadU16(c.S2 + 6);
    c.A0 = (uint)(short)p.ReadU16(c.S2 + 2);
    c.V0 = 0x80040000u;
    c.V0 = p.ReadU32(c.V0 - 14404);
    c.S0 = c.A1 - 24;
    c.A1 = c.S0 << 16;
    c.A1 = (uint)((int)c.A1 >> 16);
    c.RA = 0x801C67C0u;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = p.ReadU32(c.SP + 16);
    c.V0 = c.V0 & 8;
    // With bit 8 clear, +12 is forced to 0x8000 on every frame.
    if (c.V0 != 0) {
        c.V0 = 0x8000;
    } else {
        c.V0 = 0x8000;
        p.WriteU32(c.S2 + 12, c.V0);
    }
    // The limit is the signed half word at 0x80181238, or at 0x8018123A when bit 0 of byte +49 is
    // set. If y−24 plus the half word at 0x80073092 exceeds it, y becomes limit − that half word −
    // 24. Example: limit 200, half word 100, y 140 gives 216 > 200, so y becomes 76.
    c.A0 = 0x80180000u;
    c.A0 = c.A0 + 4656;
    c.V0 = p.ReadU8(c.S2 + 49);
    c.A1 = 0x80070000u;
    c.A1 = p.ReadU16(c.A1 + 12434);
    c.V0 = c.V0 & 1;
    c.V0 = c.V0 << 1;
    c.A0 = c.V0 + c.A0;
    c.V0 = c.S0 + c.A1;
    c.V0 = c.V0 << 16;
    c.V1 = (uint)(short)p.ReadU16(c.A0 + 8);
    c.V0 = (uint)((int)c.V0 >> 16);
    c.A0 = c.V1;
    c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
    c.V0 = c.A0 - c.A1;
    if (c.V1 != 0) {
        c.V0 = c.V0 - 24;
        p.WriteU16(c.S2 + 6, (ushort)(c.V0));
    }
    // +134 counts frames. Old values 0–32 leave, so the code below runs on every 34th frame. It
    // clears +134 and the substep, so a new velocity pair is drawn on the next frame.
    c.V0 = p.ReadU8(c.S2 + 134);
    c.V1 = c.V0 + 1;
    c.V0 = c.V0 < 33 ? 1U : 0U;
    p.WriteU8(c.S2 + 134, (byte)(c.V1));
    if (c.V0 != 0) goto Exit;
    p.WriteU8(c.S2 + 134, 0);
    p.WriteU16(c.S2 + 46, 0);
    c.RA = 0x801C6844u;
    // Within 48 units of the player, or on an odd random draw, the step stays. Otherwise it
    // becomes step 4.
    GetDistanceToPlayerX_np3(c, m);
    c.V0 = (uint)((int)c.V0 < 48 ? 1 : 0);
    if (c.V0 != 0) goto Exit;
    c.RA = 0x801C6858u;
    Dispatcher.Call(c, m, 0x801B90BCu);
    c.V0 = c.V0 & 1;
    if (c.V0 != 0) goto Exit;
    c.A0 = 4;
    c.RA = 0x801C686Cu;
    SetStep_np3(c, m);
    goto Exit;
L_801C6874:
    c.V1 = p.ReadU16(c.S2 + 46);
    c.V0 = 1;
    if (c.V1 != c.V0) {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = 2;
            if (c.V1 != c.V0) {
                c.V0 = 4294901760u;
                goto Exit;
            }
            c.V0 = 4294901760u;
            goto Rising;
        }
        if (c.V1 != 0) {
            c.V1 = 4294377472u;
            goto Exit;
        }
        c.V1 = 4294377472u;
        c.V1 = c.V1 | 0x8000;
        c.V0 = p.ReadU16(c.S2 + 46);
        c.A0 = 4;
        p.WriteU32(c.S2 + 8, 0);
        p.WriteU32(c.S2 + 12, c.V1);
        c.V0 = c.V0 + 1;
        p.WriteU16(c.S2 + 46, (ushort)(c.V0));
        c.V0 = 0x80040000u;
        c.V0 = p.ReadU32(c.V0 - 14408);
        c.A1 = 1;
        c.RA = 0x801C68E0u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        // A result of −1 falls through to +86 = 17 and destruction. Any other result is a slot
        // index.
        if (c.A1 == c.V0) {
            c.V0 = c.A1 << 1;
        } else {
            // Slot address = 0x80086FEC + 52 × index, built as ((i·2+i)·4+i)·4. Example: index 3
            // gives 0x80087088.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652;
            c.S1 = c.V0 + c.V1;
            c.V0 = p.ReadU32(c.S2 + 52);
            c.V1 = 0x800000;
            p.WriteU16(c.S2 + 86, 0);
            p.WriteU32(c.S2 + 100, c.A1);
            p.WriteU32(c.S2 + 124, c.S1);
            // Bit 0x800000 in +52 marks that +100 and +124 hold a slot. Both release paths pass
            // +100 to the routine at 0x80040000−14412 and then clear the bit.
            c.V0 = c.V0 | c.V1;
            p.WriteU32(c.S2 + 52, c.V0);
            c.V0 = 18;
            p.WriteU16(c.S1 + 26, (ushort)(c.V0));
            c.V0 = 652;
            p.WriteU16(c.S1 + 14, (ushort)(c.V0));
            c.V0 = p.ReadU16(c.S2 + 48);
            c.V0 = c.V0 & 1;
            c.V1 = 56;
            if (c.V0 != 0) {
                c.V0 = 653;
                p.WriteU16(c.S1 + 14, (ushort)(c.V0));
            }
            p.WriteU8(c.S1 + 12, 0);
            c.A0 = p.ReadU8(c.S1 + 12);
            c.V0 = 32;
            p.WriteU8(c.S1 + 24, (byte)(c.V0));
            c.A1 = p.ReadU8(c.S1 + 24);
            p.WriteU8(c.S1 + 13, (byte)(c.V1));
            c.V0 = p.ReadU8(c.S1 + 13);
            p.WriteU8(c.S1 + 25, (byte)(c.V1));
            c.V0 = c.V0 + 56;
            p.WriteU8(c.S1 + 36, (byte)(c.A0));
            p.WriteU8(c.S1 + 48, (byte)(c.A1));
            p.WriteU8(c.S1 + 37, (byte)(c.V0));
            p.WriteU8(c.S1 + 49, (byte)(c.V0));
            // The edges are mirrored by +20: nonzero gives x+15 and x−17, zero gives x−15 and
            // x+17. +10/+22 get y−17, and +34/+46 are 56 lower.
            c.V0 = p.ReadU16(c.S2 + 20);
            if (c.V0 != 0) {
                c.V0 = p.ReadU16(c.S2 + 2);
                c.V1 = c.V0 + 15;
                c.V0 = c.V0 - 17;
            } else {
                c.V0 = p.ReadU16(c.S2 + 2);
                c.V1 = c.V0 - 15;
                c.V0 = c.V0 + 17;
            }
            p.WriteU16(c.S1 + 8, (ushort)(c.V1));
            p.WriteU16(c.S1 + 20, (ushort)(c.V0));
            c.V0 = p.ReadU16(c.S1 + 8);
            c.V1 = p.ReadU16(c.S1 + 20);
            p.WriteU16(c.S1 + 32, (ushort)(c.V0));
            p.WriteU16(c.S1 + 44, (ushort)(c.V1));
            c.V1 = p.ReadU16(c.S2 + 6);
            c.V0 = 64;
            p.WriteU8(c.S1 + 4, (byte)(c.V0));
            p.WriteU8(c.S1 + 5, (byte)(c.V0));
            c.V0 = 160;
            p.WriteU8(c.S1 + 6, (byte)(c.V0));
            // The whole colour word at +4, including the byte at +7, is copied to +16, +28 and
            // +40.
            c.A0 = p.ReadU32(c.S1 + 4);
            c.A1 = p.ReadU32(c.S1 + 4);
            c.A2 = p.ReadU32(c.S1 + 4);
            c.V1 = c.V1 - 17;
            p.WriteU16(c.S1 + 10, (ushort)(c.V1));
            c.V0 = p.ReadU16(c.S1 + 10);
            p.WriteU16(c.S1 + 22, (ushort)(c.V1));
            p.WriteU32(c.S1 + 16, c.A0);
            p.WriteU32(c.S1 + 28, c.A1);
            p.WriteU32(c.S1 + 40, c.A2);
            c.V0 = c.V0 + 56;
            p.WriteU16(c.S1 + 34, (ushort)(c.V0));
            p.WriteU16(c.S1 + 46, (ushort)(c.V0));
            c.V1 = p.ReadU16(c.S2 + 36);
            c.V0 = 6;
            p.WriteU16(c.S1 + 50, (ushort)(c.V0));
            p.WriteU16(c.S1 + 38, (ushort)(c.V1));
            goto Exit;
        }
        c.V0 = 17;
        p.WriteU16(c.S2 + 86, (ushort)(c.V0));
        goto Destroy;
    }
    // This waits until y−24 plus the half word at 0x80073092 drops below the signed limit at
    // 0x80181236 (or 0x80181238). It then passes 0x7C2 to the routine at 0x80040000−14372 and
    // spawns entity 51, 24 above.
    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    c.RA = 0x801C6A4Cu;
    MoveEntity_np3(c, m);
    c.A0 = 0x80180000u;
    c.A0 = c.A0 + 4656;
    c.V0 = p.ReadU8(c.S2 + 49);
    c.A1 = p.ReadU16(c.S2 + 6);
    c.V1 = 0x80070000u;
    c.V1 = p.ReadU16(c.V1 + 12434);
    c.V0 = c.V0 & 1;
    c.V0 = c.V0 << 1;
    c.A0 = c.V0 + c.A0;
    c.V0 = c.A1 - 24;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 16;
    c.V1 = (uint)(short)p.ReadU16(c.A0 + 6);
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
    if (c.V0 == 0) goto Exit;
    c.V0 = 0x80040000u;
    c.V0 = p.ReadU32(c.V0 - 14372);
    c.A0 = 0x7C2;
    c.RA = 0x801C6AA4u;
    Dispatcher.Call(c, m, c.V0);
    c.A0 = 0x80080000u;
    c.A0 = c.A0 - 8648;
    c.A1 = c.A0 + 4512;
    c.RA = 0x801C6AB4u;
    AllocEntity_np3(c, m);
    c.S0 = c.V0;
    c.A0 = 51;
    if (c.S0 != 0) {
        c.A1 = c.S2;
        c.A2 = c.S0;
        c.RA = 0x801C6ACCu;
        CreateEntityFromEntity_np3(c, m);
        c.V0 = p.ReadU16(c.S0 + 6);
        c.V0 = c.V0 - 24;
        p.WriteU16(c.S0 + 6, (ushort)(c.V0));
        c.V0 = p.ReadU16(c.S2 + 36);
        p.WriteU16(c.S0 + 36, (ushort)(c.V0));
    }
    // A failed allocation only skips the spawn; the substep still advances and the 4 bit of +25 is
    // still set.
    c.V1 = p.ReadU16(c.S2 + 46);
    c.V0 = p.ReadU8(c.S2 + 25);
    p.WriteU16(c.S2 + 30, 0);
    c.V1 = c.V1 + 1;
    c.V0 = c.V0 | 4;
    p.WriteU8(c.S2 + 25, (byte)(c.V0));
    p.WriteU16(c.S2 + 46, (ushort)(c.V1));
    goto Exit;
Rising:
    c.V0 = c.V0 | 0x4000;
    c.V1 = p.ReadU32(c.S2 + 12);
    c.S1 = p.ReadU32(c.S2 + 124);
    // Once +12 is above 0xFFFF4000 (−0xC000), the vertex and colour refresh is skipped. Instead
    // +50 gets 8, +86 gets 18, +71 gets 8 and +30 drops by 128 each frame.
    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
    if (c.V0 != 0) {
        c.V0 = 8;
        p.WriteU16(c.S1 + 50, (ushort)(c.V0));
        c.V0 = 18;
        p.WriteU16(c.S2 + 86, (ushort)(c.V0));
        c.V0 = p.ReadU16(c.S2 + 30);
        c.V1 = 8;
        p.WriteU8(c.S2 + 71, (byte)(c.V1));
        c.V0 = c.V0 - 128;
        p.WriteU16(c.S2 + 30, (ushort)(c.V0));
        goto AfterPrim;
    }
    c.V0 = 8;
    c.V0 = p.ReadU16(c.S2 + 20);
    if (c.V0 != 0) {
        c.V0 = p.ReadU16(c.S2 + 2);
        c.V1 = c.V0 + 15;
        c.V0 = c.V0 - 17;
    } else {
        c.V0 = p.ReadU16(c.S2 + 2);
        c.V1 = c.V0 - 15;
        c.V0 = c.V0 + 17;
    }
    p.WriteU16(c.S1 + 8, (ushort)(c.V1));
    p.WriteU16(c.S1 + 20, (ushort)(c.V0));
    c.V0 = p.ReadU16(c.S1 + 8);
    c.V1 = p.ReadU16(c.S1 + 20);
    p.WriteU16(c.S1 + 32, (ushort)(c.V0));
    p.WriteU16(c.S1 + 44, (ushort)(c.V1));
    c.V0 = p.ReadU16(c.S2 + 6);
    c.V0 = c.V0 - 17;
    p.WriteU16(c.S1 + 10, (ushort)(c.V0));
    c.V1 = p.ReadU16(c.S1 + 10);
    p.WriteU16(c.S1 + 22, (ushort)(c.V0));
    c.V1 = c.V1 + 56;
    p.WriteU16(c.S1 + 34, (ushort)(c.V1));
    p.WriteU16(c.S1 + 46, (ushort)(c.V1));
    c.V0 = p.ReadU32(c.S2 + 12);
    c.V1 = 128;
    // The colour follows speed: |+12| >> 12, minus 10, halved. Example: the start value 0xFFF78000
    // gives 0x88000 >> 12 = 136, so 126 / 2 = 63, which stores 65 at +4/+5 and 255 at +6. This
    // only runs while +12 ≤ −0xC000, so the value is at least 12 and the subtraction never wraps.
    // A start faster than −0x8A000 would carry +6 past 255.
    if ((int)c.V0 < 0) c.V0 = 0u - c.V0;
    c.V0 = (uint)((int)c.V0 >> 12);
    c.V0 = c.V0 - 10;
    c.V0 = c.V0 & 0xFF;
    c.V0 = c.V0 >> 1;
    c.V1 = c.V1 - c.V0;
    c.V0 = c.V0 + 192;
    p.WriteU8(c.S1 + 4, (byte)(c.V1));
    p.WriteU8(c.S1 + 5, (byte)(c.V1));
    p.WriteU8(c.S1 + 6, (byte)(c.V0));
    c.V0 = p.ReadU32(c.S1 + 4);
    c.V1 = p.ReadU32(c.S1 + 4);
    c.A0 = p.ReadU32(c.S1 + 4);
    p.WriteU32(c.S1 + 16, c.V0);
    p.WriteU32(c.S1 + 28, c.V1);
    p.WriteU32(c.S1 + 40, c.A0);
AfterPrim:
    c.V0 = p.ReadU32(c.S2 + 12);
    // While +12 is negative, each frame spawns entity 56 at x−6, x−2, x+2 or x+6 at random, with
    // +36 one above the entity's. Once +12 is positive the water check runs; at exactly 0 neither
    // happens.
    if ((int)c.V0 < 0) {
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 8648;
        c.A1 = c.A0 + 4512;
        c.RA = 0x801C6C24u;
        AllocEntity_np3(c, m);
        c.S0 = c.V0;
        c.A0 = 56;
        if (c.S0 != 0) {
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x801C6C3Cu;
            CreateEntityFromEntity_np3(c, m);
            c.RA = 0x801C6C44u;
            Dispatcher.Call(c, m, 0x801B90BCu);
            c.V0 = c.V0 & 3;
            c.V1 = p.ReadU16(c.S0 + 2);
            c.V0 = c.V0 << 2;
            c.V1 = c.V1 - 6;
            c.V1 = c.V1 + c.V0;
            p.WriteU16(c.S0 + 2, (ushort)(c.V1));
            c.V0 = p.ReadU16(c.S2 + 36);
            c.V0 = c.V0 + 1;
            p.WriteU16(c.S0 + 36, (ushort)(c.V0));
        }
        c.V0 = p.ReadU32(c.S2 + 12);
    }
    if ((int)c.V0 > 0) {
        c.A0 = 27;
        c.RA = 0x801C6C84u;
        CheckMermanEnteringWater_np3(c, m);
    }
    // With byte +160 clear, a hit from the collision routine releases the slot, clears 0x800000
    // and the 4 bit of +25, sets +71 to 21 and goes to step 5. With it set, +52 gains 0xC0000000
    // and +12 grows by 0x4000 after the move.
    c.V0 = p.ReadU8(c.S2 + 160);
    c.V1 = 3221225472u;
    if (c.V0 == 0) {
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 8776;
        c.RA = 0x801C6CA4u;
        UnkCollisionFunc3_np3(c, m);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) goto Exit;
        c.A0 = p.ReadU32(c.S2 + 100);
        c.V0 = 0x80040000u;
        c.V0 = p.ReadU32(c.V0 - 14412);
        c.RA = 0x801C6CC8u;
        Dispatcher.Call(c, m, c.V0);
        c.A1 = 4286513152u;
        c.A1 = c.A1 | 0xFFFF;
        c.A0 = 5;
        c.V0 = 21;
        p.WriteU8(c.S2 + 71, (byte)(c.V0));
        c.V0 = p.ReadU32(c.S2 + 52);
        c.V1 = p.ReadU8(c.S2 + 25);
        c.V0 = c.V0 & c.A1;
        c.V1 = c.V1 & 251;
        p.WriteU32(c.S2 + 52, c.V0);
        p.WriteU8(c.S2 + 25, (byte)(c.V1));
        c.RA = 0x801C6CF8u;
        SetStep_np3(c, m);
        goto Exit;
    }
    c.V0 = p.ReadU32(c.S2 + 52);
    c.V0 = c.V0 | c.V1;
    p.WriteU32(c.S2 + 52, c.V0);
    c.RA = 0x801C6D14u;
    MoveEntity_np3(c, m);
    c.V0 = p.ReadU32(c.S2 + 12);
    c.V0 = c.V0 + 16384;
    p.WriteU32(c.S2 + 12, c.V0);
    goto Exit;
L_801C6D28:
    c.V1 = p.ReadU16(c.S2 + 46);
    c.V0 = 1;
    if (c.V1 != c.V0) {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = 2;
            if (c.V1 != c.V0) goto Exit;
            goto Patrol;
        }
        if (c.V1 != 0) goto Exit;
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 8852;
        c.A1 = c.S2;
        c.RA = 0x801C6D74u;
        AnimateEntity_np3(c, m);
        if (c.V0 != 0) goto Exit;
        c.V0 = p.ReadU16(c.S2 + 46);
        p.WriteU16(c.S2 + 80, 0);
        p.WriteU16(c.S2 + 82, 0);
        c.V0 = c.V0 + 1;
        p.WriteU16(c.S2 + 46, (ushort)(c.V0));
        goto Exit;
    }
    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    c.RA = 0x801C6D9Cu;
    GetSideToPlayer_np3(c, m);
    c.V0 = c.V0 & 1;
    c.V0 = c.V0 ^ 1;
    p.WriteU16(c.S2 + 20, (ushort)(c.V0));
    c.RA = 0x801C6DACu;
    Dispatcher.Call(c, m, 0x801B90BCu);
    c.V0 = c.V0 & 3;
    c.V1 = p.ReadU16(c.S2 + 46);
    c.At = 0x80180000u;
    c.At = c.At + c.V0;
    c.V0 = p.ReadU8(c.At + 8772);
    c.V1 = c.V1 + 1;
    p.WriteU8(c.S2 + 134, (byte)(c.V0));
    p.WriteU16(c.S2 + 46, (ushort)(c.V1));
    goto Exit;
Patrol:
    c.A0 = 0x80180000u;
    c.A0 = c.A0 + 8816;
    c.A1 = c.S2;
    c.RA = 0x801C6DE0u;
    AnimateEntity_np3(c, m);
    c.A0 = 0x80180000u;
    c.A0 = c.A0 + 8808;
    c.RA = 0x801C6DF0u;
    UnkCollisionFunc2_np3(c, m);
    c.V1 = c.V0;
    c.V0 = 255;
    // Result 255 turns the entity around. Since 255 also has bit 128 set, the position step below
    // is taken too.
    if (c.V1 == c.V0) {
        c.V0 = p.ReadU16(c.S2 + 20);
        c.V0 = c.V0 ^ 1;
        p.WriteU16(c.S2 + 20, (ushort)(c.V0));
    }
    c.V0 = p.ReadU16(c.S2 + 20);
    if (c.V0 != 0) {
        c.V0 = 24576;
    } else {
        c.V0 = 4294942720u;
    }
    p.WriteU32(c.S2 + 8, c.V0);
    // +0 is the 32-bit position whose upper half is the x at +2, so +8 counts in 1/65536 units.
    // Example: 0x6000 moves 0.375 per frame.
    c.V0 = c.V1 & 128;
    if (c.V0 != 0) {
        c.V0 = p.ReadU32(c.S2);
        c.V1 = p.ReadU32(c.S2 + 8);
        c.V0 = c.V0 + c.V1;
        p.WriteU32(c.S2, c.V0);
    }
    // With bit 0 of +48 set, the speed doubles to ±0xC000 and the countdown is always skipped, so
    // this variant never picks step 6 here.
    c.V0 = p.ReadU16(c.S2 + 48);
    c.V0 = c.V0 & 1;
    if (c.V0 != 0) {
        c.V0 = p.ReadU32(c.S2 + 8);
        c.V1 = p.ReadU16(c.S2 + 48);
        c.V0 = c.V0 << 1;
        c.V1 = c.V1 & 1;
        p.WriteU32(c.S2 + 8, c.V0);
        if (c.V1 != 0) goto CheckWater;
    }
    // x is sign-extended, so any x below 0 or above 255 leaves before the countdown and the water
    // check.
    c.V0 = (uint)(short)p.ReadU16(c.S2 + 2);
    c.V0 = c.V0 & 0xFF00;
    if (c.V0 != 0) goto Exit;
    // +134 counts down from a byte drawn from 0x80182244, and a drawn 0 wraps to 255. At 0, an odd
    // draw gives step 6; an even draw returns to substep 1 for a new count.
    c.V0 = p.ReadU8(c.S2 + 134);
    c.V0 = c.V0 - 1;
    p.WriteU8(c.S2 + 134, (byte)(c.V0));
    c.V0 = c.V0 & 255;
    if (c.V0 != 0) goto CheckWater;
    c.RA = 0x801C6EACu;
    Dispatcher.Call(c, m, 0x801B90BCu);
    c.V0 = c.V0 & 1;
    c.A0 = 6;
    if (c.V0 != 0) goto ChangeStep;
    c.V0 = p.ReadU16(c.S2 + 46);
    c.V0 = c.V0 - 1;
    p.WriteU16(c.S2 + 46, (ushort)(c.V0));
    goto CheckWater;
L_801C6ECC:
    c.V1 = p.ReadU16(c.S2 + 46);
    c.V0 = 1;
    if (c.V1 != c.V0) {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = 2;
            if (c.V1 == c.V0) {
                c.V0 = 3;
                goto Glide;
            }
            c.V0 = 3;
            if (c.V1 != c.V0) goto Exit;
            goto Land;
        }
        if (c.V1 != 0) goto Exit;
        c.RA = 0x801C6F18u;
        GetSideToPlayer_np3(c, m);
        c.V0 = c.V0 & 1;
        c.V1 = p.ReadU16(c.S2 + 46);
        c.V0 = c.V0 ^ 1;
        p.WriteU16(c.S2 + 20, (ushort)(c.V0));
        c.V1 = c.V1 + 1;
        p.WriteU16(c.S2 + 46, (ushort)(c.V1));
        goto Exit;
    }
    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    c.A0 = 0x80180000u;
    c.A0 = c.A0 + 8828;
    c.A1 = c.S2;
    c.RA = 0x801C6F44u;
    AnimateEntity_np3(c, m);
    if (c.V0 != 0) goto Exit;
    c.A0 = 0x662;
    c.RA = 0x801C6F54u;
    PlaySfxPositional_np3(c, m);
    c.S1 = 0x80080000u;
    c.S1 = c.S1 - 22184;
    c.A0 = c.S1;
    c.A1 = c.S1 + 6016;
    c.RA = 0x801C6F68u;
    AllocEntity_np3(c, m);
    c.S0 = c.V0;
    c.S3 = 0;
    if (c.S0 != 0) {
        c.A0 = 52;
        c.A1 = c.S2;
        c.A2 = c.S0;
        c.RA = 0x801C6F84u;
        CreateEntityFromEntity_np3(c, m);
        c.V0 = p.ReadU16(c.S0 + 6);
        c.V0 = c.V0 - 12;
        p.WriteU16(c.S0 + 6, (ushort)(c.V0));
        c.V0 = p.ReadU16(c.S2 + 20);
        p.WriteU16(c.S0 + 20, (ushort)(c.V0));
    }
    c.S4 = c.S1 + 12032;
    c.S1 = 0;
    while (true) {
        Interrupts.Poll(c, m);
        c.A0 = c.S4;
        c.A1 = c.S4 + 6016;
        c.RA = 0x801C6FB4u;
        AllocEntity_np3(c, m);
        c.S0 = c.V0;
        c.A0 = 54;
        if (c.S0 != 0) {
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x801C6FCCu;
            CreateEntityFromEntity_np3(c, m);
            c.V0 = p.ReadU16(c.S2 + 20);
            if (c.V0 != 0) {
                // The three copies sit at x+8, x+16 and x+24, or minus those when +20 is zero.
                // Only the first gets +48 = 1.
                c.V0 = p.ReadU16(c.S0 + 2);
                c.V0 = c.V0 + 8;
                c.V0 = c.V0 + c.S1;
            } else {
                c.V0 = p.ReadU16(c.S0 + 2);
                c.V0 = c.V0 - 8;
                c.V0 = c.V0 - c.S1;
            }
            p.WriteU16(c.S0 + 2, (ushort)(c.V0));
            c.V0 = p.ReadU16(c.S0 + 6);
            c.V0 = c.V0 - 12;
            p.WriteU16(c.S0 + 6, (ushort)(c.V0));
            c.V0 = p.ReadU16(c.S2 + 20);
            p.WriteU16(c.S0 + 20, (ushort)(c.V0));
            if (c.S3 == 0) {
                c.V0 = 1;
                p.WriteU16(c.S0 + 48, (ushort)(c.V0));
            }
        }
        // S3 advances even when an allocation fails, so a missing copy leaves a gap rather than
        // shifting the others.
        c.S3 = c.S3 + 1;
        c.V0 = (uint)((int)c.S3 < 3 ? 1 : 0);
        if (c.V0 == 0) break;
        c.S1 = c.S1 + 8;
    }
    c.S1 = c.S1 + 8;
    c.V0 = 1;
    p.WriteU16(c.S2 + 140, (ushort)(c.V0));
    c.V0 = p.ReadU8(c.S2 + 25);
    c.V1 = p.ReadU16(c.S2 + 20);
    p.WriteU16(c.S2 + 30, 0);
    c.V0 = c.V0 | 4;
    p.WriteU8(c.S2 + 25, (byte)(c.V0));
    // A nonzero +20 launches with +8 = 0xFFFA0000, a zero one with 0x60000. +12 starts at
    // 0xFFFFF000 and y moves up by 1.
    if (c.V1 != 0) {
        c.V0 = 4294574080u;
    } else {
        c.V0 = 393216;
    }
    p.WriteU32(c.S2 + 8, c.V0);
    c.V1 = p.ReadU16(c.S2 + 46);
    c.V0 = 4294963200u;
    p.WriteU32(c.S2 + 12, c.V0);
    c.V0 = p.ReadU16(c.S2 + 6);
    c.V1 = c.V1 + 1;
    c.V0 = c.V0 - 1;
    p.WriteU16(c.S2 + 6, (ushort)(c.V0));
    p.WriteU16(c.S2 + 46, (ushort)(c.V1));
    goto Exit;
Glide:
    c.V1 = (uint)(short)p.ReadU16(c.S2 + 140);
    c.V0 = (uint)((int)c.V1 < 256 ? 1 : 0);
    // +140 starts at 1 and doubles only on frames when bit 0 of the word at 0x8003C998 is set. It
    // stops at 256 or more, which takes eight doublings from 1.
    if (c.V0 != 0) {
        c.V0 = 0x80040000u;
        c.V0 = p.ReadU32(c.V0 - 13928);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 1;
        } else {
            c.V0 = c.V1 << 1;
            p.WriteU16(c.S2 + 140, (ushort)(c.V0));
        }
    }
    // +8 moves toward zero by 0x3000 per frame and stops exactly at zero, since 0x60000 / 0x3000 =
    // 32 frames. A probe result with bit 0 set zeroes it early.
    c.V1 = p.ReadU32(c.S2 + 8);
    if (c.V1 != 0) {
        c.V0 = p.ReadU16(c.S2 + 20);
        if (c.V0 != 0) {
            c.V0 = c.V1 + 12288;
        } else {
            c.V0 = c.V1 - 12288;
        }
        p.WriteU32(c.S2 + 8, c.V0);
    }
    c.A0 = p.ReadU16(c.S2 + 2);
    c.V0 = p.ReadU16(c.S2 + 6);
    c.V1 = p.ReadU16(c.S2 + 20);
    // The probe point is 20 to the side the entity travels toward and 8 below y.
    c.A1 = c.V0 + 8;
    if (c.V1 == 0) {
        c.A0 = c.A0 + 20;
    } else {
        c.A0 = c.A0 - 20;
    }
    c.A0 = c.A0 << 16;
    c.A0 = (uint)((int)c.A0 >> 16);
    c.A1 = c.A1 << 16;
    c.A1 = (uint)((int)c.A1 >> 16);
    c.A2 = (c.SP + 16);
    c.V0 = 0x80040000u;
    c.V0 = p.ReadU32(c.V0 - 14404);
    c.A3 = 0;
    c.RA = 0x801C7130u;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = p.ReadU32(c.SP + 16);
    c.V0 = c.V0 & 1;
    if (c.V0 != 0) p.WriteU32(c.S2 + 8, 0);
    c.A0 = 0x80180000u;
    c.A0 = c.A0 + 8776;
    c.V0 = p.ReadU16(c.S2 + 30);
    c.A1 = p.ReadU16(c.S2 + 140);
    c.V1 = p.ReadU32(c.S2 + 12);
    c.V0 = c.V0 + c.A1;
    c.V1 = c.V1 - 8192;
    p.WriteU16(c.S2 + 30, (ushort)(c.V0));
    p.WriteU32(c.S2 + 12, c.V1);
    c.RA = 0x801C7170u;
    UnkCollisionFunc3_np3(c, m);
    c.V0 = c.V0 & 1;
    // On a hit, +8 becomes 0xFFFD8000 or 0x28000 by facing, +140 resets to 4, y drops by 10 and
    // the substep moves on.
    if (c.V0 != 0) {
        c.V0 = p.ReadU16(c.S2 + 20);
        if (c.V0 != 0) {
            c.V0 = 4294770688u;
        } else {
            c.V0 = 131072;
        }
        c.V0 = c.V0 | 0x8000;
        p.WriteU32(c.S2 + 8, c.V0);
        c.V1 = p.ReadU16(c.S2 + 46);
        c.V0 = 4;
        p.WriteU16(c.S2 + 140, (ushort)(c.V0));
        c.V0 = p.ReadU16(c.S2 + 6);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 + 10;
        p.WriteU16(c.S2 + 6, (ushort)(c.V0));
        p.WriteU16(c.S2 + 46, (ushort)(c.V1));
    }
    c.A0 = 27;
    c.RA = 0x801C71C0u;
    CheckMermanEnteringWater_np3(c, m);
    // This path tests byte +160, whereas the CheckWater label tests the routine's return value.
    c.V0 = p.ReadU8(c.S2 + 160);
    goto WaterResult;
Land:
    c.A0 = p.ReadU16(c.S2 + 2);
    c.V0 = p.ReadU16(c.S2 + 6);
    c.V1 = p.ReadU16(c.S2 + 20);
    c.A1 = c.V0 + 8;
    if (c.V1 == 0) {
        c.A0 = c.A0 + 20;
    } else {
        c.A0 = c.A0 - 20;
    }
    c.A0 = c.A0 << 16;
    c.A0 = (uint)((int)c.A0 >> 16);
    c.A1 = c.A1 << 16;
    c.A1 = (uint)((int)c.A1 >> 16);
    c.A2 = (c.SP + 16);
    c.V0 = 0x80040000u;
    c.V0 = p.ReadU32(c.V0 - 14404);
    c.A3 = 0;
    c.RA = 0x801C7218u;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = p.ReadU32(c.SP + 16);
    c.V0 = c.V0 & 1;
    if (c.V0 != 0) p.WriteU32(c.S2 + 8, 0);
    c.RA = 0x801C7238u;
    MoveEntity_np3(c, m);
    c.V0 = p.ReadU16(c.S2 + 30);
    c.V0 = c.V0 + 192;
    p.WriteU16(c.S2 + 30, (ushort)(c.V0));
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    // +30 grows by 192 per frame. The step changes on the first frame its signed value exceeds
    // 4096.
    c.V0 = (uint)((int)c.V0 < 4097 ? 1 : 0);
    c.A0 = 5;
    if (c.V0 != 0) goto CheckWater;
    // Subtracting 10 undoes the 10 added on the hit, and the 4 bit of +25 set at takeoff is
    // cleared before step 5.
    c.V0 = p.ReadU16(c.S2 + 6);
    c.V1 = p.ReadU8(c.S2 + 25);
    c.V0 = c.V0 - 10;
    c.V1 = c.V1 & 251;
    p.WriteU16(c.S2 + 6, (ushort)(c.V0));
    p.WriteU8(c.S2 + 25, (byte)(c.V1));
ChangeStep:
    c.RA = 0x801C727Cu;
    SetStep_np3(c, m);
CheckWater:
    c.A0 = 27;
    c.RA = 0x801C7284u;
    CheckMermanEnteringWater_np3(c, m);
// A nonzero result sets +161, which on the next frame forces step 7 unless the step is already 7
// or higher.
WaterResult:
    if (c.V0 == 0) {
        c.V0 = 1;
        goto Exit;
    }
    c.V0 = 1;
    p.WriteU8(c.S2 + 161, (byte)(c.V0));
    goto Exit;
L_801C7294:
    c.V0 = p.ReadU16(c.S2 + 46);
    c.A0 = 3221225472u;
    if (c.V0 == 0) {
        c.V0 = p.ReadU16(c.S2 + 46);
        c.V1 = p.ReadU32(c.S2 + 52);
        c.V0 = c.V0 + 1;
        c.V1 = c.V1 | c.A0;
        p.WriteU32(c.S2 + 52, c.V1);
        p.WriteU16(c.S2 + 46, (ushort)(c.V0));
    }
    c.RA = 0x801C72C4u;
    MoveEntity_np3(c, m);
    c.V0 = p.ReadU32(c.S2 + 12);
    c.A0 = 27;
    c.V0 = c.V0 + 16384;
    p.WriteU32(c.S2 + 12, c.V0);
    c.RA = 0x801C72D8u;
    CheckMermanEnteringWater_np3(c, m);
    if (c.V0 != 0) goto Exit;
    c.V0 = p.ReadU8(c.S2 + 160);
    if (c.V0 != 0) goto Exit;
    // +161 must be cleared here, or the check at the top would send the entity straight back to
    // step 7.
    p.WriteU8(c.S2 + 161, 0);
    c.A0 = 5;
    c.RA = 0x801C72FCu;
    SetStep_np3(c, m);
    goto Exit;
L_801C7304:
    c.V1 = p.ReadU16(c.S2 + 46);
    c.V0 = 1;
    if (c.V1 != c.V0) {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = 2;
            if (c.V1 != c.V0) goto Exit;
            goto Explode;
        }
        c.V0 = 14;
        if (c.V1 != 0) goto Exit;
        p.WriteU16(c.S2 + 86, (ushort)(c.V0));
        c.V0 = p.ReadU32(c.S2 + 52);
        c.V1 = 3221225472u;
        c.V0 = c.V0 | c.V1;
        p.WriteU32(c.S2 + 52, c.V0);
        c.RA = 0x801C7358u;
        GetSideToPlayer_np3(c, m);
        c.V0 = c.V0 & 1;
        // An odd side gives +8 = 0x20000 and an even side 0xFFFE0000; +12 starts at 0xFFFF0000.
        if (c.V0 != 0) {
            c.V0 = 131072;
        } else {
            c.V0 = 4294836224u;
        }
        p.WriteU32(c.S2 + 8, c.V0);
        c.A0 = 4;
        c.V0 = p.ReadU16(c.S2 + 46);
        c.V1 = 4294901760u;
        p.WriteU32(c.S2 + 12, c.V1);
        c.V0 = c.V0 + 1;
        p.WriteU16(c.S2 + 46, (ushort)(c.V0));
        c.V0 = 0x80040000u;
        c.V0 = p.ReadU32(c.V0 - 14408);
        c.A1 = 2;
        c.RA = 0x801C7398u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A1 == c.V0) {
            c.V0 = c.A1 << 1;
        } else {
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652;
            c.S1 = c.V0 + c.V1;
            c.A0 = c.S1;
            c.V0 = p.ReadU32(c.S2 + 52);
            c.V1 = 0x800000;
            p.WriteU32(c.S2 + 100, c.A1);
            p.WriteU32(c.S2 + 124, c.S1);
            c.V0 = c.V0 | c.V1;
            p.WriteU32(c.S2 + 52, c.V0);
            c.RA = 0x801C73E8u;
            UnkPolyFunc2_np3(c, m);
            c.V0 = 18;
            p.WriteU16(c.S1 + 26, (ushort)(c.V0));
            c.V0 = 658;
            p.WriteU16(c.S1 + 14, (ushort)(c.V0));
            c.V0 = p.ReadU16(c.S2 + 48);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                c.V0 = 659;
            } else {
                c.V0 = 659;
                p.WriteU16(c.S1 + 14, (ushort)(c.V0));
            }
            c.V0 = p.ReadU16(c.S2 + 20);
            if (c.V0 != 0) {
                c.V0 = 240;
                p.WriteU8(c.S1 + 12, (byte)(c.V0));
                c.V0 = 456;
            } else {
                c.V0 = 200;
                p.WriteU8(c.S1 + 12, (byte)(c.V0));
                c.V0 = 240;
            }
            // Only the low byte is stored, so 456 becomes 200. A nonzero +20 gives 240 at +12 and
            // 200 at +24; a zero +20 gives 200 and 240, the same pair swapped.
            p.WriteU8(c.S1 + 24, (byte)(c.V0));
            c.V1 = p.ReadU8(c.S1 + 12);
            c.A0 = p.ReadU8(c.S1 + 24);
            p.WriteU8(c.S1 + 13, 0);
            c.V0 = p.ReadU8(c.S1 + 13);
            p.WriteU8(c.S1 + 25, 0);
            c.V0 = c.V0 + 48;
            p.WriteU8(c.S1 + 36, (byte)(c.V1));
            p.WriteU8(c.S1 + 48, (byte)(c.A0));
            p.WriteU8(c.S1 + 37, (byte)(c.V0));
            p.WriteU8(c.S1 + 49, (byte)(c.V0));
            c.V0 = p.ReadU16(c.S2 + 36);
            c.V1 = 2;
            p.WriteU16(c.S1 + 50, (ushort)(c.V1));
            c.V1 = p.ReadU32(c.S1);
            c.V0 = c.V0 + 1;
            p.WriteU16(c.S1 + 38, (ushort)(c.V0));
            c.V0 = 40;
            p.WriteU16(c.V1 + 28, (ushort)(c.V0));
            c.V1 = p.ReadU32(c.S1);
            c.V0 = 48;
            p.WriteU16(c.V1 + 30, (ushort)(c.V0));
            c.V1 = p.ReadU32(c.S1);
            c.V0 = 128;
            p.WriteU8(c.V1 + 42, (byte)(c.V0));
            c.V0 = p.ReadU16(c.S2 + 20);
            if (c.V0 != 0) {
                c.V0 = p.ReadU16(c.S2 + 2);
                c.V1 = p.ReadU32(c.S1);
                c.V0 = c.V0 - 3;
            } else {
                c.V0 = p.ReadU16(c.S2 + 2);
                c.V1 = p.ReadU32(c.S1);
                c.V0 = c.V0 + 3;
            }
            p.WriteU16(c.V1 + 20, (ushort)(c.V0));
            c.V0 = p.ReadU16(c.S2 + 6);
            c.V1 = p.ReadU32(c.S1);
            c.V0 = c.V0 + 2;
            p.WriteU16(c.V1 + 10, (ushort)(c.V0));
        }
        c.A0 = c.S1;
        c.RA = 0x801C74E4u;
        UnkPrimHelper_np3(c, m);
        goto Exit;
    }
    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    c.A0 = 0x80180000u;
    c.A0 = c.A0 + 8792;
    c.RA = 0x801C74FCu;
    UnkCollisionFunc3_np3(c, m);
    // The structure pointed to by the slot's first word follows the entity: x−3 or x+3 by facing,
    // and y+2.
    c.S1 = p.ReadU32(c.S2 + 124);
    c.V0 = p.ReadU32(c.S2 + 12);
    c.V1 = p.ReadU16(c.S2 + 20);
    c.V0 = c.V0 - 12288;
    p.WriteU32(c.S2 + 12, c.V0);
    if (c.V1 != 0) {
        c.V0 = p.ReadU16(c.S2 + 2);
        c.V1 = p.ReadU32(c.S1);
        c.V0 = c.V0 - 3;
    } else {
        c.V0 = p.ReadU16(c.S2 + 2);
        c.V1 = p.ReadU32(c.S1);
        c.V0 = c.V0 + 3;
    }
    p.WriteU16(c.V1 + 20, (ushort)(c.V0));
    c.A0 = c.S1;
    c.V0 = p.ReadU16(c.S2 + 6);
    c.V1 = p.ReadU32(c.S1);
    c.V0 = c.V0 + 2;
    p.WriteU16(c.V1 + 10, (ushort)(c.V0));
    c.RA = 0x801C754Cu;
    UnkPrimHelper_np3(c, m);
    // Multiplying by 0xCCCCCCCD and keeping the high word shifted right 3 gives the word at
    // 0x8003C998 divided by 10 without a divide. Multiplying back by 10 as (q·4+q)·2 and comparing
    // tests for an exact multiple. Example: 37 gives q = 3 and 30 ≠ 37, so nothing happens; 40
    // gives q = 4 and matches.
    c.V0 = 3435921408u;
    c.A0 = 0x80040000u;
    c.A0 = p.ReadU32(c.A0 - 13928);
    c.V0 = c.V0 | 0xCCCD;
    ulong product = (ulong)c.A0 * c.V0;
    c.LO = (uint)product;
    c.HI = (uint)(product >> 32);
    c.V1 = c.HI;
    c.V1 = c.V1 >> 3;
    c.V0 = c.V1 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 1;
    if (c.A0 == c.V0) {
        c.V0 = p.ReadU16(c.S1 + 14);
        c.V0 = c.V0 + 2;
        p.WriteU16(c.S1 + 14, (ushort)(c.V0));
        c.V0 = p.ReadU16(c.S1 + 14);
        // +14 rises by 2 on each pass. From 658 it takes seven passes to reach 672, and 659
        // reaches 673 after seven, so both variants advance the substep on the seventh multiple of
        // 10.
        c.V0 = c.V0 < 672 ? 1U : 0U;
        if (c.V0 == 0) {
            c.V0 = 8;
            p.WriteU16(c.S1 + 50, (ushort)(c.V0));
            c.V0 = p.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 1;
            p.WriteU16(c.S2 + 46, (ushort)(c.V0));
        } else {
            c.V0 = 8;
            c.A0 = 0x80080000u;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801C75C8u;
            AllocEntity_np3(c, m);
            c.S0 = c.V0;
            c.A0 = 55;
            // Each entity 55 copies facing, the current +14 into +48, and +36.
            if (c.S0 != 0) {
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 0x801C75E0u;
                CreateEntityFromEntity_np3(c, m);
                c.V0 = p.ReadU16(c.S2 + 20);
                p.WriteU16(c.S0 + 20, (ushort)(c.V0));
                c.V0 = p.ReadU16(c.S1 + 14);
                p.WriteU16(c.S0 + 48, (ushort)(c.V0));
                c.V0 = p.ReadU16(c.S2 + 36);
                p.WriteU16(c.S0 + 36, (ushort)(c.V0));
            }
        }
    }
    // The result of the water check is not used in this substep.
    c.A0 = 27;
    c.RA = 0x801C760Cu;
    CheckMermanEnteringWater_np3(c, m);
    goto Exit;
Explode:
    c.A0 = 0x65B;
    c.RA = 0x801C761Cu;
    PlaySfxPositional_np3(c, m);
    c.RA = 0x801C7624u;
    CreateExplosionPuff_np3(c, m);
// Destroy is reached both from a failed slot request, with +86 = 17, and after the explosion puff.
Destroy:
    c.A0 = c.S2;
    c.RA = 0x801C762Cu;
    DestroyEntity_np3(c, m);
Exit:
    c.RA = p.ReadU32(c.SP + 84);
    c.S4 = p.ReadU32(c.SP + 80);
    c.S3 = p.ReadU32(c.SP + 76);
    c.S2 = p.ReadU32(c.SP + 72);
    c.S1 = p.ReadU32(c.SP + 68);
    c.S0 = p.ReadU32(c.SP + 64);
    c.SP += 88;
    return;
L_801C833C:
    c.A0 = 0x80180000u;
    c.A0 = c.A0 + 2764;
    c.RA = 0x801C834Cu;
    InitializeEntity_np3(c, m);
    c.V0 = 697;
    p.WriteU16(c.S0 + 140, (ushort)(c.V0));
    c.V1 = p.ReadU16(c.S0 + 140);
    c.V0 = 169;
    p.WriteU16(c.S0 + 36, (ushort)(c.V0));
    c.V0 = 4294901760u;
    p.WriteU32(c.S0 + 12, c.V0);
    c.V0 = 5;
    p.WriteU8(c.S0 + 70, (byte)(c.V0));
    c.V0 = 17;
    p.WriteU8(c.S0 + 71, (byte)(c.V0));
    p.WriteU16(c.S0 + 22, (ushort)(c.V1));
    func_801C8DD8(c, m);
    return;
L_801C8380:
    c.V0 = p.ReadU16(c.S0 + 46);
    if (c.V0 != 0) {
        c.V0 = 18;
    } else {
        c.V0 = 18;
        p.WriteU8(c.S0 + 70, (byte)(c.V0));
        c.V0 = p.ReadU16(c.S0 + 46);
        c.V1 = 4;
        p.WriteU8(c.S0 + 71, (byte)(c.V1));
        c.V0 = c.V0 + 1;
        p.WriteU16(c.S0 + 46, (ushort)(c.V0));
    }
    c.A0 = 0x80180000u;
    c.A0 = c.A0 + 9168;
    c.A1 = c.S0;
    c.RA = 0x801C83B8u;
    AnimateEntity_np3(c, m);
    c.RA = 0x801C83C0u;
    MoveEntity_np3(c, m);
    c.A2 = (c.SP + 16);
    c.A3 = 0;
    c.A1 = p.ReadU16(c.S0 + 6);
    c.A0 = (uint)(short)p.ReadU16(c.S0 + 2);
    c.V0 = 0x80040000u;
    c.V0 = p.ReadU32(c.V0 - 14404);
    c.A1 = c.A1 - 24;
    c.A1 = c.A1 << 16;
    c.A1 = (uint)((int)c.A1 >> 16);
    c.RA = 0x801C83E8u;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = p.ReadU32(c.SP + 16);
    c.V0 = c.V0 & 8;
    if (c.V0 == 0) {
        c.A0 = 3;
        c.RA = 0x801C8404u;
        SetStep_np3(c, m);
    }
    func_801C8DD8(c, m);
}
#endif
    }
}
