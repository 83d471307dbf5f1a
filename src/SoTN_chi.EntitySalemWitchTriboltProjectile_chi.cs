/*
 * Three entity update routines that work on entity records in PSMemory through CpuContext
 * registers. Each takes the entity address in A0 and keeps it in a saved register for the whole
 * call. Each saves RA and the S registers it uses in a stack frame, then branches on the step
 * halfword at +44. Setup steps call InitializeEntity with a table address; later steps use
 * MoveEntity, AnimateEntity and SetStep. EntityGremlin_chi fills two child slots 188 and 376 bytes
 * after itself, and EntityGremlinEffect_chi reads position, +20, +38 and +86 back through those
 * same distances.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_chi {
        /// <summary>
        /// Steps 0 and 1 aim the entity from an angle plus a per-instance offset, sweep that
        /// heading for 64 calls, and sometimes spawn a copy set to step 8. Steps 8 and 9 set up
        /// that copy, fade +108 and destroy it when its animation reports 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySalemWitchTriboltProjectile_chi(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            // Reserves 40 bytes and saves S1, RA and S0; L3 restores the same slots, so every exit
            // goes through L3.
            c.SP -= 40;
            a.WriteU32(c.SP + 28, c.S1);
            // S1 keeps the entity address because A0 is reused as an argument for each call below.
            c.S1 = c.A0;
            a.WriteU32(c.SP + 32, c.RA);
            a.WriteU32(c.SP + 24, c.S0);
            // Step dispatch. Step 1 goes straight to the flight code. Step 0 runs setup and then
            // the flight code on the same call. Step 8 goes to L1, step 9 to L2, and any other
            // value returns.
            c.V1 = a.ReadU16(c.S1 + 44);
            c.V0 = 0x1;
            if (c.V1 != c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L3;
                    }
                } else {
                    c.V0 = 0x8;
                    if (c.V1 == c.V0) {
                        c.V0 = 0x9;
                        goto L1;
                    }
                    c.V0 = 0x9;
                    if (c.V1 != c.V0) {
                        goto L3;
                    }
                    goto L2;
                }
                c.A0 = 0x80180000;
                c.A0 += 0x6A0;
                c.RA = 0x801A95F4;
                InitializeEntity_chi(c, m);
                c.A0 = c.S1;
                c.A1 = 0x80070000;
                c.A1 += 0x33D8;
                c.V1 = a.ReadU16(c.S1 + 48);
                c.V0 = 0x5;
                a.WriteU8(c.S1 + 25, (byte)c.V0);
                c.V0 = 0x80;
                a.WriteU16(c.S1 + 26, (ushort)c.V0);
                c.S0 = c.V1 - 1;
                c.RA = 0x801A961C;
                // GetAngleBetweenEntities gets this entity in A0 and a fixed address in A1; its V0
                // result is the base heading.
                GetAngleBetweenEntities_chi(c, m);
                // S0 is the +48 parameter minus 1, so parameters 0, 1 and 2 give offsets of
                // -0x200, 0 and +0x200 after the shift by 9.
                c.V1 = c.S0 << 9;
                c.V0 = c.V0 + c.V1;
                // Stored heading = base + (param-1)*0x200 + 0x400. The 0x400 is taken off again
                // before use, so with param 2 steering starts at base + 0x200.
                c.V0 = c.V0 + 0x400;
                a.WriteU16(c.S1 + 30, (ushort)c.V0);
                c.V0 = 0x40;
                // +128 is the sweep timer: 64 calls while it counts from 0x40 down to 1.
                a.WriteU16(c.S1 + 128, (ushort)c.V0);
            }
            c.RA = 0x801A963C;
            MoveEntity_chi(c, m);
            c.A0 = 0x80180000;
            c.A0 += 0x16C0;
            c.A1 = c.S1;
            c.RA = 0x801A964C;
            AnimateEntity_chi(c, m);
            c.V0 = a.ReadU16(c.S1 + 48);
            // The timer is read sign-extended; only zero versus non-zero matters here.
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 128);
            c.S0 = c.V0 - 1;
            // While the timer is non-zero, the stored heading drops by (param-1)*16 per call and
            // is written back. At zero it stays fixed, and (param-1)*0x200 is added without
            // storing. Example, param 2: stored starts at base+0x600 and the heading at
            // base+0x200. After 64 calls stored is base+0x200, and from then on the heading is
            // base+0x200+0x200-0x400 = base.
            if (c.V1 == 0) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                c.V0 = c.V0 - 1;
                a.WriteU16(c.S1 + 128, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 30);
                c.V1 = c.S0 << 4;
                c.V0 = c.V0 - c.V1;
                c.S0 = c.V0 - 0x400;
                a.WriteU16(c.S1 + 30, (ushort)c.V0);
                goto L0;
            }
            c.V0 = a.ReadU16(c.S1 + 30);
            c.V1 = c.S0 << 9;
            c.V0 = c.V0 + c.V1;
            c.S0 = c.V0 - 0x400;
L0:
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801A96A0;
            SoTN_main.rcos(c, m);
            // A0 is reloaded from S0 so rsin gets the same angle as rcos.
            c.A0 = c.S0;
            // Doubling, adding the original and shifting left by 4 multiplies by 48; an rcos
            // result of 100 stores 4800 as the +8 velocity, and rsin fills +12 the same way.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            a.WriteU32(c.S1 + 8, c.V1);
            c.RA = 0x801A96B8;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            a.WriteU32(c.S1 + 12, c.V1);
            c.RA = 0x801A96CC;
            // A follow-up entity is attempted only when bit 0 of Random's result is set.
            Random_chi(c, m);
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0) {
                goto L3;
            }
            // AllocEntity gets a start address in A0 and A0 + 0x1780 as the end of its range. A
            // zero result ends the call with nothing spawned.
            c.A0 = 0x80080000;
            c.A0 -= 0x27A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801A96E8;
            AllocEntity_chi(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 0x25;
                goto L3;
            }
            c.A0 = 0x25;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801A9700;
            CreateEntityFromEntity_chi(c, m);
            // The copy takes +84, heading +30 and +26 from this entity. It gets this entity's +86
            // as its +48, step 8, and a +36 one higher than this one's.
            c.V0 = a.ReadU16(c.S1 + 84);
            a.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 30);
            a.WriteU16(c.S0 + 30, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 26);
            a.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 86);
            a.WriteU16(c.S0 + 48, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 36);
            c.V1 = 0x8;
            a.WriteU16(c.S0 + 44, (ushort)c.V1);
            c.V0 = c.V0 + 0x1;
            a.WriteU16(c.S0 + 36, (ushort)c.V0);
            goto L3;
// Step 8 setup. The +48 value is stored to +86 and then to +80. +108 starts at 0x60, +60 is
// cleared, and the code falls into the L2 work on the same call.
L1:
            c.A0 = 0x80180000;
            c.A0 += 0x6A0;
            c.RA = 0x801A9758;
            InitializeEntity_chi(c, m);
            c.V1 = a.ReadU16(c.S1 + 48);
            c.V0 = 0x30;
            a.WriteU8(c.S1 + 24, (byte)c.V0);
            c.V0 = 0xD;
            a.WriteU8(c.S1 + 25, (byte)c.V0);
            a.WriteU16(c.S1 + 86, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S1 + 86);
            c.V0 = 0x60;
            a.WriteU16(c.S1 + 60, (ushort)0);
            a.WriteU8(c.S1 + 108, (byte)c.V0);
            a.WriteU16(c.S1 + 80, (ushort)c.V1);
// Adding 0xFC and keeping the low byte subtracts 4 from +108 each pass, so 0x60 becomes 0x5C and
// 0x02 wraps to 0xFE. When AnimateEntity returns 0, the entity destroys itself.
L2:
            c.A0 = 0x80180000;
            c.A0 += 0x16D0;
            c.V0 = a.ReadU8(c.S1 + 108);
            c.A1 = c.S1;
            c.V0 = c.V0 + 0xFC;
            a.WriteU8(c.S1 + 108, (byte)c.V0);
            c.RA = 0x801A97A0;
            AnimateEntity_chi(c, m);
            if (c.V0 == 0) {
                c.A0 = c.S1;
                c.RA = 0x801A97B0;
                DestroyEntity_chi(c, m);
            }
// Common exit: restores the saved registers and releases the 40-byte frame.
L3:
            c.RA = a.ReadU32(c.SP + 32);
            c.S1 = a.ReadU32(c.SP + 28);
            c.S0 = a.ReadU32(c.SP + 24);
            c.SP += 40;
        }

        /// <summary>
        /// Walks along X with velocity +8, turning around on probe hits or fixed bounds, and spawns
        /// an entity with 0x20 on a random 40-to-71-call timer. Steps 2 and 0xFF are a braking
        /// phase and a counter-adjust phase; setup also places two child entities at fixed
        /// distances after this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityGremlin_chi(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            // From SP+16 on, the frame is the output buffer for the four probe calls; words at
            // offsets 0, 20, 24, 28 and 32 into it are read back.
            c.SP -= 80;
            a.WriteU32(c.SP + 68, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 76, c.RA);
            a.WriteU32(c.SP + 72, c.S2);
            a.WriteU32(c.SP + 64, c.S0);
            // If bits 0-1 of the byte at +72 are non-zero, sound 0x728 plays and the step becomes
            // 2, unless it is already 2.
            c.V0 = a.ReadU8(c.S1 + 72);
            c.V0 = c.V0 & 0x3;
            if (c.V0 == 0) {
                c.V0 = 0x2;
            } else {
                c.V0 = 0x2;
                c.V1 = a.ReadU16(c.S1 + 44);
                if (c.V1 != c.V0) {
                    c.A0 = 0x728;
                    c.RA = 0x801A980C;
                    PlaySfxPositional_chi(c, m);
                    c.A0 = 0x2;
                    c.RA = 0x801A9814;
                    SetStep_chi(c, m);
                }
            }
            // Flag 0x100 in +52 also forces step 2, clearing +60 first. When already in step 2, it
            // jumps to L0 with V1 still holding 2, so SetStep is not called again.
            c.V0 = a.ReadU32(c.S1 + 52);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0) {
                c.V0 = 0x2;
            } else {
                c.V0 = 0x2;
                c.V1 = a.ReadU16(c.S1 + 44);
                if (c.V1 == c.V0) {
                    c.V0 = 0x1;
                    goto L0;
                }
                c.V0 = 0x1;
                a.WriteU16(c.S1 + 60, (ushort)0);
                c.A0 = 0x2;
                c.RA = 0x801A9844;
                SetStep_chi(c, m);
            }
            // Step dispatch. Step 1 runs the walking code, and step 0 runs setup and then walking
            // on the same call. Step 2 goes to L8, 0xFF to L9, and other steps return.
            c.V1 = a.ReadU16(c.S1 + 44);
            c.V0 = 0x1;
L0:
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L10;
                    }
                } else {
                    c.V0 = 0x2;
                    if (c.V1 == c.V0) {
                        c.V0 = 0xFF;
                        goto L8;
                    }
                    c.V0 = 0xFF;
                    if (c.V1 != c.V0) {
                        goto L10;
                    }
                    goto L9;
                }
                // Setup sets +86 = 1, +16 = 6 and copies param +48 into +20. It then creates
                // children at this address +188 and +376; the writes at +236/+224 and +424/+412
                // are their own +48 and +36. The first child gets +48 = 0 and +36 = own - 2, the
                // second +48 = 1 and +36 = own - 1. The effect routine uses +48 to choose which
                // distance to read back.
                c.A0 = 0x80180000;
                c.A0 += 0x6AC;
                c.S0 = 0x1;
                c.RA = 0x801A9898;
                InitializeEntity_chi(c, m);
                c.A0 = 0x1F;
                c.A1 = c.S1 + 188;
                c.V1 = a.ReadU16(c.S1 + 48);
                c.V0 = 0x6;
                a.WriteU16(c.S1 + 86, (ushort)c.S0);
                a.WriteU16(c.S1 + 16, (ushort)c.V0);
                a.WriteU16(c.S1 + 20, (ushort)c.V1);
                c.RA = 0x801A98B8;
                CreateEntityFromCurrentEntity_chi(c, m);
                c.A0 = 0x1F;
                c.V0 = a.ReadU16(c.S1 + 36);
                c.A1 = c.S1 + 376;
                a.WriteU16(c.S1 + 236, (ushort)0);
                c.V0 = c.V0 - 0x2;
                a.WriteU16(c.S1 + 224, (ushort)c.V0);
                c.RA = 0x801A98D4;
                CreateEntityFromCurrentEntity_chi(c, m);
                c.V0 = a.ReadU16(c.S1 + 36);
                a.WriteU16(c.S1 + 424, (ushort)c.S0);
                c.V0 = c.V0 - 0x1;
                a.WriteU16(c.S1 + 412, (ushort)c.V0);
            }
            // +46 == 0 marks the first walking call. +8 becomes +0x10000 when +20 is non-zero,
            // else -0x10000, and +12 becomes +0x10000. +46 is then bumped so this block runs once.
            c.V0 = a.ReadU16(c.S1 + 46);
            if (c.V0 == 0) {
                c.V0 = a.ReadU16(c.S1 + 20);
                if (c.V0 != 0) {
                    c.V0 = 0x10000;
                } else {
                    c.V0 = 0x10000;
                    c.V0 = 0xFFFF0000;
                }
                a.WriteU32(c.S1 + 8, c.V0);
                c.V0 = a.ReadU16(c.S1 + 46);
                c.V1 = 0x10000;
                a.WriteU32(c.S1 + 12, c.V1);
                c.V0 = c.V0 + 0x1;
                a.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
            c.A0 = 0x80180000;
            c.A0 += 0x16EC;
            c.A1 = c.S1;
            c.RA = 0x801A9930;
            AnimateEntity_chi(c, m);
            c.RA = 0x801A9938;
            MoveEntity_chi(c, m);
            // After moving, +20 follows the sign of X velocity: 1 when positive, 0 when zero or
            // negative.
            c.V0 = a.ReadU32(c.S1 + 8);
            if ((int)c.V0 <= 0) {
                c.V0 = 0x1;
            } else {
                c.V0 = 0x1;
                a.WriteU16(c.S1 + 20, (ushort)c.V0);
                goto L1;
            }
            a.WriteU16(c.S1 + 20, (ushort)0);
L1:
            c.S2 = (uint)(short)a.ReadU16(c.S1 + 2);
            c.V0 = a.ReadU32(c.S1 + 8);
            c.S0 = (uint)(short)a.ReadU16(c.S1 + 6);
            if ((int)c.V0 <= 0) {
                c.A1 = c.S0;
            } else {
                c.A1 = c.S0;
                c.S2 = c.S2 + 16;
                c.A0 = c.S2;
                c.A2 = c.SP + 16;
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 14404);
                c.A3 = 0;
                c.RA = 0x801A9988;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 0x1;
                if (c.V0 == 0) {
                    c.V1 = 0xFFFF0000;
                } else {
                    c.V1 = 0xFFFF0000;
                    c.V0 = a.ReadU16(c.S1 + 2);
                    c.A0 = a.ReadU16(c.SP + 36);
                    a.WriteU32(c.S1 + 8, c.V1);
                    goto L2;
                }
                // With no hit, a signed halfword at 0x80070000 + 12430 is added to the probe X and
                // compared with a fixed bound. Moving right, a sum above the word at +12488 sets
                // -0x10000; moving left, a sum below the word at +12480 sets +0x10000. For
                // example, 300 + 20 = 320 against a bound of 310 turns the entity around.
                c.V1 = 0x80070000;
                c.V1 = (uint)(short)a.ReadU16(c.V1 + 12430);
                c.V0 = 0x80070000;
                c.V0 = a.ReadU32(c.V0 + 12488);
                c.S2 = c.S2 + c.V1;
                c.V0 = (uint)((int)c.V0 < (int)c.S2 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 0xFFFF0000;
                    goto L4;
                }
                c.V0 = 0xFFFF0000;
                a.WriteU32(c.S1 + 8, c.V0);
                goto L4;
            }
            c.S2 = c.S2 - 16;
            c.A0 = c.S2;
            c.A2 = c.SP + 16;
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 14404);
            c.A3 = 0;
            c.RA = 0x801A99F4;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0) {
                c.V1 = 0x10000;
                goto L3;
            }
            c.V1 = 0x10000;
            c.V0 = a.ReadU16(c.S1 + 2);
            c.A0 = a.ReadU16(c.SP + 44);
            a.WriteU32(c.S1 + 8, c.V1);
L2:
            c.V0 = c.V0 + c.A0;
            a.WriteU16(c.S1 + 2, (ushort)c.V0);
            goto L4;
L3:
            c.V1 = 0x80070000;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 12430);
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 + 12480);
            c.S2 = c.S2 + c.V1;
            c.V0 = (uint)((int)c.S2 < (int)c.V0 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 0x10000;
            } else {
                c.V0 = 0x10000;
                a.WriteU32(c.S1 + 8, c.V0);
            }
L4:
            c.S2 = (uint)(short)a.ReadU16(c.S1 + 2);
            c.V0 = a.ReadU32(c.S1 + 12);
            c.S0 = (uint)(short)a.ReadU16(c.S1 + 6);
            if ((int)c.V0 <= 0) {
                c.A0 = c.S2;
            } else {
                c.A0 = c.S2;
                c.S0 = c.S0 + 16;
                c.A1 = c.S0;
                c.A2 = c.SP + 16;
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 14404);
                c.A3 = 0;
                c.RA = 0x801A9A78;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 0x1;
                if (c.V0 == 0) {
                    c.V1 = 0xFFFF0000;
                } else {
                    c.V1 = 0xFFFF0000;
                    c.V0 = a.ReadU16(c.S1 + 2);
                    c.A0 = a.ReadU16(c.SP + 40);
                    a.WriteU32(c.S1 + 12, c.V1);
                    goto L5;
                }
                c.V1 = 0x80070000;
                c.V1 = (uint)(short)a.ReadU16(c.V1 + 12434);
                c.V0 = 0x80070000;
                c.V0 = a.ReadU32(c.V0 + 12492);
                c.S0 = c.S0 + c.V1;
                c.V0 = (uint)((int)c.V0 < (int)c.S0 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 0xFFFF0000;
                    goto L7;
                }
                c.V0 = 0xFFFF0000;
                a.WriteU32(c.S1 + 12, c.V0);
                goto L7;
            }
            c.S0 = c.S0 - 16;
            c.A1 = c.S0;
            c.A2 = c.SP + 16;
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 14404);
            c.A3 = 0;
            c.RA = 0x801A9AE4;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0) {
                c.V1 = 0x10000;
                goto L6;
            }
            c.V1 = 0x10000;
            c.V0 = a.ReadU16(c.S1 + 2);
            c.A0 = a.ReadU16(c.SP + 48);
            a.WriteU32(c.S1 + 12, c.V1);
L5:
            c.V0 = c.V0 + c.A0;
            a.WriteU16(c.S1 + 2, (ushort)c.V0);
            goto L7;
L6:
            c.V1 = 0x80070000;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 12434);
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 + 12484);
            c.S0 = c.S0 + c.V1;
            c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 0x10000;
            } else {
                c.V0 = 0x10000;
                a.WriteU32(c.S1 + 12, c.V0);
            }
L7:
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 128);
            if (c.V0 != 0) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.A0 = 0x691;
                c.RA = 0x801A9B4C;
                PlaySfxPositional_chi(c, m);
                c.RA = 0x801A9B54;
                Random_chi(c, m);
                c.V0 = c.V0 & 0x1F;
                c.V0 = c.V0 + 0x28;
                a.WriteU16(c.S1 + 128, (ushort)c.V0);
                c.A0 = 0x80080000;
                c.A0 -= 0x56A8;
                c.A1 = c.A0 + 0x1780;
                c.RA = 0x801A9B70;
                AllocEntity_chi(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 0x20;
                    goto L10;
                }
                c.A0 = 0x20;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801A9B88;
                CreateEntityFromEntity_chi(c, m);
                goto L10;
            }
            c.V0 = c.V1 - 0x1;
            a.WriteU16(c.S1 + 128, (ushort)c.V0);
            goto L10;
// The first step-2 call, while +46 is zero, loads a 32-call timer. +86 = 0x13 is written every
// call; the effect children check for that value.
L8:
            c.V0 = a.ReadU16(c.S1 + 46);
            if (c.V0 != 0) {
                c.V1 = 0x20;
            } else {
                c.V1 = 0x20;
                c.V0 = a.ReadU16(c.S1 + 46);
                a.WriteU16(c.S1 + 128, (ushort)c.V1);
                c.V0 = c.V0 + 0x1;
                a.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
            c.V0 = 0x13;
            a.WriteU16(c.S1 + 86, (ushort)c.V0);
            c.RA = 0x801A9BC8;
            MoveEntity_chi(c, m);
            // Each call removes a sixteenth of the velocity, rounding toward zero: negatives get
            // +15 before the arithmetic shift. So -17 becomes -16 rather than the -15 a plain
            // shift would give, and 0x10000 becomes 0xF000.
            c.V1 = a.ReadU32(c.S1 + 8);
            if ((int)c.V1 >= 0) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                c.V0 = c.V1 + 0xF;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            c.A0 = a.ReadU32(c.S1 + 12);
            c.V0 = c.V1 - c.V0;
            a.WriteU32(c.S1 + 8, c.V0);
            if ((int)c.A0 >= 0) {
                c.V0 = c.A0;
            } else {
                c.V0 = c.A0;
                c.V0 = c.A0 + 0xF;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = a.ReadU16(c.S1 + 128);
            c.V0 = c.A0 - c.V0;
            a.WriteU32(c.S1 + 12, c.V0);
            c.V1 = c.V1 - 0x1;
            a.WriteU16(c.S1 + 128, (ushort)c.V1);
            // Only the low 16 bits are tested, matching the halfword the timer is stored in.
            c.V1 = c.V1 << 16;
            if (c.V1 != 0) {
                goto L10;
            }
            // When the timer ends, the step returns to 1. If flag 0x100 is still set, sound 0x729
            // plays and CreateEntityFromEntity is called with 2 (setting the new +48 = 1) if a
            // slot is returned. This entity is then destroyed whether or not the spawn happened.
            c.A0 = 0x1;
            c.RA = 0x801A9C24;
            SetStep_chi(c, m);
            c.V0 = a.ReadU32(c.S1 + 52);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0) {
                goto L10;
            }
            c.A0 = 0x729;
            c.RA = 0x801A9C40;
            PlaySfxPositional_chi(c, m);
            c.A0 = 0x80080000;
            c.A0 -= 0x27A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801A9C50;
            AllocEntity_chi(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 0x2;
            } else {
                c.A0 = 0x2;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801A9C68;
                CreateEntityFromEntity_chi(c, m);
                c.V0 = 0x1;
                a.WriteU16(c.S0 + 48, (ushort)c.V0);
            }
            c.A0 = c.S1;
            c.RA = 0x801A9C78;
            DestroyEntity_chi(c, m);
            goto L10;
// Step 0xFF prints signed +86 with FntPrint, using a format at a fixed address. It then reads the
// halfword at 0x80090000 + 29848: bit 0x80 adds 1 and bit 0x20 subtracts 1. Each bit acts once per
// clear-to-set change, because +48 and +46 stay latched while the bit is set and are cleared when
// it drops.
L9:
            c.A1 = (uint)(short)a.ReadU16(c.S1 + 86);
            c.A0 = 0x801A0000;
            c.A0 -= 0x4D44;
            c.RA = 0x801A9C94;
            SoTN_main.FntPrint(c, m);
            c.V0 = 0x80090000;
            c.V0 = a.ReadU16(c.V0 + 29848);
            c.V0 = c.V0 & 0x80;
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S1 + 48);
                if (c.V0 != 0) {
                    goto L10;
                }
                c.V0 = a.ReadU16(c.S1 + 86);
                c.V1 = a.ReadU16(c.S1 + 48);
                c.V0 = c.V0 + 0x1;
                c.V1 = c.V1 | 0x1;
                a.WriteU16(c.S1 + 86, (ushort)c.V0);
                a.WriteU16(c.S1 + 48, (ushort)c.V1);
            } else {
                a.WriteU16(c.S1 + 48, (ushort)0);
            }
            c.V0 = 0x80090000;
            c.V0 = a.ReadU16(c.V0 + 29848);
            c.V0 = c.V0 & 0x20;
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S1 + 46);
                if (c.V0 == 0) {
                    c.V0 = a.ReadU16(c.S1 + 86);
                    c.V1 = a.ReadU16(c.S1 + 46);
                    c.V0 = c.V0 - 0x1;
                    c.V1 = c.V1 | 0x1;
                    a.WriteU16(c.S1 + 86, (ushort)c.V0);
                    a.WriteU16(c.S1 + 46, (ushort)c.V1);
                }
            } else {
                a.WriteU16(c.S1 + 46, (ushort)0);
            }
// Common exit: restores RA, S2, S1 and S0 and releases the 80-byte frame.
L10:
            c.RA = a.ReadU32(c.SP + 76);
            c.S2 = a.ReadU32(c.SP + 72);
            c.S1 = a.ReadU32(c.SP + 68);
            c.S0 = a.ReadU32(c.SP + 64);
            c.SP += 80;
        }

        /// <summary>
        /// Keeps a child glued to the entity 188 bytes (step 1) or 376 bytes (step 2) below it,
        /// copying its +2, +6 and +20 each call. It destroys itself once that entity's +38 is no
        /// longer 0x1E.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityGremlinEffect_chi(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.SP -= 24;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, c.RA);
            // Step 1 goes to the follow code, step 0 to setup, and step 2 to L0; any other step
            // returns.
            c.V1 = a.ReadU16(c.S0 + 44);
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L2;
                    }
                } else {
                    c.V0 = 0x2;
                    if (c.V1 != c.V0) {
                        goto L2;
                    }
                    goto L0;
                }
                // Setup clears +60 and sets flag 0x2000 in +52 for both kinds. If +48 is non-zero
                // it selects step 2 and returns; otherwise it selects step 1 and sets +24, +108
                // and +25. No animation or following runs on the setup call.
                c.A0 = 0x80180000;
                c.A0 += 0x6AC;
                c.RA = 0x801A9D9C;
                InitializeEntity_chi(c, m);
                c.V0 = a.ReadU32(c.S0 + 52);
                c.V1 = a.ReadU16(c.S0 + 48);
                a.WriteU16(c.S0 + 60, (ushort)0);
                c.V0 = c.V0 | 0x2000;
                if (c.V1 == 0) {
                    a.WriteU32(c.S0 + 52, c.V0);
                } else {
                    a.WriteU32(c.S0 + 52, c.V0);
                    c.V0 = 0x2;
                    a.WriteU16(c.S0 + 44, (ushort)c.V0);
                    goto L2;
                }
                c.V0 = 0x1;
                a.WriteU16(c.S0 + 44, (ushort)c.V0);
                c.V0 = 0x30;
                a.WriteU8(c.S0 + 24, (byte)c.V0);
                c.V0 = 0xC0;
                a.WriteU8(c.S0 + 108, (byte)c.V0);
                c.V0 = 0x8;
                a.WriteU8(c.S0 + 25, (byte)c.V0);
                goto L2;
            }
            // Offsets -186, -182, -168, -150 and -102 from here are the +2, +6, +20, +38 and +86
            // fields of the entity 188 bytes below.
            c.A0 = 0x80180000;
            c.A0 += 0x171C;
            c.A1 = c.S0;
            c.RA = 0x801A9DF4;
            AnimateEntity_chi(c, m);
            c.V1 = a.ReadU16(c.S0 - 186);
            c.V0 = a.ReadU16(c.S0 - 168);
            c.A0 = a.ReadU16(c.S0 - 182);
            a.WriteU16(c.S0 + 2, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S0 - 102);
            a.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = 0x13;
            // When that entity's signed +86 is 0x13, the value it writes during its step 2, the
            // copied Y is lowered by 16.
            if (c.V1 != c.V0) {
                a.WriteU16(c.S0 + 6, (ushort)c.A0);
            } else {
                a.WriteU16(c.S0 + 6, (ushort)c.A0);
                c.V0 = c.A0 - 0x10;
                a.WriteU16(c.S0 + 6, (ushort)c.V0);
            }
            // V1 holds the parent's +38 and V0 holds 0x1E; L1 destroys this entity when they
            // differ.
            c.V1 = a.ReadU16(c.S0 - 150);
            c.V0 = 0x1E;
            goto L1;
// Step 2 repeats step 1 with a different animation table and the entity 376 bytes below, so
// offsets -374, -370, -356, -338 and -290 map to its +2, +6, +20, +38 and +86.
L0:
            c.A0 = 0x80180000;
            c.A0 += 0x1704;
            c.A1 = c.S0;
            c.RA = 0x801A9E3C;
            AnimateEntity_chi(c, m);
            c.V1 = a.ReadU16(c.S0 - 374);
            c.V0 = a.ReadU16(c.S0 - 356);
            c.A0 = a.ReadU16(c.S0 - 370);
            a.WriteU16(c.S0 + 2, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S0 - 290);
            a.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = 0x13;
            if (c.V1 != c.V0) {
                a.WriteU16(c.S0 + 6, (ushort)c.A0);
            } else {
                a.WriteU16(c.S0 + 6, (ushort)c.A0);
                c.V0 = c.A0 - 0x10;
                a.WriteU16(c.S0 + 6, (ushort)c.V0);
            }
            c.V1 = a.ReadU16(c.S0 - 338);
            c.V0 = 0x1E;
L1:
            if (c.V1 != c.V0) {
                c.A0 = c.S0;
                c.RA = 0x801A9E80;
                DestroyEntity_chi(c, m);
            }
// Common exit: restores RA and S0 and releases the 24-byte frame.
L2:
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 24;
        }
    }
}
