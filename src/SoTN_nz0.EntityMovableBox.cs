/*
 * Per-frame update routines for five cooperating entities, each working on MIPS-style registers in
 * CpuContext and on guest memory through PSMemory, with the entity's base address passed in A0.
 * Each routine branches on the 16-bit step value at entity+0x2C: step 0 initializes the entity
 * and, for three of them, claims a 52-byte record from the table at 0x80086FEC; later steps move
 * the entity, and a final block copies its position into that record. The routines share state
 * through two globals. EntityCannonLever_nz0 writes 1 to the word at 0x80180ED0 in its step 3, and
 * EntityCannon_nz0 polls that word. EntityCannonShot_nz0 sets the byte at 0x80040000-0x4191, which
 * the lever, cannon and wall all read. Each method saves RA and the S registers it uses on the
 * guest stack and reloads them at Exit, so every path ends there.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;

namespace Recompiled {
    public static unsafe partial class SoTN_nz0 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMovableBox(CpuContext c, IMemory m) {
            var mem = (PSMemory)(object)m;
            // Reserves 0x20 bytes of guest stack and saves S0, S1, S2 and RA at fixed offsets;
            // Exit reloads them from the same offsets, so any change must keep both sides paired.
            c.SP -= 0x20;
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            // A0 still holds the entity, so the collision query receives the entity plus 0x10,
            // 0x10 and 5; its result in V0 is kept in S1 for the Update block.
            c.A1 = 0x10;
            c.A2 = 0x10;
            c.A3 = 0x5;
            mem.WriteU32(c.SP + 0x1C, c.RA);
            mem.WriteU32(c.SP + 0x18, c.S2);
            mem.WriteU32(c.SP + 0x14, c.S1);
            // RA is loaded with a return-address value before every direct call and
            // Dispatcher.Call, as a MIPS jal would leave it, because callees save and restore RA
            // themselves.
            c.RA = 0x801B20F4;
            SoTN_nz0.GetPlayerCollisionWith_nz0(c, m);
            // Step dispatch on the halfword at +0x2C: 0 runs initialization and then falls into
            // Update in the same call, 1 goes straight to Update, and any other value only
            // refreshes the record position.
            c.V1 = mem.ReadU16(c.S0 + 0x2C);
            if (c.V1 == 0) {
                c.S1 = c.V0;
            } else {
                c.S1 = c.V0;
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    goto SyncHitbox;
                }
                goto Update;
            }
            c.A0 = 0x80180000;
            c.A0 += 0xBF8;
            c.RA = 0x801B2128;
            SoTN_nz0.InitializeEntity_nz0(c, m);
            // Calls the function whose address is stored at 0x80040000-0x3848 with A0=4 and A1=1;
            // its result, sign-extended from 16 bits, is a record index. A result of -1 destroys
            // the entity and returns through Exit without touching any record.
            c.A0 = 0x4;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x1;
            c.RA = 0x801B2140;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A1 != c.V0) {
                c.V0 = c.A1 << 1;
            } else {
                c.V0 = c.A1 << 1;
                c.A0 = c.S0;
                c.RA = 0x801B215C;
                SoTN_nz0.DestroyEntity_nz0(c, m);
                goto Exit;
            }
            // Multiplies the index by 52 with shifts and adds: (2i+i)*4 = 12i, then (12i+i)*4 =
            // 52i. For index 3 this gives 156, so the record is at 0x80086FEC+0x9C = 0x80087088.
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 += 0x6FEC;
            c.A0 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S0 + 0x34);
            c.V1 = 0x800000;
            // The index goes to +0x64 and the record address to +0x7C; SyncHitbox reads +0x7C
            // back, so it must be set before any later step runs.
            mem.WriteU32(c.S0 + 0x64, c.A1);
            mem.WriteU32(c.S0 + 0x7C, c.A0);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S0 + 0x34, c.V0);
            // Fixed field values for the record; the lever and cannon write to the same offsets
            // with their own numbers.
            c.V0 = 0x6;
            mem.WriteU8(c.A0 + 0x7, (byte)c.V0);
            c.V0 = 0xF;
            mem.WriteU16(c.A0 + 0x1A, (ushort)c.V0);
            c.V0 = 0x9;
            mem.WriteU16(c.A0 + 0xE, (ushort)c.V0);
            c.V0 = 0x8;
            mem.WriteU8(c.A0 + 0xC, (byte)c.V0);
            c.V0 = 0xC8;
            mem.WriteU8(c.A0 + 0xD, (byte)c.V0);
            c.V0 = 0x20;
            mem.WriteU8(c.A0 + 0x18, (byte)c.V0);
            mem.WriteU8(c.A0 + 0x19, (byte)c.V0);
            c.V0 = 0x70;
            mem.WriteU16(c.A0 + 0x26, (ushort)c.V0);
            c.V0 = 0x2;
            mem.WriteU16(c.A0 + 0x32, (ushort)c.V0);
        Update:
            c.S2 = 0x80070000;
            c.S2 += 0x33D8;
            c.V0 = c.S1 & 1;
            // Both +0x8 and +0xC are cleared on every Update pass, so the box moves only on frames
            // where a branch below stores a new +0x8.
            mem.WriteU32(c.S0 + 0x8, 0);
            // Only bit 0 of the collision result saved in S1 enables pushing; with it clear, +0x8
            // stays 0 for this frame.
            if (c.V0 == 0) {
                mem.WriteU32(c.S0 + 0xC, 0);
            } else {
                mem.WriteU32(c.S0 + 0xC, 0);
                c.RA = 0x801B21FC;
                // A positive push needs bit 0 of GetSideToPlayer set and the word at 0x800733E0
                // strictly greater than zero; a value of zero allows neither direction.
                SoTN_nz0.GetSideToPlayer_nz0(c, m);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU32(c.V0 + 0x33E0);
                    if ((int)c.V0 > 0) {
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 0x3668);
                        // The extra call through the pointer at 0x80040000-0x3824 with 0x608 runs
                        // only when the low three bits of the word at 0x80040000-0x3664-4 are
                        // zero, that is, for one value in eight. It is therefore not made on every
                        // pushing frame.
                        c.V0 = c.V0 & 7;
                        if (c.V0 != 0) {
                            c.V0 = 0x8000;
                        } else {
                            c.V0 = 0x8000;
                            c.V0 = 0x80040000;
                            c.V0 = mem.ReadU32(c.V0 - 0x3824);
                            c.A0 = 0x608;
                            c.RA = 0x801B2248;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = 0x8000;
                        }
                        mem.WriteU32(c.S0 + 0x8, c.V0);
                    }
                }
                c.RA = 0x801B2258;
                // GetSideToPlayer is called again because V0 was overwritten. Bit 0 clear plus a
                // negative word at S2+8 selects -0x8000, which overwrites any +0x8000 stored just
                // above.
                SoTN_nz0.GetSideToPlayer_nz0(c, m);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    c.V0 = mem.ReadU32(c.S2 + 0x8);
                    if ((int)c.V0 < 0) {
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 0x3668);
                        c.V0 = c.V0 & 7;
                        if (c.V0 != 0) {
                            c.V0 = 0xFFFF8000;
                        } else {
                            c.V0 = 0xFFFF8000;
                            c.V0 = 0x80040000;
                            c.V0 = mem.ReadU32(c.V0 - 0x3824);
                            c.A0 = 0x608;
                            c.RA = 0x801B22A0;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = 0xFFFF8000;
                        }
                        mem.WriteU32(c.S0 + 0x8, c.V0);
                    }
                }
            }
            // UnkCollisionFunc2 runs with A0=0x80180EB8 on every Update pass, whether or not a
            // speed was set.
            c.A0 = 0x80180000;
            c.A0 += 0xEB8;
            c.RA = 0x801B22B8;
            SoTN_nz0.UnkCollisionFunc2_nz0(c, m);
            c.V0 = mem.ReadU16(c.S0 + 0x30);
            if (c.V0 == 0) {
                // Adds the halfword at 0x8007308E to the signed coordinate at +0x2 and takes the
                // distance of the sum from 0xC0 and from 0x100. A distance under 0x18 from 0x100
                // picks slot 2; otherwise a distance under 0x18 from 0xC0 picks slot 1; otherwise
                // slot 0. The two windows do not overlap. Example: 0xF0 is 0x10 from 0x100, giving
                // slot 2; 0xC8 is 0x38 and 8 away, giving slot 1.
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x2);
                c.V1 = 0x80070000;
                c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x308E);
                c.V0 = c.V0 + c.V1;
                c.V1 = c.V0 - 0xC0;
                if ((int)c.V1 < 0) {
                    c.V1 = 0 - c.V1;
                }
                c.V0 = c.V0 - 0x100;
                if ((int)c.V0 < 0) {
                    c.V0 = 0 - c.V0;
                }
                c.V0 = (int)c.V0 < 0x18 ? 1u : 0u;
                if (c.V0 == 0) {
                    c.S1 = (int)c.V1 < 0x18 ? 1u : 0u;
                } else {
                    c.S1 = (int)c.V1 < 0x18 ? 1u : 0u;
                    c.S1 = 0x2;
                }
                // When the word at +0x84 is 0 and the signed table entry at
                // 0x801D0000-0x48CA+2*slot is nonzero, the speed at +0x8 is subtracted from the
                // 32-bit word at +0x0 and the slot is forced to 0.
                c.V0 = mem.ReadU32(c.S0 + 0x84);
                if (c.V0 != 0) {
                    c.V0 = c.S1 << 1;
                } else {
                    c.V0 = c.S1 << 1;
                    c.At = 0x801D0000;
                    c.At += c.V0;
                    c.V0 = (uint)(short)mem.ReadU16(c.At - 0x48CA);
                    if (c.V0 != 0) {
                        c.V0 = mem.ReadU32(c.S0);
                        c.V1 = mem.ReadU32(c.S0 + 0x8);
                        c.S1 = 0;
                        c.V0 = c.V0 - c.V1;
                        mem.WriteU32(c.S0, c.V0);
                    }
                }
                // The slot is stored in +0x84 for the next frame. A nonzero slot also sets +0x6 to
                // 0x1C0 minus that slot's table entry minus the halfword at 0x80073092. Example:
                // with an entry of 0x40 and 0x10 at 0x80073092 the result is 0x170.
                if (c.S1 == 0) {
                    mem.WriteU32(c.S0 + 0x84, c.S1);
                } else {
                    mem.WriteU32(c.S0 + 0x84, c.S1);
                    c.V1 = c.S1 << 1;
                    c.V0 = 0x1C0;
                    c.At = 0x801D0000;
                    c.At += c.V1;
                    c.V1 = mem.ReadU16(c.At - 0x48CA);
                    c.A0 = 0x80070000;
                    c.A0 = mem.ReadU16(c.A0 + 0x3092);
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - c.A0;
                    mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                }
            }
        // Writes the entity's +0x2 and +0x6, each less 0x10, into the record's +0x8 and +0xA as
        // 16-bit values, so the subtraction wraps modulo 0x10000.
        SyncHitbox:
            c.V0 = mem.ReadU16(c.S0 + 0x2);
            c.A0 = mem.ReadU32(c.S0 + 0x7C);
            c.V0 = c.V0 - 0x10;
            mem.WriteU16(c.A0 + 0x8, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x6);
            c.V0 = c.V0 - 0x10;
            mem.WriteU16(c.A0 + 0xA, (ushort)c.V0);
        // The destroy path jumps here and skips SyncHitbox, because +0x7C was never set on that
        // path.
        Exit:
            c.RA = mem.ReadU32(c.SP + 0x1C);
            c.S2 = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x20;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityCannonLever_nz0(CpuContext c, IMemory m) {
            var mem = (PSMemory)(object)m;
            c.SP -= 0x20;
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x18, c.RA);
            mem.WriteU32(c.SP + 0x14, c.S1);
            // Step dispatch: 0 initializes, 1 waits on the byte at +0x48, 2 runs MoveLever, 3 runs
            // FireCannon, and any other value only runs SyncHitbox. A0 is set to 1 here and still
            // holds 1 when step 3 reaches FireCannon.
            c.V1 = mem.ReadU16(c.S0 + 0x2C);
            c.A0 = 0x1;
            if (c.V1 == c.A0) {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            } else {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto SyncHitbox;
                    }
                } else {
                    c.V0 = 0x2;
                    if (c.V1 == c.V0) {
                        goto MoveLever;
                    }
                    c.V0 = 0x3;
                    if (c.V1 != c.V0) {
                        goto SyncHitbox;
                    }
                    goto FireCannon;
                }
                c.A0 = 0x80180000;
                c.A0 += 0xBF8;
                // S1 = 2 is written both to +0x3C and to the record's +0x32.
                c.S1 = 0x2;
                c.RA = 0x801B2420;
                SoTN_nz0.InitializeEntity_nz0(c, m);
                c.A0 = 0x4;
                c.V0 = 0x4;
                mem.WriteU8(c.S0 + 0x46, (byte)c.V0);
                c.V0 = 0x14;
                mem.WriteU8(c.S0 + 0x47, (byte)c.V0);
                mem.WriteU16(c.S0 + 0x3C, (ushort)c.S1);
                // Record claim identical to the box's: an index of -1 destroys the entity and
                // returns, and otherwise the record is at 0x80086FEC + 52*index.
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3848);
                c.A1 = 0x1;
                c.RA = 0x801B244C;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.A1 != c.V0) {
                    c.V0 = c.A1 << 1;
                } else {
                    c.V0 = c.A1 << 1;
                    c.A0 = c.S0;
                    c.RA = 0x801B2468;
                    SoTN_nz0.DestroyEntity_nz0(c, m);
                    goto Exit;
                }
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 += 0x6FEC;
                c.A0 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S0 + 0x34);
                c.V1 = 0x800000;
                mem.WriteU32(c.S0 + 0x64, c.A1);
                mem.WriteU32(c.S0 + 0x7C, c.A0);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S0 + 0x34, c.V0);
                c.V0 = 0x6;
                mem.WriteU8(c.A0 + 0x7, (byte)c.V0);
                c.V0 = 0xF;
                mem.WriteU16(c.A0 + 0x1A, (ushort)c.V0);
                c.V0 = 0x9;
                mem.WriteU16(c.A0 + 0xE, (ushort)c.V0);
                c.V0 = 0x68;
                mem.WriteU8(c.A0 + 0xC, (byte)c.V0);
                c.V0 = 0x80;
                mem.WriteU8(c.A0 + 0xD, (byte)c.V0);
                c.V0 = 0x8;
                mem.WriteU8(c.A0 + 0x18, (byte)c.V0);
                c.V0 = 0x28;
                mem.WriteU8(c.A0 + 0x19, (byte)c.V0);
                c.V0 = 0x70;
                mem.WriteU16(c.A0 + 0x26, (ushort)c.V0);
                mem.WriteU16(c.A0 + 0x32, (ushort)c.S1);
                // If the signed halfword at 0x800733DA is below 0x80, +0x3C is cleared; otherwise
                // it keeps the 2 written above. This code writes no new step value here.
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33DA);
                c.V0 = (int)c.V0 < 0x80 ? 1u : 0u;
                if (c.V0 == 0) {
                    goto SyncHitbox;
                }
                mem.WriteU16(c.S0 + 0x3C, (ushort)0);
                goto SyncHitbox;
            }
            // Step 1 idles until the byte at +0x48 is nonzero. It then stores -0x40000
            // (0xFFFC0000) as the speed at +0x8 and jumps to NextStep with the current step
            // already loaded into V0.
            c.V0 = mem.ReadU8(c.S0 + 0x48);
            if (c.V0 == 0) {
                c.V1 = 0xFFFC0000;
                goto SyncHitbox;
            }
            c.V1 = 0xFFFC0000;
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            mem.WriteU32(c.S0 + 0x8, c.V1);
            goto NextStep;
        // Each pass moves the entity and then reduces the speed by one sixteenth. The +0xF bias
        // makes the arithmetic shift round toward zero for negative values, as signed division
        // would. Example: -0x40000 becomes -0x40000 - (-0x4000) = -0x3C000.
        MoveLever:
            c.RA = 0x801B252C;
            SoTN_nz0.MoveEntity_nz0(c, m);
            c.V1 = mem.ReadU32(c.S0 + 0x8);
            if ((int)c.V1 >= 0) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                c.V0 = c.V1 + 0xF;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.V1 - c.V0;
            mem.WriteU32(c.S0 + 0x8, c.V0);
            // The step advances once the speed is below 0x2000 as a signed value. A negative speed
            // such as -0x3C000 already meets this, so the step advances on that same pass.
            c.V0 = (int)c.V0 < 0x2000 ? 1u : 0u;
            if (c.V0 == 0) {
                goto SyncHitbox;
            }
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
        // Expects V0 to hold the current step; both paths into this label load +0x2C first.
        NextStep:
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            goto SyncHitbox;
        // Stores A0, which is still 1 from the dispatch at the top, into the word at 0x80180ED0 on
        // every pass while in step 3; EntityCannon_nz0 polls this word in its step 1.
        FireCannon:
            c.At = 0x80180000;
            mem.WriteU32(c.At + 0xED0, c.A0);
        // Once the shared byte at 0x80040000-0x4191 is nonzero, +0x3C is cleared on every pass.
        // The record position is then set to x-4 and y-0x14.
        SyncHitbox:
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU8(c.V0 - 0x4191);
            if (c.V0 != 0) {
                mem.WriteU16(c.S0 + 0x3C, (ushort)0);
            }
            c.V0 = mem.ReadU16(c.S0 + 0x2);
            c.A0 = mem.ReadU32(c.S0 + 0x7C);
            c.V0 = c.V0 - 0x4;
            mem.WriteU16(c.A0 + 0x8, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x6);
            c.V0 = c.V0 - 0x14;
            mem.WriteU16(c.A0 + 0xA, (ushort)c.V0);
        Exit:
            c.RA = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x20;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityCannon_nz0(CpuContext c, IMemory m) {
            var mem = (PSMemory)(object)m;
            c.SP -= 0x20;
            mem.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 0x18, c.RA);
            mem.WriteU32(c.SP + 0x10, c.S0);
            // Step dispatch: 0 initializes, 1 waits on the lever's word, 2 runs Recoil, and any
            // other value, including the 3 written below, only runs SyncHitbox.
            c.V1 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            } else {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto SyncHitbox;
                    }
                } else {
                    c.V0 = 0x2;
                    if (c.V1 != c.V0) {
                        goto SyncHitbox;
                    }
                    goto Recoil;
                }
                c.A0 = 0x80180000;
                c.A0 += 0xBF8;
                c.RA = 0x801B2624;
                SoTN_nz0.InitializeEntity_nz0(c, m);
                c.A0 = 0x4;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3848);
                // A1 is 2 here, where the box and lever pass 1. The code below also fills a second
                // record, whose address is read from the first record's word at +0x0.
                c.A1 = 0x2;
                c.RA = 0x801B263C;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.A0 != c.V0) {
                    c.V0 = c.A0 << 1;
                } else {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S1;
                    c.RA = 0x801B2658;
                    SoTN_nz0.DestroyEntity_nz0(c, m);
                    goto Exit;
                }
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 += 0x6FEC;
                c.T0 = c.V0 + c.V1;
                c.V1 = 0x800000;
                c.A3 = 0x6;
                c.A1 = 0xF;
                mem.WriteU32(c.S1 + 0x64, c.A0);
                c.A0 = 0x9;
                c.V0 = mem.ReadU32(c.S1 + 0x34);
                c.A2 = 0x2;
                mem.WriteU32(c.S1 + 0x7C, c.T0);
                c.V0 = c.V0 | c.V1;
                c.V1 = 0x28;
                mem.WriteU32(c.S1 + 0x34, c.V0);
                c.V0 = 0xA8;
                mem.WriteU8(c.T0 + 0xD, (byte)c.V0);
                c.V0 = 0x38;
                mem.WriteU8(c.T0 + 0x18, (byte)c.V0);
                c.V0 = 0x20;
                mem.WriteU8(c.T0 + 0x19, (byte)c.V0);
                c.V0 = 0x70;
                mem.WriteU8(c.T0 + 0x7, (byte)c.A3);
                mem.WriteU16(c.T0 + 0x1A, (ushort)c.A1);
                mem.WriteU16(c.T0 + 0xE, (ushort)c.A0);
                mem.WriteU8(c.T0 + 0xC, (byte)c.V1);
                mem.WriteU16(c.T0 + 0x26, (ushort)c.V0);
                mem.WriteU16(c.T0 + 0x32, (ushort)c.A2);
                // Follows the first record's leading word to a second record and fills it with
                // mostly the same constants. Its +0x8 is x-8, and its +0xA is 0x78 minus the
                // halfword at 0x80073092 (0x68 when that halfword is 0x10). Recoil reads this +0x8
                // back to rebuild x.
                c.T0 = mem.ReadU32(c.T0);
                c.V0 = 0x80;
                mem.WriteU8(c.T0 + 0xD, (byte)c.V0);
                c.V0 = 0x40;
                mem.WriteU8(c.T0 + 0x7, (byte)c.A3);
                mem.WriteU16(c.T0 + 0x1A, (ushort)c.A1);
                mem.WriteU16(c.T0 + 0xE, (ushort)c.A0);
                mem.WriteU8(c.T0 + 0xC, (byte)c.V1);
                mem.WriteU8(c.T0 + 0x18, (byte)c.V0);
                mem.WriteU8(c.T0 + 0x19, (byte)c.V1);
                c.V0 = mem.ReadU16(c.S1 + 0x2);
                c.V0 = c.V0 - 0x8;
                mem.WriteU16(c.T0 + 0x8, (ushort)c.V0);
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU16(c.V1 + 0x3092);
                c.V0 = 0x78;
                mem.WriteU16(c.T0 + 0x26, (ushort)c.V0);
                c.V0 = 0x78;
                mem.WriteU16(c.T0 + 0x32, (ushort)c.A2);
                c.V0 = c.V0 - c.V1;
                mem.WriteU16(c.T0 + 0xA, (ushort)c.V0);
                // If the shared byte is already set, the step becomes 3, which skips firing and
                // only keeps the record position in sync.
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU8(c.V0 - 0x4191);
                if (c.V0 == 0) {
                    c.V0 = 0x3;
                    goto SyncHitbox;
                }
                c.V0 = 0x3;
                mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                goto SyncHitbox;
            }
            // Step 1 does nothing until the lever has written a nonzero word to 0x80180ED0.
            c.V0 = 0x80180000;
            c.V0 = mem.ReadU32(c.V0 + 0xED0);
            if (c.V0 == 0) {
                goto SyncHitbox;
            }
            // Calls the pointer at 0x80040000-0x3840 with 1 and the pointer at 0x80040000-0x3824
            // with 0x6AC, then sets the speed at +0x8 to 0x80000 for Recoil.
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3840);
            c.A0 = 0x1;
            c.RA = 0x801B2778;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x6AC;
            c.RA = 0x801B278C;
            Dispatcher.Call(c, m, c.V0);
            // AllocEntity receives A0=0x8007D858 and A1=A0+0x1780. A zero result skips the
            // 0x801BBBC0 call on the new entity and the write of 0x13 to its +0x30.
            c.A0 = 0x80080000;
            c.A0 -= 0x27A8;
            c.A1 = c.A0 + 0x1780;
            c.V0 = 0x80000;
            mem.WriteU32(c.S1 + 0x8, c.V0);
            c.RA = 0x801B27A4;
            SoTN_nz0.AllocEntity_nz0(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 0x2;
            } else {
                c.A0 = 0x2;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801B27BC;
                Dispatcher.Call(c, m, 0x801BBBC0);
                c.V0 = 0x13;
                mem.WriteU16(c.S0 + 0x30, (ushort)c.V0);
            }
            // The 0x801BBBC0 call runs again with A0=0x1E and A2 pointing 0xBC bytes into this
            // entity. It runs whether or not allocation succeeded, and the step then becomes 2.
            c.A0 = 0x1E;
            c.A1 = c.S1;
            c.A2 = c.S1 + 0xBC;
            c.RA = 0x801B27D4;
            Dispatcher.Call(c, m, 0x801BBBC0);
            goto NextStep;
        // Clears the halfword at +0x0 and rebuilds x at +0x2 from the second record's +0x8 plus 8,
        // undoing the -8 applied at initialization, before MoveEntity runs.
        Recoil:
            c.T0 = mem.ReadU32(c.S1 + 0x7C);
            c.T0 = mem.ReadU32(c.T0);
            c.V0 = mem.ReadU16(c.T0 + 0x8);
            mem.WriteU16(c.S1, (ushort)0);
            c.V0 = c.V0 + 0x8;
            mem.WriteU16(c.S1 + 0x2, (ushort)c.V0);
            c.RA = 0x801B2800;
            SoTN_nz0.MoveEntity_nz0(c, m);
            // The speed decays by one eighth per pass with round-toward-zero: 0x80000, 0x70000,
            // 0x62000, and so on. It takes roughly 32 passes to fall below 0x2000, at which point
            // the step advances to 3.
            c.V1 = mem.ReadU32(c.S1 + 0x8);
            if ((int)c.V1 >= 0) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                c.V0 = c.V1 + 7;
            }
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.V1 - c.V0;
            mem.WriteU32(c.S1 + 0x8, c.V0);
            c.V0 = (int)c.V0 < 0x2000 ? 1u : 0u;
            if (c.V0 == 0) {
                goto SyncHitbox;
            }
        NextStep:
            c.V0 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
        // Positions the first record at x-0x18 and y-0x10. +0x7C is re-read because T0 may still
        // point at the second record.
        SyncHitbox:
            c.V0 = mem.ReadU16(c.S1 + 0x2);
            c.T0 = mem.ReadU32(c.S1 + 0x7C);
            c.V0 = c.V0 - 0x18;
            mem.WriteU16(c.T0 + 0x8, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x6);
            c.V0 = c.V0 - 0x10;
            mem.WriteU16(c.T0 + 0xA, (ushort)c.V0);
        Exit:
            c.RA = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x20;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityCannonShot_nz0(CpuContext c, IMemory m) {
            var mem = (PSMemory)(object)m;
            c.SP -= 0x20;
            mem.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 0x18, c.RA);
            mem.WriteU32(c.SP + 0x10, c.S0);
            // Step 0 initializes and falls into Fly in the same call, 1 runs Fly, and any other
            // value returns at once.
            c.V1 = mem.ReadU16(c.S1 + 0x2C);
            if (c.V1 == 0) {
                c.V0 = 0x1;
            } else {
                c.V0 = 0x1;
                if (c.V1 != c.V0) {
                    goto Exit;
                }
                goto Fly;
            }
            c.A0 = 0x80180000;
            c.A0 += 0xBF8;
            c.RA = 0x801B28B8;
            SoTN_nz0.InitializeEntity_nz0(c, m);
            // The starting speed written to +0x8 is 0xFFF80000, which is -0x80000 as a signed
            // word.
            c.V0 = 0x2;
            mem.WriteU16(c.S1 + 0x54, (ushort)c.V0);
            c.V0 = 0x1;
            mem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            c.V0 = 0x81AF;
            mem.WriteU16(c.S1 + 0x16, (ushort)c.V0);
            c.V0 = 0x6F;
            mem.WriteU16(c.S1 + 0x24, (ushort)c.V0);
            c.V0 = 0xFFF80000;
            mem.WriteU32(c.S1 + 0x8, c.V0);
        Fly:
            c.RA = 0x801B28E8;
            SoTN_nz0.MoveEntity_nz0(c, m);
            // The signed x at +0x2 plus the halfword at 0x8007308E is compared with 0x70. At 0x70
            // or more the shot only moves; for example, x of 0x60 plus 0x20 gives 0x80, so nothing
            // else happens that pass.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x2);
            c.V1 = 0x80070000;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x308E);
            c.V0 = c.V0 + c.V1;
            c.V0 = (int)c.V0 < 0x70 ? 1u : 0u;
            if (c.V0 != 0) {
                // Below 0x70 it calls the pointer at 0x80040000-0x3840 with 1 and allocates from
                // the same range the cannon uses. If an entity was returned, it runs the
                // 0x801BBBC0 call on it and sets its +0x30 to 3.
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3840);
                c.A0 = 0x1;
                c.RA = 0x801B291C;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x80080000;
                c.A0 -= 0x27A8;
                c.A1 = c.A0 + 0x1780;
                c.RA = 0x801B292C;
                SoTN_nz0.AllocEntity_nz0(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 0x2;
                } else {
                    c.A0 = 0x2;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801B2944;
                    Dispatcher.Call(c, m, 0x801BBBC0);
                    c.V0 = 0x3;
                    mem.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                }
                // Sets the shared byte at 0x80040000-0x4191 to 1 and destroys the shot itself,
                // even when no entity was allocated.
                c.V0 = 0x1;
                c.At = 0x80040000;
                mem.WriteU8(c.At - 0x4191, (byte)c.V0);
                c.A0 = c.S1;
                c.RA = 0x801B2960;
                SoTN_nz0.DestroyEntity_nz0(c, m);
            }
        Exit:
            c.RA = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x20;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityCannonWall_nz0(CpuContext c, IMemory m) {
            var mem = (PSMemory)(object)m;
            // Only S0 and RA are saved, in a 0x18-byte frame.
            c.SP -= 0x18;
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x14, c.RA);
            // Step dispatch: 0 initializes, 1 waits on the shared byte, 2 runs Break, and any
            // other value returns.
            c.V1 = mem.ReadU16(c.S0 + 0x2C);
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            } else {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto Exit;
                    }
                } else {
                    c.V0 = 0x2;
                    if (c.V1 != c.V0) {
                        goto Exit;
                    }
                    goto Break;
                }
                c.A0 = 0x80180000;
                c.A0 += 0xBF8;
                c.RA = 0x801B29D4;
                SoTN_nz0.InitializeEntity_nz0(c, m);
                // Picks which set of six halfwords to copy. A zero flag gives (0-0)&0xC = 0, so
                // the source is 0x80180ED4. A nonzero flag gives (0-1)&0xC = 12, so the source is
                // 0x80180EE0, the same set Break writes.
                c.A3 = 0x46;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU8(c.V0 - 0x4191);
                c.A1 = 0;
                c.V1 = 0x80180000;
                c.V1 += 0xED4;
                c.V0 = 0u < c.V0 ? 1u : 0u;
                c.V0 = 0 - c.V0;
                c.V0 &= 0xC;
                c.A2 = c.V0 + c.V1;
                // Copies six halfwords into the array whose base address is the word at
                // 0x80073084, at halfword indices 0x46, 0x56, 0x66, 0x76, 0x86 and 0x96. The
                // source advances by 2 each time, and the loop exits after the sixth write when A1
                // reaches 6.
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = c.A3 << 1;
                    c.A3 = c.A3 + 0x10;
                    c.A1 = c.A1 + 1;
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU32(c.V1 + 0x3084);
                    c.A0 = mem.ReadU16(c.A2);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.V0, (ushort)c.A0);
                    c.V0 = (int)c.A1 < 0x6 ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A2 = c.A2 + 0x2;
                } while (true);
                c.A2 = c.A2 + 0x2;
                // If the flag was already set during initialization, the wall writes the second
                // set and is destroyed at once; otherwise it returns.
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU8(c.V0 - 0x4191);
                if (c.V0 != 0) {
                    goto Destroy;
                }
                goto Exit;
            }
            // Step 1 advances to step 2 only after the shared byte becomes nonzero.
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU8(c.V0 - 0x4191);
            if (c.V0 == 0) {
                goto Exit;
            }
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            goto Exit;
        // Break calls the pointer at 0x80040000-0x3824 with 0x644, writes the 0x80180EE0 set with
        // the same loop, then falls into Destroy.
        Break:
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x644;
            c.RA = 0x801B2A80;
            Dispatcher.Call(c, m, c.V0);
            c.A2 = 0x80180000;
            c.A2 += 0xEE0;
            c.A3 = 0x46;
            c.A1 = 0;
            do {
                Interrupts.Poll(c, m);
                c.V0 = c.A3 << 1;
                c.A3 = c.A3 + 0x10;
                c.A1 = c.A1 + 1;
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU32(c.V1 + 0x3084);
                c.A0 = mem.ReadU16(c.A2);
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = (int)c.A1 < 0x6 ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.A2 = c.A2 + 0x2;
            } while (true);
            c.A2 = c.A2 + 0x2;
        Destroy:
            c.A0 = c.S0;
            c.RA = 0x801B2AC4;
            SoTN_nz0.DestroyEntity_nz0(c, m);
        Exit:
            c.RA = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
            return;
        }
    }

}
