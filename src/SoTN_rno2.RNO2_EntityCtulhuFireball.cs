/*
 * Two per-frame entity update routines for the RNO2 stage that work only through emulated CPU
 * registers (CpuContext) and memory (PSMemory); each takes the entity base in A0 and keeps it in
 * S1. Each saves its S registers and RA on the emulated stack and keeps a step value at entity
 * offset 44. Step 0 runs setup: RNO2_InitializeEntity, then a call through a stored function
 * pointer that returns a primitive index, which becomes a list head at entity offset 124. The
 * per-frame work then runs in the same call, updating those primitives through entity fields.
 * Destruction is a flag, so every path still reaches the epilogue that restores the saved
 * registers.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using static ZalriVel.Runtime.Dispatch.Dispatcher;
using static ZalriVel.Runtime.Interrupts;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_rno2 {
        /// <summary>
        /// Fireball update: on step 0 it sets the entity up and one quad primitive, then every call
        /// animates the entity and recenters a 48x48 quad on it. When bit 8 of the word at +52 is
        /// set, it spawns a follow-up entity and destroys itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_EntityCtulhuFireball(CpuContext c, IMemory m) { PSMemory a = (PSMemory) m;
            // A 32-byte frame holds S1, RA and S0 at +20, +24 and +16; the epilogue reads them
            // back from the same slots, so the offsets must stay paired.
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24, c.RA);
            a.WriteU32(c.SP + 16, c.S0);
            // A zero step at +44 selects setup; the step is not advanced here, and the per-frame
            // block below also runs in this same call.
            c.V0 = a.ReadU16(c.S1 + 44);
            bool destroy = false;
            if (c.V0 == 0)
            {
                // The init argument is a fixed base plus 2272, passed in A0 to
                // RNO2_InitializeEntity.
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2272;
                c.RA = 2149330852;
                RNO2_InitializeEntity(c, m);
                c.S0 = a.ReadU16(c.S1 + 30);
                c.V1 = a.ReadU16(c.S1 + 20);
                c.V0 = 4;
                a.WriteU8(c.S1 + 25, (byte)c.V0);
                // The halfword at +20 picks how the angle from +30 is formed: added to 2048 when
                // +20 is zero, negated otherwise.
                if (c.V1 == 0)
                {
                    c.S0 = c.S0 + 2048;
                }
                else
                {
                    c.S0 = 0 - c.S0;
                }
                // Shifting left then arithmetic right by 16 keeps the low 16 bits as a signed
                // value; e.g. 65000 + 2048 = 67048 becomes 1512.
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149330900;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                // rcos returns in V0; ((v << 1) + v) << 4 is v * 48, so a result of 4096 stores
                // 196608 at +8.
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 4;
                a.WriteU32(c.S1 + 8, c.V1);
                c.RA = 2149330924;
                SoTN_main.rsin(c, m);
                // A0 = 4 is set early because it is the first argument of the pointer call below;
                // rsin's result in V0 is scaled by 48 into +12.
                c.A0 = 4;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 4;
                a.WriteU32(c.S1 + 12, c.V1);
                // The target address is read from a fixed memory word and called through the
                // dispatcher with A0 = 4 and A1 = 1; the 16-bit result is sign-extended into A1.
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14408);
                c.A1 = 1;
                c.RA = 2149330964;
                Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                // A result of 0xFFFF sign-extends to uint.MaxValue, meaning no index was returned;
                // the entity is then destroyed without running the per-frame block.
                if (c.A1 == c.V0)
                {
                    c.V0 = c.A1 << 1;
                    destroy = true;
                }
                else
                {
                    // The shifts and adds compute index * 52 (2i, 3i, 12i, 13i, 52i), so index 2
                    // lands 104 bytes past the fixed table base.
                    c.V0 = c.A1 << 1;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936;
                    c.V1 = c.V1 + 28652;
                    c.A0 = c.V0 + c.V1;
                    // The index goes to +100 and the primitive address to +124, which the
                    // per-frame code reads back; bit 23 (8388608) is ORed into the word at +52.
                    c.V0 = a.ReadU32(c.S1 + 52);
                    c.V1 = 8388608;
                    a.WriteU32(c.S1 + 100, c.A1);
                    a.WriteU32(c.S1 + 124, c.A0);
                    c.V0 = c.V0 | c.V1;
                    a.WriteU32(c.S1 + 52, c.V0);
                    c.V0 = 18;
                    // Setup constants for the primitive: 18 at +26, and byte pairs 224 at 12/36,
                    // 255 at 24/48, 48 at 13/25 and 79 at 37/49.
                    a.WriteU16(c.A0 + 26, (ushort)c.V0);
                    c.V1 = 2149056512;
                    c.V1 = a.ReadU16(c.V1 + 2278);
                    c.V0 = 224;
                    a.WriteU8(c.A0 + 36, (byte)c.V0);
                    a.WriteU8(c.A0 + 12, (byte)c.V0);
                    c.V0 = 255;
                    a.WriteU8(c.A0 + 48, (byte)c.V0);
                    a.WriteU8(c.A0 + 24, (byte)c.V0);
                    c.V0 = 48;
                    a.WriteU8(c.A0 + 25, (byte)c.V0);
                    a.WriteU8(c.A0 + 13, (byte)c.V0);
                    c.V0 = 79;
                    a.WriteU8(c.A0 + 49, (byte)c.V0);
                    a.WriteU8(c.A0 + 37, (byte)c.V0);
                    // +14 receives one more than the halfword at a fixed base + 2278; +38 receives
                    // the entity's +36 minus 1, and +50 receives 115.
                    c.V1 = c.V1 + 1;
                    a.WriteU16(c.A0 + 14, (ushort)c.V1);
                    c.V0 = a.ReadU16(c.S1 + 36);
                    c.V1 = 115;
                    a.WriteU16(c.A0 + 50, (ushort)c.V1);
                    c.V0 = c.V0 - 1;
                    a.WriteU16(c.A0 + 38, (ushort)c.V0);
                }
            }
            // Runs every call unless setup failed, including the setup call itself.
            if (!destroy)
            {
                // AnimateEntity gets a fixed base + 6992 in A0 and the entity in A1; func_801BA4BC
                // follows before the quad is placed.
                c.A0 = 2149056512;
                c.A0 = c.A0 + 6992;
                c.A1 = c.S1;
                c.RA = 2149331144;
                RNO2_AnimateEntity(c, m);
                c.RA = 2149331152;
                func_801BA4BC(c, m);
                // Quad corners come from the entity halfwords at +2 and +6 plus or minus 24: x-24
                // goes to +8/+32, x+24 to +20/+44, y-24 to +10/+22, and y+24 to +34/+46. For x =
                // 100 and y = 80, that gives 76..124 by 56..104.
                c.V0 = a.ReadU16(c.S1 + 2);
                c.A0 = a.ReadU32(c.S1 + 124);
                c.V0 = c.V0 - 24;
                a.WriteU16(c.A0 + 32, (ushort)c.V0);
                a.WriteU16(c.A0 + 8, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 2);
                c.V0 = c.V0 + 24;
                a.WriteU16(c.A0 + 44, (ushort)c.V0);
                a.WriteU16(c.A0 + 20, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 6);
                c.V1 = 2147745792;
                // Bit 0 of a fixed global word picks 8 or 115 for the primitive's +50, and this is
                // rewritten on each call.
                c.V1 = a.ReadU32(c.V1 - 13928);
                c.V0 = c.V0 - 24;
                a.WriteU16(c.A0 + 22, (ushort)c.V0);
                a.WriteU16(c.A0 + 10, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 6);
                c.V1 = c.V1 & 1;
                c.V0 = c.V0 + 24;
                a.WriteU16(c.A0 + 46, (ushort)c.V0);
                a.WriteU16(c.A0 + 34, (ushort)c.V0);
                if (c.V1 == 0)
                {
                    c.V0 = 8;
                }
                else
                {
                    c.V0 = 115;
                }
                a.WriteU16(c.A0 + 50, (ushort)c.V0);
                // With bit 8 (256) of +52 set, the fireball spawns a follow-up and destroys
                // itself, whether or not the allocation succeeded.
                c.V0 = a.ReadU32(c.S1 + 52);
                c.V0 = c.V0 & 256;
                if (c.V0 != 0)
                {
                    // RNO2_AllocEntity gets a start address (fixed base - 10152) in A0 and that
                    // address + 6016 in A1; a zero result means no entity was obtained.
                    c.A0 = 2148007936;
                    c.A0 = c.A0 - 10152;
                    c.A1 = c.A0 + 6016;
                    c.RA = 2149331292;
                    RNO2_AllocEntity(c, m);
                    c.S0 = c.V0;
                    c.A0 = 2;
                    // With a new entity, CreateEntityFromEntity copies from this entity (A1) into
                    // it (A2) with A0 = 2, and the new entity's +48 is then set to 2.
                    if (c.S0 != 0)
                    {
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149331316;
                        RNO2_CreateEntityFromEntity(c, m);
                        c.V0 = 2;
                        a.WriteU16(c.S0 + 48, (ushort)c.V0);
                    }
                    destroy = true;
                }
            }
            // Destruction is deferred to here so the register restore below always runs.
            if (destroy)
            {
                c.A0 = c.S1;
                c.RA = 2149331332;
                DestroyEntity_rno2(c, m);
            }
            // Restores RA, S1 and S0 from the slots written in the prologue before the frame is
            // released.
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Ice shockwave update, by step at +44. Step 0 sets up a list of primitives, and steps 0
        /// and 1 move the entity, emit new primitives and advance to step 2 on bit 8 of +52. Step 2
        /// fades the entity out. Every surviving call then animates each listed primitive by its
        /// kind byte at +43 and destroys the entity once its x leaves the range for its direction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_EntityCtulhuIceShockwave(CpuContext c, IMemory m) { PSMemory a = (PSMemory) m;
            // Bit 0 of a fixed global word decides whether +22 gets the halfword at a fixed base +
            // 2290 as is or plus 1; this runs on every call before the step test.
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 13928);
            // A 56-byte frame saves S0-S3 and RA at +32..+48, restored in the same slots at the
            // end.
            c.SP = c.SP - 56;
            a.WriteU32(c.SP + 36, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 48, c.RA);
            a.WriteU32(c.SP + 44, c.S3);
            a.WriteU32(c.SP + 40, c.S2);
            c.V0 = c.V0 & 1;
            a.WriteU32(c.SP + 32, c.S0);
            if (c.V0 == 0)
            {
                c.V0 = 2149056512;
                c.V0 = a.ReadU16(c.V0 + 2290);
                c.V0 = c.V0 + 1;
            }
            else
            {
                c.V0 = 2149056512;
                c.V0 = a.ReadU16(c.V0 + 2290);
            }
            a.WriteU16(c.S1 + 22, (ushort)c.V0);
            c.V1 = a.ReadU16(c.S1 + 44);
            c.V0 = 1;
            bool destroy = false;
            // Steps 0 and 1 take this branch; step 2 fades, and larger steps skip straight to the
            // primitive loop and the bounds check.
            if (c.V1 < 2)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V1 == 0)
                {
                    // Setup: InitializeEntity with a fixed base + 2284, then constants 44 at +86,
                    // 7 at +16, byte 48 at +24, byte 2 at +25 and 256 at +28.
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 2284;
                    c.RA = 2149331512;
                    RNO2_InitializeEntity(c, m);
                    c.A0 = 4;
                    c.V0 = 44;
                    a.WriteU16(c.S1 + 86, (ushort)c.V0);
                    c.V0 = 7;
                    a.WriteU16(c.S1 + 16, (ushort)c.V0);
                    c.V0 = 48;
                    a.WriteU8(c.S1 + 24, (byte)c.V0);
                    c.V0 = 2;
                    a.WriteU8(c.S1 + 25, (byte)c.V0);
                    c.V0 = 256;
                    a.WriteU16(c.S1 + 28, (ushort)c.V0);
                    // Same pointer-call pattern as the fireball, but with A1 = 128; a
                    // sign-extended -1 result destroys the entity.
                    c.V0 = 2147745792;
                    c.V0 = a.ReadU32(c.V0 - 14408);
                    c.A1 = 128;
                    c.RA = 2149331576;
                    Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.V0 >> 16);
                    c.V0 = uint.MaxValue;
                    if (c.A0 == c.V0)
                    {
                        c.V0 = c.A0 << 1;
                        destroy = true;
                    }
                    else
                    {
                        // The primitive address is base + index * 52 (the same shift/add
                        // sequence); the index goes to +100, the address to +124, and bit 23 is
                        // set in +52.
                        c.V0 = c.A0 << 1;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936;
                        c.V1 = c.V1 + 28652;
                        c.S0 = c.V0 + c.V1;
                        c.V0 = a.ReadU32(c.S1 + 52);
                        c.V1 = 8388608;
                        a.WriteU32(c.S1 + 100, c.A0);
                        a.WriteU32(c.S1 + 124, c.S0);
                        c.V0 = c.V0 | c.V1;
                        a.WriteU32(c.S1 + 52, c.V0);
                        if (c.S0 != 0)
                        {
                            // Walks the list through the next pointer at offset 0 of each
                            // primitive, until that pointer is zero. Each primitive gets kind 0 at
                            // +43, 8 at +50 and +38 = entity +36 + 65535, which is 16-bit minus
                            // one (10 becomes 9). Poll runs once per iteration.
                            c.A0 = 65535;
                            c.V1 = 8;
                            do
                            {
                                Poll(c, m);
                                a.WriteU8(c.S0 + 43, 0);
                                c.V0 = a.ReadU16(c.S1 + 36);
                                a.WriteU16(c.S0 + 50, (ushort)c.V1);
                                c.V0 = c.V0 + c.A0;
                                a.WriteU16(c.S0 + 38, (ushort)c.V0);
                                c.S0 = a.ReadU32(c.S0);
                            } while (c.S0 != 0);
                        }
                    }
                }
                if (!destroy)
                {
                    // A nonzero +20 sets the word at +8 to 262144; otherwise it becomes -262144
                    // (4294705152 as uint).
                    c.V0 = a.ReadU16(c.S1 + 20);
                    if (c.V0 != 0)
                    {
                        c.V0 = 262144;
                    }
                    else
                    {
                        c.V0 = 4294705152;
                    }
                    a.WriteU32(c.S1 + 8, c.V0);
                    c.RA = 2149331724;
                    func_801BA4BC(c, m);
                    // +28 alternates between 264 and 248 according to bit 0 of the same global
                    // word read at entry.
                    c.V0 = 2147745792;
                    c.V0 = a.ReadU32(c.V0 - 13928);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0)
                    {
                        c.V0 = 264;
                    }
                    else
                    {
                        c.V0 = 248;
                    }
                    a.WriteU16(c.S1 + 28, (ushort)c.V0);
                    // +160 tracks one primitive taken from the list by RNO2_FindFirstUnkPrim. When
                    // it is zero, one is searched for and set up, and the update below then runs
                    // on it in the same call; a failed search retries on the next call.
                    c.V0 = a.ReadU32(c.S1 + 160);
                    if (c.V0 == 0)
                    {
                        c.A0 = a.ReadU32(c.S1 + 124);
                        c.RA = 2149331784;
                        RNO2_FindFirstUnkPrim(c, m);
                        c.S0 = c.V0;
                        a.WriteU32(c.S1 + 160, c.S0);
                        if (c.S0 != 0)
                        {
                            // Kind 8 at +43, 26 at +26, 501 at +14, byte 4 at 12/36, 28 at 24/48,
                            // and 96 at 13/25/37/49. 128 goes into the twelve bytes 4-6, 16-18,
                            // 28-30 and 40-42.
                            c.V0 = 8;
                            a.WriteU8(c.S0 + 43, (byte)c.V0);
                            c.V0 = 26;
                            a.WriteU16(c.S0 + 26, (ushort)c.V0);
                            c.V0 = 501;
                            a.WriteU16(c.S0 + 14, (ushort)c.V0);
                            c.V0 = 4;
                            a.WriteU8(c.S0 + 36, (byte)c.V0);
                            a.WriteU8(c.S0 + 12, (byte)c.V0);
                            c.V0 = 28;
                            a.WriteU8(c.S0 + 48, (byte)c.V0);
                            a.WriteU8(c.S0 + 24, (byte)c.V0);
                            c.V0 = 96;
                            a.WriteU8(c.S0 + 49, (byte)c.V0);
                            a.WriteU8(c.S0 + 37, (byte)c.V0);
                            a.WriteU8(c.S0 + 25, (byte)c.V0);
                            a.WriteU8(c.S0 + 13, (byte)c.V0);
                            c.V0 = 128;
                            a.WriteU8(c.S0 + 42, (byte)c.V0);
                            a.WriteU8(c.S0 + 41, (byte)c.V0);
                            a.WriteU8(c.S0 + 40, (byte)c.V0);
                            a.WriteU8(c.S0 + 30, (byte)c.V0);
                            a.WriteU8(c.S0 + 29, (byte)c.V0);
                            a.WriteU8(c.S0 + 28, (byte)c.V0);
                            a.WriteU8(c.S0 + 18, (byte)c.V0);
                            a.WriteU8(c.S0 + 17, (byte)c.V0);
                            a.WriteU8(c.S0 + 16, (byte)c.V0);
                            a.WriteU8(c.S0 + 6, (byte)c.V0);
                            a.WriteU8(c.S0 + 5, (byte)c.V0);
                            a.WriteU8(c.S0 + 4, (byte)c.V0);
                            // All four x corners start at the entity's x, and all four y corners
                            // at entity y + 40.
                            c.V0 = a.ReadU16(c.S1 + 2);
                            a.WriteU16(c.S0 + 44, (ushort)c.V0);
                            a.WriteU16(c.S0 + 20, (ushort)c.V0);
                            a.WriteU16(c.S0 + 32, (ushort)c.V0);
                            a.WriteU16(c.S0 + 8, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S1 + 6);
                            c.V0 = c.V0 + 40;
                            a.WriteU16(c.S0 + 46, (ushort)c.V0);
                            a.WriteU16(c.S0 + 34, (ushort)c.V0);
                            a.WriteU16(c.S0 + 22, (ushort)c.V0);
                            a.WriteU16(c.S0 + 10, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S1 + 36);
                            c.V0 = c.V0 - 1;
                            a.WriteU16(c.S0 + 38, (ushort)c.V0);
                            c.V0 = 23;
                            a.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                        c.V0 = a.ReadU32(c.S1 + 160);
                    }
                    // Each call keeps x at the entity's x, moves +10/+22 up by 12 and raises byte
                    // +37/+49 by 4. Starting from 96, it reaches 124 on the seventh update, which
                    // is clamped to 120; the primitive then becomes kind 2 and +160 is cleared, so
                    // a fresh one is tracked next time.
                    if (c.V0 != 0)
                    {
                        c.S0 = a.ReadU32(c.S1 + 160);
                        c.V1 = a.ReadU16(c.S1 + 2);
                        c.A0 = a.ReadU8(c.S0 + 37);
                        c.V0 = a.ReadU16(c.S0 + 22);
                        a.WriteU16(c.S0 + 44, (ushort)c.V1);
                        a.WriteU16(c.S0 + 20, (ushort)c.V1);
                        c.V0 = c.V0 - 12;
                        c.A0 = c.A0 + 4;
                        a.WriteU16(c.S0 + 22, (ushort)c.V0);
                        a.WriteU16(c.S0 + 10, (ushort)c.V0);
                        c.V0 = (uint)((int)c.A0 < 121 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.A0 = 120;
                            c.V0 = 2;
                            a.WriteU8(c.S0 + 43, (byte)c.V0);
                            a.WriteU32(c.S1 + 160, 0);
                        }
                        c.V0 = c.A0;
                        a.WriteU8(c.S0 + 49, (byte)c.V0);
                        a.WriteU8(c.S0 + 37, (byte)c.V0);
                    }
                    // The signed counter at +128 counts down. At zero it resets to 2 and emits a
                    // primitive, so a zero counter emits on calls 1, 4, 7 and so on, once every
                    // three calls.
                    c.V0 = (uint)(short)a.ReadU16(c.S1 + 128);
                    c.V1 = c.V0;
                    if (c.V0 != 0)
                    {
                        c.V0 = c.V1 - 1;
                        a.WriteU16(c.S1 + 128, (ushort)c.V0);
                    }
                    else
                    {
                        c.A0 = a.ReadU32(c.S1 + 124);
                        c.V0 = 2;
                        a.WriteU16(c.S1 + 128, (ushort)c.V0);
                        c.RA = 2149332120;
                        RNO2_FindFirstUnkPrim(c, m);
                        c.S0 = c.V0;
                        c.V0 = 4;
                        if (c.S0 != 0)
                        {
                            // The new kind-4 primitive gets 23 at +26, 564 at +14, zero at +19
                            // (index) and +31 (countdown), and 96 in the twelve bytes. Its corners
                            // are x+16 at 8/32, x-16 at 20/44, y-24 at 10/22 and y+48 at 34/46.
                            a.WriteU8(c.S0 + 43, (byte)c.V0);
                            c.V0 = 23;
                            a.WriteU16(c.S0 + 26, (ushort)c.V0);
                            c.V0 = 564;
                            a.WriteU16(c.S0 + 14, (ushort)c.V0);
                            c.V0 = 96;
                            a.WriteU8(c.S0 + 19, 0);
                            a.WriteU8(c.S0 + 31, 0);
                            a.WriteU8(c.S0 + 42, (byte)c.V0);
                            a.WriteU8(c.S0 + 41, (byte)c.V0);
                            a.WriteU8(c.S0 + 40, (byte)c.V0);
                            a.WriteU8(c.S0 + 30, (byte)c.V0);
                            a.WriteU8(c.S0 + 29, (byte)c.V0);
                            a.WriteU8(c.S0 + 28, (byte)c.V0);
                            a.WriteU8(c.S0 + 18, (byte)c.V0);
                            a.WriteU8(c.S0 + 17, (byte)c.V0);
                            a.WriteU8(c.S0 + 16, (byte)c.V0);
                            a.WriteU8(c.S0 + 6, (byte)c.V0);
                            a.WriteU8(c.S0 + 5, (byte)c.V0);
                            a.WriteU8(c.S0 + 4, (byte)c.V0);
                            c.V0 = a.ReadU16(c.S1 + 2);
                            c.V0 = c.V0 + 16;
                            a.WriteU16(c.S0 + 32, (ushort)c.V0);
                            a.WriteU16(c.S0 + 8, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S1 + 2);
                            c.V0 = c.V0 - 16;
                            a.WriteU16(c.S0 + 44, (ushort)c.V0);
                            a.WriteU16(c.S0 + 20, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S1 + 6);
                            c.V0 = c.V0 - 24;
                            a.WriteU16(c.S0 + 22, (ushort)c.V0);
                            a.WriteU16(c.S0 + 10, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S1 + 6);
                            c.V0 = c.V0 + 48;
                            a.WriteU16(c.S0 + 46, (ushort)c.V0);
                            a.WriteU16(c.S0 + 34, (ushort)c.V0);
                            c.V1 = a.ReadU16(c.S1 + 36);
                            c.V0 = 55;
                            a.WriteU16(c.S0 + 50, (ushort)c.V0);
                            a.WriteU16(c.S0 + 38, (ushort)c.V1);
                        }
                    }
                    // Bit 8 of +52 moves the step forward (1 to 2), seeds +108 with 128, clears
                    // +60 and sets bit 3 of byte +25.
                    c.V0 = a.ReadU32(c.S1 + 52);
                    c.V0 = c.V0 & 256;
                    if (c.V0 != 0)
                    {
                        c.V0 = 128;
                        c.V1 = a.ReadU16(c.S1 + 44);
                        a.WriteU8(c.S1 + 108, (byte)c.V0);
                        c.V0 = a.ReadU8(c.S1 + 25);
                        a.WriteU16(c.S1 + 60, 0);
                        c.V1 = c.V1 + 1;
                        c.V0 = c.V0 | 8;
                        a.WriteU8(c.S1 + 25, (byte)c.V0);
                        a.WriteU16(c.S1 + 44, (ushort)c.V1);
                    }
                    else
                    {
                        c.V0 = 128;
                    }
                }
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                c.V0 = 2;
                // Step 2: each call subtracts 8 from byte +108, adds 24 to +28 and removes an
                // eighth of the word at +8. +108 runs 128, 120 ... 0, so destruction comes on the
                // sixteenth call.
                if (c.V1 == c.V0)
                {
                    c.RA = 2149332384;
                    func_801BA4BC(c, m);
                    c.A0 = a.ReadU32(c.S1 + 8);
                    c.V0 = a.ReadU8(c.S1 + 108);
                    c.V1 = a.ReadU16(c.S1 + 28);
                    c.A1 = c.A0;
                    c.V0 = c.V0 + 248;
                    c.V1 = c.V1 + 24;
                    a.WriteU8(c.S1 + 108, (byte)c.V0);
                    a.WriteU16(c.S1 + 28, (ushort)c.V1);
                    // Adding 7 before the arithmetic shift makes the division by 8 truncate toward
                    // zero for negatives. So -262144 becomes -229376, and 262144 becomes 229376.
                    if ((int)c.A0 < 0)
                    {
                        c.A1 = c.A0 + 7;
                    }
                    c.V0 = (uint)((int)c.A1 >> 3);
                    c.V1 = 2147745792;
                    c.V1 = a.ReadU32(c.V1 - 13928);
                    c.V0 = c.A0 - c.V0;
                    c.V1 = c.V1 & 1;
                    a.WriteU32(c.S1 + 8, c.V0);
                    // +86 is set to 44 or 0 according to bit 0 of the global word, which is
                    // re-read on each step-2 call.
                    if (c.V1 == 0)
                    {
                        c.V0 = 44;
                        a.WriteU16(c.S1 + 86, (ushort)c.V0);
                    }
                    else
                    {
                        a.WriteU16(c.S1 + 86, 0);
                    }
                    c.V0 = a.ReadU8(c.S1 + 108);
                    if (c.V0 == 0)
                    {
                        destroy = true;
                    }
                }
            }
            if (!destroy)
            {
                // Per-primitive animation for every step. S2 = 28 and S3 = 4 are constants reused
                // as byte values and as the kind-4 tag, and primitives with bit 3 of +50 set are
                // skipped.
                c.S0 = a.ReadU32(c.S1 + 124);
                if (c.S0 != 0)
                {
                    c.S2 = 28;
                    c.S3 = 4;
                    do
                    {
                        Poll(c, m);
                        c.V0 = a.ReadU16(c.S0 + 50);
                        c.V0 = c.V0 & 8;
                        if (c.V0 != 0)
                        {
                            c.V0 = 2;
                        }
                        else
                        {
                            c.V0 = 2;
                            c.V1 = a.ReadU8(c.S0 + 43);
                            c.A0 = c.S0;
                            // Kind 2 (the released rising primitive): RNO2_PrimDecreaseBrightness
                            // with A1 = 5, then bit 0 of the global word swaps which byte pairs
                            // get 28 and 4.
                            if (c.V1 == c.V0)
                            {
                                c.A1 = 5;
                                c.RA = 2149332552;
                                RNO2_PrimDecreaseBrightness(c, m);
                                c.V0 = 2147745792;
                                c.V0 = a.ReadU32(c.V0 - 13928);
                                c.V0 = c.V0 & 1;
                                if (c.V0 == 0)
                                {
                                    c.V0 = 4;
                                    a.WriteU8(c.S0 + 36, (byte)c.S2);
                                    a.WriteU8(c.S0 + 12, (byte)c.S2);
                                    a.WriteU8(c.S0 + 48, (byte)c.V0);
                                    a.WriteU8(c.S0 + 24, (byte)c.V0);
                                }
                                else
                                {
                                    c.V0 = 4;
                                    a.WriteU8(c.S0 + 36, (byte)c.S3);
                                    a.WriteU8(c.S0 + 12, (byte)c.S3);
                                    a.WriteU8(c.S0 + 48, (byte)c.S2);
                                    a.WriteU8(c.S0 + 24, (byte)c.S2);
                                }
                                // Moves the top edge (+10/+22) down by 3 and lowers byte +37/+49
                                // by 1.
                                c.V0 = a.ReadU16(c.S0 + 22);
                                c.V1 = a.ReadU8(c.S0 + 49);
                                c.V0 = c.V0 + 3;
                                c.V1 = c.V1 - 1;
                                a.WriteU16(c.S0 + 22, (ushort)c.V0);
                                a.WriteU16(c.S0 + 10, (ushort)c.V0);
                                a.WriteU8(c.S0 + 49, (byte)c.V1);
                                a.WriteU8(c.S0 + 37, (byte)c.V1);
                                // Half the entity's signed +10 (sign-extended, then shifted right
                                // once) widens the bottom corners: +32 moves left and +44 moves
                                // right.
                                c.V0 = a.ReadU16(c.S1 + 10);
                                c.V1 = a.ReadU16(c.S0 + 32);
                                c.V0 = c.V0 << 16;
                                c.V0 = (uint)((int)c.V0 >> 17);
                                c.V1 = c.V1 - c.V0;
                                a.WriteU16(c.S0 + 32, (ushort)c.V1);
                                c.V0 = a.ReadU16(c.S1 + 10);
                                c.V1 = a.ReadU16(c.S0 + 44);
                                c.V0 = c.V0 << 16;
                                c.V0 = (uint)((int)c.V0 >> 17);
                                c.V1 = c.V1 + c.V0;
                                a.WriteU16(c.S0 + 44, (ushort)c.V1);
                                // If the old top-left x at +8 already equals the new bottom-left
                                // x, the top corners are set 4 to the right of the bottom ones;
                                // otherwise they copy the bottom x values.
                                c.V1 = (uint)(short)a.ReadU16(c.S0 + 32);
                                c.V0 = (uint)(short)a.ReadU16(c.S0 + 8);
                                c.A0 = c.V1;
                                if (c.V0 == c.V1)
                                {
                                    c.V1 = a.ReadU16(c.S0 + 44);
                                    c.V0 = c.A0 + 4;
                                    a.WriteU16(c.S0 + 8, (ushort)c.V0);
                                    c.V1 = c.V1 + 4;
                                    a.WriteU16(c.S0 + 20, (ushort)c.V1);
                                }
                                else
                                {
                                    c.V0 = a.ReadU16(c.S0 + 44);
                                    a.WriteU16(c.S0 + 8, (ushort)c.A0);
                                    a.WriteU16(c.S0 + 20, (ushort)c.V0);
                                }
                                // The primitive retires (kind 0, +50 = 8, which the skip test then
                                // honours) when its bottom edge rises above its top edge or byte
                                // +37 drops below byte +13.
                                c.V1 = (uint)(short)a.ReadU16(c.S0 + 10);
                                c.V0 = (uint)(short)a.ReadU16(c.S0 + 34);
                                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                bool finished = c.V0 != 0;
                                c.V0 = 8;
                                if (!finished)
                                {
                                    c.V0 = a.ReadU8(c.S0 + 37);
                                    c.V1 = a.ReadU8(c.S0 + 13);
                                    finished = c.V0 < c.V1;
                                    c.V0 = 8;
                                }
                                if (finished)
                                {
                                    a.WriteU8(c.S0 + 43, 0);
                                    a.WriteU16(c.S0 + 50, (ushort)c.V0);
                                }
                            }
                            // Kind 4 is tested after the kind-2 block, so a primitive retired
                            // above is not also handled here.
                            c.V0 = a.ReadU8(c.S0 + 43);
                            c.A0 = c.S0;
                            if (c.V0 == c.S3)
                            {
                                c.A1 = 4;
                                c.RA = 2149332828;
                                RNO2_PrimDecreaseBrightness(c, m);
                                // The top edge moves down by 2 only while its height (+34 minus
                                // +10) is at least 33.
                                c.V0 = (uint)(short)a.ReadU16(c.S0 + 34);
                                c.V1 = (uint)(short)a.ReadU16(c.S0 + 10);
                                c.V0 = c.V0 - c.V1;
                                c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    c.V0 = a.ReadU16(c.S0 + 22);
                                    c.V0 = c.V0 + 2;
                                    a.WriteU16(c.S0 + 22, (ushort)c.V0);
                                    a.WriteU16(c.S0 + 10, (ushort)c.V0);
                                }
                                // The countdown at +31 is reloaded with 3 at zero, so the index at
                                // +19 advances every fourth call. At 14 the primitive retires, but
                                // the table read below still runs on that call.
                                c.V0 = a.ReadU8(c.S0 + 31);
                                if (c.V0 == 0)
                                {
                                    c.V0 = a.ReadU8(c.S0 + 19);
                                    c.V0 = c.V0 + 1;
                                    a.WriteU8(c.S0 + 19, (byte)c.V0);
                                    c.V0 = a.ReadU8(c.S0 + 19);
                                    c.V0 = (uint)(c.V0 < 14 ? 1 : 0);
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = 8;
                                    }
                                    else
                                    {
                                        c.V0 = 8;
                                        a.WriteU8(c.S0 + 43, 0);
                                        a.WriteU16(c.S0 + 50, (ushort)c.V0);
                                    }
                                    // Four bytes, read at 2-byte steps from 16 bytes past a
                                    // pointer in a fixed word table indexed by +19, set byte pairs
                                    // 12/36, 13/25, 24/48 and 37/49.
                                    c.V0 = a.ReadU8(c.S0 + 19);
                                    c.V0 = c.V0 << 2;
                                    c.At = 2149253120;
                                    c.At = c.At + c.V0;
                                    c.V0 = a.ReadU32(c.At - 2048);
                                    c.V0 = c.V0 + 16;
                                    c.V1 = a.ReadU8(c.V0);
                                    c.V0 = c.V0 + 2;
                                    a.WriteU8(c.S0 + 36, (byte)c.V1);
                                    a.WriteU8(c.S0 + 12, (byte)c.V1);
                                    c.V1 = a.ReadU8(c.V0);
                                    c.V0 = c.V0 + 2;
                                    a.WriteU8(c.S0 + 25, (byte)c.V1);
                                    a.WriteU8(c.S0 + 13, (byte)c.V1);
                                    c.V1 = a.ReadU8(c.V0);
                                    a.WriteU8(c.S0 + 48, (byte)c.V1);
                                    a.WriteU8(c.S0 + 24, (byte)c.V1);
                                    c.V1 = a.ReadU8(c.V0 + 2);
                                    c.V0 = 3;
                                    a.WriteU8(c.S0 + 31, (byte)c.V0);
                                    a.WriteU8(c.S0 + 49, (byte)c.V1);
                                    a.WriteU8(c.S0 + 37, (byte)c.V1);
                                }
                                else
                                {
                                    // Adding 255 to the byte decrements it by one with 8-bit wrap.
                                    c.V0 = a.ReadU8(c.S0 + 31);
                                    c.V0 = c.V0 + 255;
                                    a.WriteU8(c.S0 + 31, (byte)c.V0);
                                }
                            }
                        }
                        // Follows the next pointer at offset 0 until it is zero.
                        c.S0 = a.ReadU32(c.S0);
                    } while (c.S0 != 0);
                }
                // The sign of the word at +8 picks the bound: positive destroys once signed x at
                // +2 reaches 385, and zero or negative destroys once x drops below -128.
                c.V0 = a.ReadU32(c.S1 + 8);
                if ((int)c.V0 > 0)
                {
                    c.V0 = (uint)(short)a.ReadU16(c.S1 + 2);
                    c.V0 = (uint)((int)c.V0 < 385 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        destroy = true;
                    }
                }
                else
                {
                    c.V0 = (uint)(short)a.ReadU16(c.S1 + 2);
                    c.V0 = (uint)((int)c.V0 < -128 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        destroy = true;
                    }
                }
            }
            // Destruction is deferred so the shared epilogue below restores S0-S3 and RA on every
            // path.
            if (destroy)
            {
                c.A0 = c.S1;
                c.RA = 2149333144;
                DestroyEntity_rno2(c, m);
            }
            c.RA = a.ReadU32(c.SP + 48);
            c.S3 = a.ReadU32(c.SP + 44);
            c.S2 = a.ReadU32(c.SP + 40);
            c.S1 = a.ReadU32(c.SP + 36);
            c.S0 = a.ReadU32(c.SP + 32);
            c.SP = c.SP + 56;
        }
    }
}
