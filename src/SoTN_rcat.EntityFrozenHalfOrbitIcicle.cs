using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rcat {
        /// <summary>
        /// Runs one frame of the entity passed in A0 and kept in S4. The 16-bit state at +44 picks
        /// the branch: 0 initializes and falls into 1, 1 circles a base point, 16 shrinks the
        /// entity away, and any other value returns at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityFrozenHalfOrbitIcicle(CpuContext c, IMemory m) {
            PSMemory _ = (PSMemory)m;
            // Reserves a 40-byte frame and saves RA and S0–S4, which are restored at L2, so every
            // path, including the one through DestroyEntity_rcat, ends there.
            c.SP = c.SP - 40u;
            _.WriteU32(c.SP + 32u, c.S4);
            c.S4 = c.A0;
            _.WriteU32(c.SP + 36u, c.RA);
            _.WriteU32(c.SP + 28u, c.S3);
            _.WriteU32(c.SP + 24u, c.S2);
            _.WriteU32(c.SP + 20u, c.S1);
            _.WriteU32(c.SP + 16u, c.S0);
            c.V1 = _.ReadU16(c.S4 + 44u);
            c.A0 = 1u;
            // State 1 goes straight to the orbit code. State 0 falls through to
            // InitializeEntity_rcat and then into the same orbit code in the same call.
            if (c.V1 == c.A0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                // The state came from a 16-bit read and can never be negative, so a value below 2
                // that is not 1 is 0 here.
                if (c.V0 != 0) {
                    if (c.V1 != 0u) {
                        goto L2;
                    }
                } else {
                    // State 16 jumps to L0 with A0 still holding 1, which L0 compares against the
                    // counter at +46. States 2–15 and any value above 16 return unchanged.
                    c.V0 = 16u;
                    if (c.V1 != c.V0) {
                        goto L2;
                    }
                    goto L0;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4156u;
                c.RA = 2149318656u;
                InitializeEntity_rcat(c, m);
            }
            c.RA = 2149318664u;
            // Moves and then animates the entity, with the table address in A0 and the entity in
            // A1, before the words at +0 and +4 are recomputed below.
            MoveEntity_rcat(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8428u;
            c.A1 = c.S4;
            c.RA = 2149318680u;
            AnimateEntity_rcat(c, m);
            // Advances the 16-bit angle at +130 by 64 each frame; it wraps as a 16-bit value.
            c.V0 = _.ReadU16(c.S4 + 130u);
            // Reads a halfword 150 bytes before this entity. Unless it equals 34, the new angle is
            // still stored but the entity is destroyed at L1.
            c.V1 = _.ReadU16(c.S4 - 150u);
            c.S0 = c.V0 + 64u;
            c.V0 = 34u;
            if (c.V1 != c.V0) {
                _.WriteU16(c.S4 + 130u, (ushort)c.S0);
                goto L1;
            }
            _.WriteU16(c.S4 + 130u, (ushort)c.S0);
            // Shifting left 16 and then arithmetic right 16 sign-extends the angle, so 0xFFC0
            // becomes -64.
            c.S0 = c.S0 << 16;
            c.S1 = (uint)((int)c.S0 >> 16);
            // The base point comes from the two 32-bit words 188 and 184 bytes before this entity.
            // They are held in S registers so they survive the rcos and rsin calls.
            c.S2 = _.ReadU32(c.S4 - 188u);
            c.S3 = _.ReadU32(c.S4 - 184u);
            c.A0 = c.S1;
            c.RA = 2149318728u;
            SoTN_main.rcos(c, m);
            // S0 still holds the angle in its top 16 bits, so a logical shift by 31 leaves 1 for a
            // negative angle and 0 otherwise. Adding that before the arithmetic shift halves
            // toward zero, so -3 gives -1 rather than -2.
            c.S0 = c.S0 >> 31;
            c.S1 = c.S1 + c.S0;
            c.A0 = (uint)((int)c.S1 >> 1);
            // The rcos result times 512 is added to the first base word and stored at +0. Then
            // rsin of the half angle times 128 is added to the second base word and stored at +4;
            // for example, an rsin result of 100 adds 12800.
            c.V0 = c.V0 << 9;
            c.S2 = c.S2 + c.V0;
            c.RA = 2149318752u;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 7;
            c.S3 = c.S3 + c.V0;
            _.WriteU32(c.S4, c.S2);
            _.WriteU32(c.S4 + 4u, c.S3);
            goto L2;
        L0:
            c.V0 = _.ReadU16(c.S4 + 46u);
            if (c.V0 != 0) {
                if (c.V0 != c.A0) {
                    goto L2;
                }
            } else {
                // On the first frame this sets byte +25 to 3, sets +26 and +28 to 256, clears +80
                // and +82, and moves the counter to 1.
                c.V1 = _.ReadU16(c.S4 + 46u);
                c.V0 = 3u;
                _.WriteU8(c.S4 + 25u, (byte)c.V0);
                c.V0 = 256u;
                _.WriteU16(c.S4 + 28u, (ushort)c.V0);
                _.WriteU16(c.S4 + 26u, (ushort)c.V0);
                _.WriteU16(c.S4 + 80u, (ushort)0);
                _.WriteU16(c.S4 + 82u, (ushort)0);
                c.V1 = c.V1 + 1u;
                _.WriteU16(c.S4 + 46u, (ushort)c.V1);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8440u;
            c.A1 = c.S4;
            c.RA = 2149318860u;
            AnimateEntity_rcat(c, m);
            // Subtracts 16 from +28 and stores the result in both +26 and +28. Starting from 256
            // it reaches 0 on the sixteenth call, counting the first, and the entity is then
            // destroyed.
            c.V0 = _.ReadU16(c.S4 + 28u);
            c.V0 = c.V0 - 16u;
            c.V1 = c.V0;
            // Only the low 16 bits are tested, because the subtraction ran on the full register.
            c.V0 = c.V0 << 16;
            _.WriteU16(c.S4 + 28u, (ushort)c.V1);
            if (c.V0 != 0u) {
                _.WriteU16(c.S4 + 26u, (ushort)c.V1);
                goto L2;
            }
            _.WriteU16(c.S4 + 26u, (ushort)c.V1);
        L1:
            c.A0 = c.S4;
            c.RA = 2149318900u;
            DestroyEntity_rcat(c, m);
        L2:
            c.RA = _.ReadU32(c.SP + 36u);
            c.S4 = _.ReadU32(c.SP + 32u);
            c.S3 = _.ReadU32(c.SP + 28u);
            c.S2 = _.ReadU32(c.SP + 24u);
            c.S1 = _.ReadU32(c.SP + 20u);
            c.S0 = _.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }

        /// <summary>
        /// Runs one frame of the entity passed in A0 and kept in S1, by the state at +44. State 0
        /// initializes and falls into 1, 1 grows the entity, 2 aims it, 3 moves it, and any other
        /// value returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityFrozenHalfThrownChunk(CpuContext c, IMemory m) {
            PSMemory _ = (PSMemory)m;
            c.SP = c.SP - 32u;
            _.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            _.WriteU32(c.SP + 24u, c.RA);
            _.WriteU32(c.SP + 16u, c.S0);
            c.V1 = _.ReadU16(c.S1 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0u) {
                        goto L5;
                    }
                } else {
                    // State 2 jumps to L0 and state 3 to L4; values from 4 up return.
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 3u;
                        goto L0;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0) {
                        goto L5;
                    }
                    goto L4;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4168u;
                c.RA = 2149319040u;
                InitializeEntity_rcat(c, m);
                // After initialization, byte +25 is set to 3 and the sizes at +26 and +28 are
                // cleared. The byte is then ORed with 4, so it ends as 7.
                c.V0 = 3u;
                _.WriteU8(c.S1 + 25u, (byte)c.V0);
                c.V0 = _.ReadU8(c.S1 + 25u);
                _.WriteU16(c.S1 + 28u, (ushort)0);
                _.WriteU16(c.S1 + 26u, (ushort)0);
                c.V0 = c.V0 | 4u;
                _.WriteU8(c.S1 + 25u, (byte)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8456u;
            c.A1 = c.S1;
            c.RA = 2149319084u;
            AnimateEntity_rcat(c, m);
            // Each frame adds 8 to +26 (mirrored to +28) and 16 to +30. The size is compared as a
            // signed 16-bit value, so growth from 0 reaches 256 on the 32nd frame, counting the
            // initializing one.
            c.V0 = _.ReadU16(c.S1 + 26u);
            c.V1 = _.ReadU16(c.S1 + 30u);
            c.V0 = c.V0 + 8u;
            _.WriteU16(c.S1 + 26u, (ushort)c.V0);
            c.A0 = (uint)(short)(_.ReadU16(c.S1 + 26u));
            c.V1 = c.V1 + 16u;
            _.WriteU16(c.S1 + 30u, (ushort)c.V1);
            c.A0 = (uint)((int)c.A0 < 256 ? 1 : 0);
            if (c.A0 != 0u) {
                _.WriteU16(c.S1 + 28u, (ushort)c.V0);
                goto L5;
            }
            // Once the size reaches 256 or more, byte +25 becomes 4, +22 becomes 33119, and L3
            // raises the state to 2.
            _.WriteU16(c.S1 + 28u, (ushort)c.V0);
            c.V0 = 4u;
            _.WriteU8(c.S1 + 25u, (byte)c.V0);
            c.V0 = _.ReadU16(c.S1 + 44u);
            c.V1 = 33119u;
            _.WriteU16(c.S1 + 22u, (ushort)c.V1);
            goto L3;
        L0:
            c.A0 = c.S1;
            c.A1 = 2147942400u;
            c.A1 = c.A1 + 13272u;
            c.V0 = 512u;
            _.WriteU16(c.S1 + 22u, (ushort)c.V0);
            c.RA = 2149319172u;
            GetAngleBetweenEntities_rcat(c, m);
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149319188u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // The rcos and rsin results are each multiplied by 40 using shifts and adds (x*4+x =
            // 5x, then ×8), so 1000 becomes 40000. They are stored at +8 and +12.
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 3;
            _.WriteU32(c.S1 + 8u, c.V1);
            c.RA = 2149319212u;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            // The halfword at +20 decides which sign +8 may keep. When it is 0, a negative +8 is
            // replaced by 40960; when it is non-zero, a positive +8 is replaced by -40960
            // (0xFFFF6000). Zero, and values already of the allowed sign, stay.
            c.V0 = _.ReadU16(c.S1 + 20u);
            c.V1 = c.V1 << 3;
            if (c.V0 == 0u) {
                _.WriteU32(c.S1 + 12u, c.V1);
            } else {
                _.WriteU32(c.S1 + 12u, c.V1);
                c.V0 = _.ReadU32(c.S1 + 8u);
                if ((int)(c.V0) <= 0) {
                    c.V0 = 4294901760u;
                    goto L2;
                }
                c.V0 = 4294901760u;
                c.V0 = c.V0 | 24576u;
                goto L1;
            }
            c.V0 = _.ReadU32(c.S1 + 8u);
            if ((int)(c.V0) >= 0) {
                c.V0 = 40960u;
                goto L2;
            }
            c.V0 = 40960u;
        L1:
            _.WriteU32(c.S1 + 8u, c.V0);
        L2:
            c.V0 = _.ReadU16(c.S1 + 44u);
        L3:
            c.V0 = c.V0 + 1u;
            _.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto L5;
        L4:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8456u;
            c.A1 = c.S1;
            c.RA = 2149319316u;
            AnimateEntity_rcat(c, m);
            c.RA = 2149319324u;
            MoveEntity_rcat(c, m);
            c.V0 = _.ReadU16(c.S1 + 30u);
            c.V0 = c.V0 + 64u;
            _.WriteU16(c.S1 + 30u, (ushort)c.V0);
        L5:
            c.RA = _.ReadU32(c.SP + 24u);
            c.S1 = _.ReadU32(c.SP + 20u);
            c.S0 = _.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Runs one frame of the entity passed in A0 and kept in S2. State 0 sets up a drawing
        /// element and falls into 1, which grows, rises and draws it. State 2 marks the element
        /// chain and starts a 512-frame countdown. State 3 spawns entities until the countdown
        /// ends, then destroys this entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityFrozenHalfBlizzard(CpuContext c, IMemory m) {
            PSMemory _ = (PSMemory)m;
            // The 104-byte frame holds outgoing stack arguments at +16 to +28, a rotation vector
            // at +32, a vector at +40, a matrix at +56, and saved registers from +88.
            c.SP = c.SP - 104u;
            _.WriteU32(c.SP + 96u, c.S2);
            c.S2 = c.A0;
            _.WriteU32(c.SP + 100u, c.RA);
            _.WriteU32(c.SP + 92u, c.S1);
            _.WriteU32(c.SP + 88u, c.S0);
            c.V1 = _.ReadU16(c.S2 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0u) {
                        goto L5;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 3u;
                        goto L2;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0) {
                        goto L5;
                    }
                    goto L3;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4180u;
                c.RA = 2149319472u;
                InitializeEntity_rcat(c, m);
                // After initialization, +26, +28 and +86 are cleared. A function pointer read from
                // a fixed table is then called with A0=4 and A1=65; its sign-extended 16-bit
                // result is an index, or -1.
                c.A0 = 4u;
                _.WriteU16(c.S2 + 28u, (ushort)0);
                _.WriteU16(c.S2 + 26u, (ushort)0);
                _.WriteU16(c.S2 + 86u, (ushort)0);
                c.V0 = 2147745792u;
                c.V0 = _.ReadU32(c.V0 - 14408u);
                c.A1 = 65u;
                c.RA = 2149319508u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                // A result of -1 sends the entity straight to DestroyEntity_rcat at L4.
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                    goto L4;
                }
                // The index is multiplied by 52 through shifts and adds (3i, ×4 = 12i, +i = 13i,
                // ×4 = 52i) and added to a fixed base, giving a 52-byte element. For example,
                // index 3 gives base+156.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S0 = c.V0 + c.V1;
                // The index is kept at +100 and the element address at +124, and bit 23 (0x800000)
                // is set in the word at +52. Fixed values are then written into the element, and
                // the entity's halfword at +36 is copied to element +38.
                c.V0 = _.ReadU32(c.S2 + 52u);
                c.V1 = 8388608u;
                _.WriteU32(c.S2 + 100u, c.A0);
                _.WriteU32(c.S2 + 124u, c.S0);
                c.V0 = c.V0 | c.V1;
                _.WriteU32(c.S2 + 52u, c.V0);
                c.V0 = 18u;
                _.WriteU16(c.S0 + 26u, (ushort)c.V0);
                c.V0 = 514u;
                _.WriteU16(c.S0 + 14u, (ushort)c.V0);
                c.V0 = 64u;
                _.WriteU8(c.S0 + 48u, (byte)c.V0);
                _.WriteU8(c.S0 + 24u, (byte)c.V0);
                c.V0 = 128u;
                _.WriteU8(c.S0 + 25u, (byte)c.V0);
                _.WriteU8(c.S0 + 13u, (byte)c.V0);
                c.V0 = 192u;
                _.WriteU8(c.S0 + 36u, (byte)0);
                _.WriteU8(c.S0 + 12u, (byte)0);
                _.WriteU8(c.S0 + 49u, (byte)c.V0);
                _.WriteU8(c.S0 + 37u, (byte)c.V0);
                c.V1 = _.ReadU16(c.S2 + 36u);
                c.V0 = 51u;
                _.WriteU16(c.S0 + 50u, (ushort)c.V0);
                _.WriteU16(c.S0 + 38u, (ushort)c.V1);
            }
            // The counter at +46 selects the phase of states 0 and 1: 0 grows, 1 rises at L0, and
            // any other value only draws.
            c.V1 = _.ReadU16(c.S2 + 46u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L1;
                }
                goto L0;
            }
            // Growth adds 128 to +26 (mirrored to +28) and 64 to +30 each frame. When the signed
            // size reaches 8192, 64 frames after starting from 0, the counter at +46 becomes 1;
            // drawing still runs that frame.
            c.V0 = _.ReadU16(c.S2 + 26u);
            c.V1 = _.ReadU16(c.S2 + 30u);
            c.V0 = c.V0 + 128u;
            _.WriteU16(c.S2 + 26u, (ushort)c.V0);
            c.A0 = (uint)(short)(_.ReadU16(c.S2 + 26u));
            c.V1 = c.V1 + 64u;
            _.WriteU16(c.S2 + 30u, (ushort)c.V1);
            c.A0 = (uint)((int)c.A0 < 8192 ? 1 : 0);
            if (c.A0 != 0u) {
                _.WriteU16(c.S2 + 28u, (ushort)c.V0);
                goto L1;
            }
            _.WriteU16(c.S2 + 28u, (ushort)c.V0);
            c.V0 = _.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            _.WriteU16(c.S2 + 46u, (ushort)c.V0);
            goto L1;
        L0:
            c.RA = 2149319756u;
            MoveEntity_rcat(c, m);
            c.V0 = _.ReadU32(c.S2 + 12u);
            c.V1 = _.ReadU16(c.S2 + 30u);
            c.V0 = c.V0 - 16384u;
            _.WriteU32(c.S2 + 12u, c.V0);
            c.V0 = _.ReadU16(c.S2 + 26u);
            c.V1 = c.V1 + 128u;
            _.WriteU16(c.S2 + 30u, (ushort)c.V1);
            c.V1 = (uint)(short)(_.ReadU16(c.S2 + 6u));
            c.V0 = c.V0 + 512u;
            c.V1 = (uint)((int)c.V1 < -96 ? 1 : 0);
            if (c.V1 == 0u) {
                _.WriteU16(c.S2 + 26u, (ushort)c.V0);
            } else {
                _.WriteU16(c.S2 + 26u, (ushort)c.V0);
                c.A0 = 2u;
                c.RA = 2149319812u;
                SetStep_rcat(c, m);
            }
        L1:
            c.A0 = 256u;
            c.RA = 2149319820u;
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = (uint)(short)(_.ReadU16(c.S2 + 2u));
            c.A1 = 128u;
            c.RA = 2149319832u;
            SoTN_main.SetGeomOffset(c, m);
            // Builds the vector (0, +30, 0) at SP+32 and turns it into a matrix at SP+56 with
            // RotMatrixYXZ, so +30 is the angle about the Y axis.
            c.A0 = c.SP + 32u;
            c.S0 = c.SP + 56u;
            _.WriteU16(c.SP + 32u, (ushort)0);
            c.V0 = _.ReadU16(c.S2 + 30u);
            c.A1 = c.S0;
            _.WriteU16(c.SP + 36u, (ushort)0);
            _.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.RA = 2149319864u;
            SoTN_main.RotMatrixYXZ(c, m);
            c.A0 = c.S0;
            // The vector at SP+40 first holds the translation (0, halfword +6 minus 128, 256) for
            // TransMatrix. It is then overwritten with (s, s, s) from +26 for ScaleMatrix, which
            // relies on TransMatrix having already stored the translation in the matrix.
            c.S1 = c.SP + 40u;
            c.A1 = c.S1;
            _.WriteU32(c.SP + 40u, 0u);
            c.V0 = (uint)(short)(_.ReadU16(c.S2 + 6u));
            c.V1 = 256u;
            _.WriteU32(c.SP + 48u, c.V1);
            c.V0 = c.V0 - 128u;
            _.WriteU32(c.SP + 44u, c.V0);
            c.RA = 2149319904u;
            SoTN_main.TransMatrix(c, m);
            c.V0 = (uint)(short)(_.ReadU16(c.S2 + 26u));
            _.WriteU32(c.SP + 40u, c.V0);
            c.V0 = (uint)(short)(_.ReadU16(c.S2 + 26u));
            c.A0 = c.S0;
            _.WriteU32(c.SP + 44u, c.V0);
            c.V0 = (uint)(short)(_.ReadU16(c.S2 + 26u));
            c.A1 = c.S1;
            _.WriteU32(c.SP + 48u, c.V0);
            c.RA = 2149319944u;
            SoTN_main.ScaleMatrix(c, m);
            // Both the rotation and the translation of the finished matrix are loaded before the
            // element chain is processed.
            c.A0 = c.S0;
            c.RA = 2149319952u;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 2149319960u;
            SoTN_main.SetTransMatrix(c, m);
            // Four table addresses 8 bytes apart go in A0–A3. The stack slots take the element, 2,
            // the element's next link from +0 and a fixed constant as the fifth to eighth
            // arguments.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8480u;
            c.A1 = 2149056512u;
            c.A1 = c.A1 + 8488u;
            c.V0 = 51u;
            c.S0 = _.ReadU32(c.S2 + 124u);
            c.A2 = 2149056512u;
            c.A2 = c.A2 + 8496u;
            c.V1 = _.ReadU32(c.S0 + 0u);
            c.A3 = 2149056512u;
            c.A3 = c.A3 + 8504u;
            // The element's halfword at +50 holds 51 only while UnkRecursivePrimFunc1_rcat runs.
            // Afterwards the element and each node of the chain starting at the returned pointer
            // get 8, following links at +0 until a null link.
            _.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.V0 = 2u;
            _.WriteU32(c.SP + 20u, c.V0);
            c.V0 = 528482304u;
            _.WriteU32(c.SP + 16u, c.S0);
            _.WriteU32(c.SP + 28u, c.V0);
            _.WriteU32(c.SP + 24u, c.V1);
            c.RA = 2149320036u;
            UnkRecursivePrimFunc1_rcat(c, m);
            c.V1 = c.V0;
            c.V0 = 8u;
            if (c.V1 == 0u) {
                _.WriteU16(c.S0 + 50u, (ushort)c.V0);
                goto L5;
            }
            _.WriteU16(c.S0 + 50u, (ushort)c.V0);
            _.WriteU16(c.V1 + 50u, (ushort)c.V0);
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = _.ReadU32(c.V1 + 0u);
                if (c.V1 == 0u) {
                    goto L5;
                }
                _.WriteU16(c.V1 + 50u, (ushort)c.V0);
            }
        L2:
            c.S0 = _.ReadU32(c.S2 + 124u);
            if (c.S0 == 0u) {
                c.V0 = 8u;
            } else {
                c.V0 = 8u;
                do {
                    Interrupts.Poll(c, m);
                    _.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.S0 = _.ReadU32(c.S0 + 0u);
                } while (c.S0 != 0u);
            }
            c.V0 = _.ReadU16(c.S2 + 44u);
            c.V1 = 512u;
            _.WriteU16(c.S2 + 128u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            _.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L5;
        L3:
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 13272u;
            c.V0 = 2147942400u;
            c.V0 = _.ReadU32(c.V0 + 13280u);
            if ((int)(c.V0) <= 0) {
                c.S1 = 4294967168u;
            } else {
                c.S1 = 4294967168u;
                c.S1 = 4294967232u;
            }
            if ((int)(c.V0) < 0) {
                c.S1 = c.S1 - 64u;
            }
            // When the low 4 bits of the countdown are 0, one id-38 entity is allocated from a
            // fixed slot range. It gets +6 = -32, +48 = 0, and +2 from an 8-entry halfword table
            // indexed by byte +134.
            c.V0 = _.ReadU16(c.S2 + 128u);
            c.V0 = c.V0 & 15u;
            if (c.V0 != 0) {
                c.A0 = c.S0 + 30080u;
            } else {
                c.A0 = c.S0 + 30080u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149320212u;
                AllocEntity_rcat(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 38u;
                } else {
                    c.A0 = 38u;
                    c.A1 = c.S0;
                    c.RA = 2149320232u;
                    CreateEntityFromCurrentEntity_rcat(c, m);
                    c.V0 = 4294967264u;
                    _.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    c.V0 = _.ReadU8(c.S2 + 134u);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = _.ReadU16(c.At + 8464u);
                    _.WriteU16(c.S0 + 48u, (ushort)0);
                    _.WriteU16(c.S0 + 2u, (ushort)c.V0);
                }
                // Byte +134 advances modulo 8 even when allocation fails, so 7 becomes 0.
                c.V0 = _.ReadU8(c.S2 + 134u);
                c.V0 = c.V0 + 1u;
                c.V0 = c.V0 & 7u;
                _.WriteU8(c.S2 + 134u, (byte)c.V0);
            }
            // Every frame of state 3 also tries to spawn another id-38 entity from a second range,
            // with +6 = -16, +48 = 1 and +2 = 2×Random_rcat()+S1. For example, 100 with S1 = -64
            // gives 136. EntityFrozenHalfFallingIce branches on the same offset +48.
            c.A0 = 2147942400u;
            c.A0 = c.A0 + 25304u;
            c.A1 = 2148007936u;
            c.A1 = c.A1 - 4136u;
            c.RA = 2149320316u;
            AllocEntity_rcat(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 38u;
            } else {
                c.A0 = 38u;
                c.A1 = c.S0;
                c.RA = 2149320336u;
                CreateEntityFromCurrentEntity_rcat(c, m);
                c.V0 = 4294967280u;
                _.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.RA = 2149320348u;
                Random_rcat(c, m);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.S1;
                _.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V0 = 1u;
                _.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
            // Every 32 frames of the countdown, starting with the first at 512, a function pointer
            // from a fixed table is called with A0=1902.
            c.V0 = _.ReadU16(c.S2 + 128u);
            c.V0 = c.V0 & 31u;
            if (c.V0 == 0u) {
                c.V0 = 2147745792u;
                c.V0 = _.ReadU32(c.V0 - 14372u);
                c.A0 = 1902u;
                c.RA = 2149320408u;
                Dispatcher.Call(c, m, c.V0);
            }
            // The countdown drops by 1 per frame, and the entity is destroyed when its low 16 bits
            // reach 0, after 512 frames of state 3.
            c.V0 = _.ReadU16(c.S2 + 128u);
            c.V0 = c.V0 - 1u;
            _.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                goto L5;
            }
        L4:
            c.A0 = c.S2;
            c.RA = 2149320444u;
            DestroyEntity_rcat(c, m);
        L5:
            c.RA = _.ReadU32(c.SP + 100u);
            c.S2 = _.ReadU32(c.SP + 96u);
            c.S1 = _.ReadU32(c.SP + 92u);
            c.S0 = _.ReadU32(c.SP + 88u);
            c.SP = c.SP + 104u;
        }

        /// <summary>
        /// Runs one frame of the entity passed in A0 and kept in S0. State 0 initializes and picks
        /// a setup by the halfword at +48, state 1 moves and animates, and state 2 only moves; both
        /// destroy the entity once it passes a limit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityFrozenHalfFallingIce(CpuContext c, IMemory m) {
            PSMemory _ = (PSMemory)m;
            c.SP = c.SP - 24u;
            _.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            _.WriteU32(c.SP + 20u, c.RA);
            c.V1 = _.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0u) {
                        goto L2;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) {
                        goto L2;
                    }
                    goto L0;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4192u;
                c.RA = 2149320564u;
                InitializeEntity_rcat(c, m);
                // When +48 is 0, byte +25 becomes 4 and the words at +8 and +12 get 32768 and
                // 262144, and the code falls into state 1 in the same call.
                c.V0 = _.ReadU16(c.S0 + 48u);
                if (c.V0 == 0u) {
                    c.V0 = 22u;
                } else {
                    // When +48 is non-zero, +86 becomes 22, byte +24 becomes 112, +60 is cleared,
                    // +8 and +12 get 49152 and 327680, and the state jumps to 2. The frame then
                    // ends without moving.
                    c.V0 = 22u;
                    _.WriteU16(c.S0 + 86u, (ushort)c.V0);
                    c.V0 = 112u;
                    _.WriteU8(c.S0 + 24u, (byte)c.V0);
                    c.V0 = 2u;
                    _.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    c.V0 = 49152u;
                    _.WriteU32(c.S0 + 8u, c.V0);
                    c.V0 = 327680u;
                    _.WriteU16(c.S0 + 60u, (ushort)0);
                    _.WriteU32(c.S0 + 12u, c.V0);
                    goto L2;
                }
                c.V0 = 4u;
                _.WriteU8(c.S0 + 25u, (byte)c.V0);
                c.V0 = 32768u;
                _.WriteU32(c.S0 + 8u, c.V0);
                c.V0 = 262144u;
                _.WriteU32(c.S0 + 12u, c.V0);
            }
            c.RA = 2149320656u;
            // State 1 moves, animates with the table at offset 8448, and adds 4096 to +12 and 32
            // to +30. For example, +12 goes from 262144 to 303104 after ten frames.
            MoveEntity_rcat(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8448u;
            c.A1 = c.S0;
            c.RA = 2149320672u;
            AnimateEntity_rcat(c, m);
            c.V0 = _.ReadU32(c.S0 + 12u);
            c.V1 = (uint)(short)(_.ReadU16(c.S0 + 6u));
            c.V0 = c.V0 + 4096u;
            _.WriteU32(c.S0 + 12u, c.V0);
            c.V0 = _.ReadU16(c.S0 + 30u);
            // V1 records whether the signed halfword at +6, read after MoveEntity_rcat, is below
            // 257. At L1 a false result destroys the entity.
            c.V1 = (uint)((int)c.V1 < 257 ? 1 : 0);
            c.V0 = c.V0 + 32u;
            _.WriteU16(c.S0 + 30u, (ushort)c.V0);
            goto L1;
        L0:
            c.RA = 2149320716u;
            MoveEntity_rcat(c, m);
            c.V0 = _.ReadU32(c.S0 + 12u);
            c.V1 = (uint)(short)(_.ReadU16(c.S0 + 6u));
            c.V0 = c.V0 + 4096u;
            c.V1 = (uint)((int)c.V1 < 257 ? 1 : 0);
            _.WriteU32(c.S0 + 12u, c.V0);
        L1:
            if (c.V1 == 0u) {
                c.A0 = c.S0;
                c.RA = 2149320752u;
                DestroyEntity_rcat(c, m);
            }
        L2:
            c.RA = _.ReadU32(c.SP + 20u);
            c.S0 = _.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
