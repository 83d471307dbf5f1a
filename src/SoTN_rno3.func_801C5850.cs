/*
 * Runs one update of an entity state machine. The entity pointer arrives in A0 and stays in S2.
 * The halfword at +44 is a step number that picks a handler from a table of code addresses, and
 * some steps use the halfword at +46 as a substep into a second table. Handlers animate the entity
 * through RNO3_AnimateEntity, play sounds, spawn child entities with RNO3_AllocEntity and the
 * routine at 0x801B659C, and write step values into the slot 188 bytes before this one. Most paths
 * then run a shared tail that advances the halfword at +22 from the byte at +145. Callee-saved
 * registers are spilled to a 48-byte frame and restored on exit, so S2 survives every call made
 * here.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno3 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C5850(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // Opens a 48-byte frame and saves RA and S0–S6 in it, so the callee-saved registers come
        // back unchanged at L_Return.
        c.SP = c.SP - 48;
        mem.WriteU32(c.SP + 24, c.S2);
        // S2 keeps the entity pointer for the whole update, so every +n offset below is relative
        // to the entity passed in A0.
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 44, c.RA);
        mem.WriteU32(c.SP + 40, c.S6);
        mem.WriteU32(c.SP + 36, c.S5);
        mem.WriteU32(c.SP + 32, c.S4);
        mem.WriteU32(c.SP + 28, c.S3);
        mem.WriteU32(c.SP + 20, c.S1);
        mem.WriteU32(c.SP + 16, c.S0);
        // Prints the step at +44 and then the halfword at +22 with FntPrint. Each print uses its
        // own format at a fixed offset from the same base, and A1 carries the value.
        c.A1 = mem.ReadU16(c.S2 + 44);
        c.A0 = 2149253120u;
        c.A0 = c.A0 + 496;
        c.RA = 2149341324;
        SoTN_main.FntPrint(c, m);
        c.A1 = mem.ReadU16(c.S2 + 22);
        c.A0 = 2149253120u;
        c.A0 = c.A0 + 512;
        c.RA = 2149341344;
        SoTN_main.FntPrint(c, m);
        // If either of the low two bits of the byte at +72 is set, sound 1807 plays and 64 is
        // written at S2-46. With the 188-byte stride the loops below use, S2-46 is the +142 field
        // of the slot just before this entity.
        c.V0 = mem.ReadU8(c.S2 + 72);
        c.V0 = c.V0 & 3;
        if (c.V0 != 0) {
            c.A0 = 1807;
            c.RA = 2149341372;
            RNO3_PlaySfxPositional(c, m);
            c.V0 = 64;
            mem.WriteU16(c.S2 - 46, (ushort)c.V0);
        }
        // Bit 0x100 of the word at +52 only acts while the step is below 8. It plays sound 1808
        // and passes 8 in A0 to the routine at 0x801B7F08, so once the step is 8 or more it no
        // longer fires.
        c.V0 = mem.ReadU32(c.S2 + 52);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0) {
            c.V0 = mem.ReadU16(c.S2 + 44);
            c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
            if (c.V0 != 0) {
                c.A0 = 1808;
                c.RA = 2149341428;
                RNO3_PlaySfxPositional(c, m);
                c.A0 = 8;
                c.RA = 2149341436;
                Dispatcher.Call(c, m, 0x801B7F08);
            }
        }
        // Steps 0–8 index the table at base+532 by step*4, and a step of 9 or above breaks
        // straight to the tail at L_801C5EBC. The halfword is zero-extended, so the signed compare
        // handles every value up to 65535.
        c.V1 = mem.ReadU16(c.S2 + 44);
        c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
        // The do/while(false) makes each handler's break land on the shared tail at L_801C5EBC.
        do {
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                break;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 532);
            uint entrypoint = c.V0;
            // The loaded table entry is matched against the handler addresses handled here. Any
            // other address goes to Dispatcher.Call and the method returns at once.
            if (entrypoint <= 0x801c59f4u) {
                if (entrypoint <= 0x801c5978u) {
                    if (entrypoint == 0x801c5928u) goto L_801C5928;
                    if (entrypoint == 0x801c5978u) goto L_801C5978;
                } else {
                    if (entrypoint == 0x801c59c4u) goto L_801C59C4;
                    if (entrypoint == 0x801c59f4u) goto L_801C59F4;
                }
            } else if (entrypoint <= 0x801c5c04u) {
                if (entrypoint == 0x801c5a94u) goto L_801C5A94;
                if (entrypoint == 0x801c5c04u) goto L_801C5C04;
            } else {
                if (entrypoint == 0x801c5e40u) goto L_801C5E40;
                if (entrypoint == 0x801c5ebcu) goto L_801C5EBC;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            L_801C5928:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2576;
            c.RA = 2149341496;
            RNO3_InitializeEntity(c, m);
            // The byte at +25 is read after the init call, so setting its two low bits keeps
            // whatever the init left in its other bits.
            c.V1 = mem.ReadU8(c.S2 + 25);
            c.V0 = 6;
            mem.WriteU16(c.S2 + 16, (ushort)c.V0);
            // 4294967280 truncated to a halfword is 0xFFF0, which is -16 as a signed value.
            c.V0 = 4294967280;
            mem.WriteU16(c.S2 + 18, (ushort)c.V0);
            c.V0 = 14;
            mem.WriteU8(c.S2 + 70, (byte)c.V0);
            mem.WriteU8(c.S2 + 71, (byte)c.V0);
            c.V0 = 1;
            mem.WriteU16(c.S2 + 86, (ushort)c.V0);
            // Clears +28, +26 and +60. +28 is the counter that L_801C5978 grows.
            mem.WriteU16(c.S2 + 28, (ushort)0);
            mem.WriteU16(c.S2 + 26, (ushort)0);
            mem.WriteU16(c.S2 + 60, (ushort)0);
            c.V1 = c.V1 | 3;
            mem.WriteU8(c.S2 + 25, (byte)c.V1);
            break;
            L_801C5978:
            c.V0 = mem.ReadU16(c.S2 + 28);
            c.V0 = c.V0 + 6;
            c.V1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
            mem.WriteU16(c.S2 + 28, (ushort)c.V1);
            if (c.V0 != 0) {
                mem.WriteU16(c.S2 + 26, (ushort)c.V1);
                break;
            } else {
                // At 256 or more, +25 is cleared, +60 is set to 3, sound 1641 plays and 2 is
                // passed to the routine at 0x801B7F08.
                mem.WriteU16(c.S2 + 26, (ushort)c.V1);
                c.A0 = 1641;
                c.V0 = 3;
                mem.WriteU8(c.S2 + 25, (byte)0);
                mem.WriteU16(c.S2 + 60, (ushort)c.V0);
                c.RA = 2149341620;
                RNO3_PlaySfxPositional(c, m);
                c.A0 = 2;
                c.RA = 2149341628;
                Dispatcher.Call(c, m, 0x801B7F08);
            }
            break;
            L_801C59C4:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 10444;
            c.A1 = c.S2;
            c.RA = 2149341652;
            RNO3_AnimateEntity(c, m);
            if (c.V0 != 0) {
                c.A0 = 3;
                break;
            } else {
                c.A0 = 3;
                c.V0 = 4;
                mem.WriteU16(c.S2 - 144, (ushort)c.V0);
                mem.WriteU16(c.S2 - 142, (ushort)0);
                c.RA = 2149341676;
                Dispatcher.Call(c, m, 0x801B7F08);
            }
            break;
            L_801C59F4:
            c.V0 = mem.ReadU16(c.S2 + 46);
            if (c.V0 != 0) {
                c.V1 = 1;
            } else {
                c.V1 = 1;
                c.V0 = mem.ReadU16(c.S2 + 46);
                mem.WriteU16(c.S2 + 140, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S2 + 46, (ushort)c.V0);
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 10516;
            c.A1 = c.S2;
            c.RA = 2149341732;
            RNO3_AnimateEntity(c, m);
            // While the animation returns zero, +20 takes bit 0 of RNO3_GetSideToPlayer.
            if (c.V0 == 0) {
                c.RA = 2149341748;
                RNO3_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;
                mem.WriteU16(c.S2 + 20, (ushort)c.V0);
            }
            // Only the low 16 bits of the countdown are tested, hence the shift by 16. Any nonzero
            // value ends the handler for this call.
            c.V0 = mem.ReadU16(c.S2 + 140);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S2 + 140, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                break;
            }
            // At zero, +20 is refreshed again and 5 is passed to 0x801B7F08. If
            // RNO3_GetDistanceToPlayerX then returns a signed value below 64, a second call
            // follows with 4.
            c.RA = 2149341792;
            RNO3_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;
            mem.WriteU16(c.S2 + 20, (ushort)c.V0);
            c.A0 = 5;
            c.RA = 2149341808;
            Dispatcher.Call(c, m, 0x801B7F08);
            c.RA = 2149341816;
            RNO3_GetDistanceToPlayerX(c, m);
            c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            } else {
                c.A0 = 4;
                c.RA = 2149341836;
                Dispatcher.Call(c, m, 0x801B7F08);
            }
            break;
            L_801C5A94:
            c.V1 = mem.ReadU16(c.S2 + 46);
            c.V0 = (uint)(c.V1 < 7 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                break;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 572);
            entrypoint = c.V0;
            if (entrypoint <= 0x801c5b28u) {
                if (entrypoint == 0x801c5ac0u) goto L_801C5AC0;
                if (entrypoint == 0x801c5af0u) goto L_801C5AF0;
                if (entrypoint == 0x801c5b28u) goto L_801C5B28;
            } else if (entrypoint <= 0x801c5b9cu) {
                if (entrypoint == 0x801c5b50u) goto L_801C5B50;
                if (entrypoint == 0x801c5b9cu) goto L_801C5B9C;
            } else {
                if (entrypoint == 0x801c5bdcu) goto L_801C5BDC;
                if (entrypoint == 0x801c5e28u) goto L_801C5E28;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            L_801C5AC0:
            mem.WriteU8(c.S2 + 147, (byte)0);
            c.S0 = c.S2 + 188;
            c.V0 = 1;
            c.S1 = 7;
            while (true) {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.S0 + 147, (byte)c.V0);
                c.S1 = c.S1 - 1;
                if ((int)c.S1 < 0) {
                    break;
                }
                c.S0 = c.S0 + 188;
            }
            c.S0 = c.S0 + 188;
            c.V0 = mem.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 46, (ushort)c.V0);
            L_801C5AF0:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 10516;
            c.A1 = c.S2;
            c.RA = 2149341952;
            RNO3_AnimateEntity(c, m);
            c.V1 = mem.ReadU8(c.S2 + 147);
            c.V0 = 8;
            if (c.V1 != c.V0) {
                c.A0 = 2;
                break;
            } else {
                c.A0 = 2;
                c.V0 = 5;
                mem.WriteU16(c.S2 - 144, (ushort)c.V0);
                mem.WriteU16(c.S2 - 142, (ushort)0);
                c.RA = 2149341984;
                func_801B7F28(c, m);
            }
            break;
            L_801C5B28:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 10468;
            c.A1 = c.S2;
            c.RA = 2149342008;
            RNO3_AnimateEntity(c, m);
            if (c.V0 != 0) {
                break;
            } else {
                c.A0 = 3;
                c.RA = 2149342024;
                func_801B7F28(c, m);
            }
            break;
            L_801C5B50:
            c.A0 = 1712;
            c.RA = 2149342040;
            RNO3_PlaySfxPositional(c, m);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 2149342056;
            RNO3_AllocEntity(c, m);
            c.S0 = c.V0;
            do {
                if (c.S0 == 0) {
                    c.A0 = 56;
                    break;
                } else {
                    c.A0 = 56;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149342080;
                    Dispatcher.Call(c, m, 0x801B659C);
                    c.V0 = mem.ReadU16(c.S2 + 20);
                    mem.WriteU32(c.S0 + 164, c.S2);
                    mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                }
            } while (false);
            c.V0 = mem.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 46, (ushort)c.V0);
            L_801C5B9C:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 10480;
            c.A1 = c.S2;
            c.RA = 2149342124;
            RNO3_AnimateEntity(c, m);
            do {
                if (c.V0 != 0) {
                    c.S0 = c.S2 + 188;
                    break;
                } else {
                    c.S0 = c.S2 + 188;
                    c.V0 = 1;
                    c.S1 = 7;
                    while (true) {
                        Interrupts.Poll(c, m);
                        mem.WriteU8(c.S0 + 144, (byte)c.V0);
                        c.S1 = c.S1 - 1;
                        if ((int)c.S1 < 0) {
                            break;
                        }
                        c.S0 = c.S0 + 188;
                    }
                    c.S0 = c.S0 + 188;
                    c.A0 = 5;
                    c.RA = 2149342164;
                    func_801B7F28(c, m);
                }
            } while (false);
            break;

            L_801C5BDC:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 10488;
            c.A1 = c.S2;
            c.RA = 2149342188;
            RNO3_AnimateEntity(c, m);
            if (c.V0 != 0) {
                break;
            } else {
                c.A0 = 6;
                c.RA = 2149342204;
                func_801B7F28(c, m);
            }
            break;
            L_801C5C04:
            c.V1 = mem.ReadU16(c.S2 + 46);
            c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                break;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 604);
            entrypoint = c.V0;
            if (entrypoint <= 0x801c5c48u) {
                if (entrypoint == 0x801c5c30u) goto L_801C5C30;
                if (entrypoint == 0x801c5c48u) goto L_801C5C48;
            } else {
                if (entrypoint == 0x801c5c70u) goto L_801C5C70;
                if (entrypoint == 0x801c5cbcu) goto L_801C5CBC;
                if (entrypoint == 0x801c5e28u) goto L_801C5E28;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            L_801C5C30:
            c.V1 = mem.ReadU16(c.S2 + 46);
            c.V0 = 6;
            mem.WriteU16(c.S2 - 144, (ushort)c.V0);
            mem.WriteU16(c.S2 - 142, (ushort)0);
            c.V1 = c.V1 + 1;
            mem.WriteU16(c.S2 + 46, (ushort)c.V1);
            L_801C5C48:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 10528;
            c.A1 = c.S2;
            c.RA = 2149342296;
            RNO3_AnimateEntity(c, m);
            if (c.V0 != 0) {
                break;
            } else {
                c.A0 = 2;
                c.RA = 2149342312;
                func_801B7F28(c, m);
            }
            break;
            L_801C5C70:
            c.A0 = 1712;
            c.RA = 2149342328;
            RNO3_PlaySfxPositional(c, m);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 2149342344;
            RNO3_AllocEntity(c, m);
            c.S0 = c.V0;
            do {
                if (c.S0 == 0) {
                    c.A0 = 56;
                    break;
                } else {
                    c.A0 = 56;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149342368;
                    Dispatcher.Call(c, m, 0x801B659C);
                    c.V0 = mem.ReadU16(c.S2 + 20);
                    mem.WriteU32(c.S0 + 164, c.S2);
                    mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                }
            } while (false);
            c.V0 = mem.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 46, (ushort)c.V0);
            L_801C5CBC:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 10544;
            c.A1 = c.S2;
            c.RA = 2149342412;
            RNO3_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.V0 = mem.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S2 + 46, (ushort)c.V0);
            }
            c.V1 = mem.ReadU32(c.S2 + 80);
            c.V0 = 3;
            if (c.V1 != c.V0) {
                break;
            }
            // Plays sound 1574 and sets S6, later written to each child's +2. S6 is the halfword
            // at +2 minus 24 when +20 is nonzero, or plus 24 when +20 is zero.
            c.A0 = 1574;
            c.RA = 2149342460;
            RNO3_PlaySfxPositional(c, m);
            c.V0 = mem.ReadU16(c.S2 + 20);
            do {
                if (c.V0 != 0) {
                    c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2);
                    c.S6 = c.V0 - 24;
                    break;
                } else {
                    c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2);
                    c.S6 = c.V0 + 24;
                    break;
                }
            } while (false);
            // ratan2 gets A0 = the halfword at the fixed address+13278 minus (this entity's +6
            // minus 24), and A1 = the halfword at +13274 minus S6. The result is the angle of that
            // difference vector.
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 6);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278);
            c.A1 = 2147942400u;
            c.A1 = (uint)(short)mem.ReadU16(c.A1 + 13274);
            c.A0 = c.A0 - 24;
            c.A0 = c.V0 - c.A0;
            c.A1 = c.A1 - c.S6;
            c.RA = 2149342536;
            SoTN_main.ratan2(c, m);
            c.V1 = c.V0;
            // S3 starts as the angle and S4 becomes the per-child step, with only the low 16 bits
            // counted as the angle. With +20 nonzero, negatives from -1151 to -1 become -1152 and
            // S4 is -96; non-negatives below 1280 become 1280 and S4 is 96; angles outside that
            // band are kept.
            c.V0 = mem.ReadU16(c.S2 + 20);
            if (c.V0 == 0) {
                c.S3 = c.V1;
            } else {
                c.S3 = c.V1;
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                if ((int)c.V0 < 0) {
                    c.V0 = (uint)((int)c.V0 < -1151 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.S4 = 4294967200;
                        goto L_SpawnLoop;
                    } else {
                        c.S4 = 4294967200;
                        c.S3 = 4294966144;
                        goto L_SpawnLoop;
                    }
                } else {
                    c.V0 = (uint)((int)c.V0 < 1280 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.S4 = 96;
                        goto L_SpawnLoop;
                    } else {
                        c.S4 = 96;
                        c.S3 = 1280;
                        goto L_SpawnLoop;
                    }
                }
            }
            // With +20 zero, the angle is clamped to the range -896 to 768. S4 is 96 for negatives
            // and -96 for non-negatives, so the fan steps toward and past zero.
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0) {
                c.V0 = (uint)((int)c.V0 < -896 ? 1 : 0);
                if (c.V0 == 0) {
                    c.S4 = 96;
                } else {
                    c.S4 = 96;
                    c.S3 = 4294966400;
                }
            } else {
                c.V0 = (uint)((int)c.V0 < 769 ? 1 : 0);
                if (c.V0 != 0) {
                    c.S4 = 4294967200;
                } else {
                    c.S4 = 4294967200;
                    c.S3 = 768;
                }
            }
            L_SpawnLoop:
            c.S1 = 0;
            c.S5 = 2148007936u;
            c.S5 = c.S5 - 22184;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S5;
                c.A1 = c.S5 + 6016;
                c.RA = 2149342688;
                RNO3_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 55;
                } else {
                    c.A0 = 55;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149342712;
                    Dispatcher.Call(c, m, 0x801B659C);
                    c.V0 = mem.ReadU16(c.S0 + 6);
                    mem.WriteU16(c.S0 + 30, (ushort)c.S3);
                    mem.WriteU16(c.S0 + 48, (ushort)c.S1);
                    mem.WriteU16(c.S0 + 2, (ushort)c.S6);
                    c.V0 = c.V0 - 24;
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                }
                c.S1 = c.S1 + 1;
                c.V0 = (uint)((int)c.S1 < 5 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                // S3 grows by S4 after each child, including a failed allocation. For example, +20
                // zero and angle 100 give 100, 4, -92, -188, -284.
                c.S3 = c.S3 + c.S4;
            }
            c.S3 = c.S3 + c.S4;
            break;
            L_801C5E28:
            c.V0 = 4;
            mem.WriteU16(c.S2 - 144, (ushort)c.V0);
            c.A0 = 3;
            c.RA = 2149342776;
            Dispatcher.Call(c, m, 0x801B7F08);
            break;
            L_801C5E40:
            c.S1 = 0;
            c.V1 = c.S2 + 240;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.V1);
                c.S1 = c.S1 + 1;
                c.V0 = c.V0 | 256;
                mem.WriteU32(c.V1, c.V0);
                c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.V1 = c.V1 + 188;
            }
            c.V1 = c.V1 + 188;
            // Plays sound 1627, clears +60 and spawns one child, passing 2 to 0x801B659C and
            // writing 3 to its +48.
            c.A0 = 1627;
            c.RA = 2149342828;
            RNO3_PlaySfxPositional(c, m);
            mem.WriteU16(c.S2 + 60, (ushort)0);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 2149342848;
            RNO3_AllocEntity(c, m);
            c.S0 = c.V0;
            do {
                if (c.S0 == 0) {
                    c.A0 = 2;
                    break;
                } else {
                    c.A0 = 2;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149342872;
                    Dispatcher.Call(c, m, 0x801B659C);
                    c.V0 = 3;
                    mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                }
            } while (false);
            // S2-136 is the preceding slot's +52, so the same bit is set there before 0x801B72C8
            // runs with the entity in A0. This handler then jumps to L_Return and skips the tail.
            c.V0 = mem.ReadU32(c.S2 - 136);
            c.A0 = c.S2;
            c.V0 = c.V0 | 256;
            mem.WriteU32(c.A0 - 136, c.V0);
            c.RA = 2149342900;
            Dispatcher.Call(c, m, 0x801B72C8);
            goto L_Return;
        } while (false);
        L_801C5EBC:
        c.V0 = mem.ReadU8(c.S2 + 145);
        if (c.V0 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            c.V1 = mem.ReadU16(c.S2 + 22);
            mem.WriteU8(c.S2 - 43, (byte)c.V0);
            // Unless bit 15 of +22 is set, the high nibble of +145 is added to +22, +145 keeps
            // only its low nibble, and +22 is capped at 591. For example, +22 = 590 and +145 =
            // 0x35 give 593, capped to 591, with +145 left as 5. With bit 15 set, both stay as
            // they are.
            c.V0 = c.V1 & 32768;
            do {
                if (c.V0 != 0) {
                    break;
                } else {
                    c.V0 = mem.ReadU8(c.S2 + 145);
                    c.V0 = c.V0 >> 4;
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S2 + 22, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.S2 + 145);
                    c.V1 = mem.ReadU16(c.S2 + 22);
                    c.V0 = c.V0 & 15;
                    c.V1 = (uint)((int)c.V1 < 592 ? 1 : 0);
                    if (c.V1 != 0) {
                        mem.WriteU8(c.S2 + 145, (byte)c.V0);
                        break;
                    } else {
                        mem.WriteU8(c.S2 + 145, (byte)c.V0);
                        c.V0 = 591;
                        mem.WriteU16(c.S2 + 22, (ushort)c.V0);
                    }
                }
            } while (false);
        }
        L_Return:
        c.RA = mem.ReadU32(c.SP + 44);
        c.S6 = mem.ReadU32(c.SP + 40);
        c.S5 = mem.ReadU32(c.SP + 36);
        c.S4 = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 48;
    }
}
