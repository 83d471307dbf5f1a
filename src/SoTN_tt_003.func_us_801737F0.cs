/*
 * Runs one frame of an entity whose pointer arrives in A0. A stage counter at offset 0x2C moves it
 * through primitive setup, a growth phase and a hold, and then a hand-off. Every frame it first
 * copies two words from the entity whose pointer sits at 0x8C, so it tracks that entity's
 * position. Stage 0 gets two linked primitives from the allocator stored in the game state. Stage
 * 1 grows a size value by 8 per frame, and stage 2 waits on a frame counter before creating an
 * event entity and destroying itself. While alive, each frame it advances an angle, lays out one
 * rotating quad and one shrinking square around an offset centre, and sets their colours.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_tt_003 {
        // Entity that follows its parent and draws a pair of spinning, fading quads.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801737F0(CpuContext c, IMemory m) {
            const uint GameStatePointerAddress = 0x8003C7B8u;
            const uint PrimitiveBufferAddress = 0x80086FECu;
            const uint PrimitiveSize = 0x34u;
            const uint DestroyEntityAddress = 0x801778F8u;

            PSMemory a = (PSMemory)(object)m;

            // Emulates a signed 32×32 multiply: both operands are read as signed ints and the
            // 64-bit product is split into LO and HI. LO is returned, so negative factors such as
            // -A3 give the right low word.
            uint Multiply(uint x, uint y) {
                long product = (long)(int)x * (int)y;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                return c.LO;
            }

            // The arithmetic shift by 12 divides by 4096 and rounds toward negative infinity, so
            // -12289 gives -4.
            static uint Fixed(uint value) => (uint)((int)value >> 12);

            // Writes the same value to every colour channel of the four vertices.
            void SetColor(uint prim, byte value) {
                // Vertices are 12 bytes apart from prim+4, so the channels land at 4–6, 16–18,
                // 28–30 and 40–42, just before the coordinate pairs at 8, 20, 32 and 44.
                for (int channel = 2; channel >= 0; channel--) {
                    for (int vertex = 3; vertex >= 0; vertex--) {
                        a.WriteU8(prim + 4u + (uint)(vertex * 12 + channel), value);
                    }
                }
            }

            // Half-width of the second square: size 0 gives 32, size 128 gives 16 and size 256
            // gives 0.
            uint Inset() => (uint)((256 - (short)a.ReadU16(c.S0 + 0x7Eu)) / 8);

            // A0 must carry the entity pointer; both callers then clear draw so no primitive is
            // written after the entity is destroyed.
            void DestroySelf() {
                c.A0 = c.S0;
                c.RA = 0x80173A6Cu;
                Dispatcher.Call(c, m, DestroyEntityAddress);
            }

            // Uses a 40-byte frame. S0 holds the entity for the whole call and S1 is overwritten
            // with the sine while drawing, so both are saved along with RA.
            c.SP -= 40u;
            a.WriteU32(c.SP + 24u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 32u, c.RA);
            a.WriteU32(c.SP + 28u, c.S1);

            // Follow the parent entity's position.
            c.V0 = a.ReadU32(c.S0 + 0x8Cu);
            // Both reads fetch the same pointer; words 0 and 4 of the followed entity are copied
            // here, and the stage counter is read in between.
            c.V1 = a.ReadU32(c.S0 + 0x8Cu);
            a.WriteU32(c.S0, a.ReadU32(c.V0));
            c.V0 = a.ReadU32(c.V1 + 4u);
            c.V1 = a.ReadU16(c.S0 + 0x2Cu);
            a.WriteU32(c.S0 + 4u, c.V0);

            bool draw = true;
            uint step = c.V1;
            if (step == 0u) {
                // Allocate two primitives through the game state's allocator.
                c.A0 = 4u;
                c.V0 = a.ReadU32(GameStatePointerAddress);
                c.A1 = 2u;
                c.RA = 0x80173870u;
                Dispatcher.Call(c, m, c.V0);
                // The allocator's result is sign-extended from 16 bits so a failure value of -1
                // equals uint.MaxValue; the result is stored at 0x64 either way.
                c.V0 = (uint)(short)c.V0;
                c.V1 = uint.MaxValue;
                a.WriteU32(c.S0 + 0x64u, c.V0);
                if (c.V0 == c.V1) {
                    DestroySelf();
                    draw = false;
                } else {
                    a.WriteU32(c.S0 + 0x34u, 0x04800000u);
                    // The stored index picks a 0x34-byte slot in the primitive buffer; both
                    // primitives take the entity's value at 0x24 plus one.
                    uint prim = PrimitiveBufferAddress + a.ReadU32(c.S0 + 0x64u) * PrimitiveSize;
                    a.WriteU16(prim + 26u, 26);
                    a.WriteU16(prim + 14u, 327);
                    uint priority = a.ReadU16(c.S0 + 0x24u) + 1u;
                    a.WriteU16(prim + 50u, 53);
                    a.WriteU8(prim + 36u, 224);
                    a.WriteU8(prim + 12u, 224);
                    a.WriteU8(prim + 48u, 255);
                    a.WriteU8(prim + 24u, 255);
                    a.WriteU8(prim + 25u, 128);
                    a.WriteU8(prim + 13u, 128);
                    a.WriteU8(prim + 49u, 159);
                    a.WriteU8(prim + 37u, 159);
                    SetColor(prim, 128);
                    a.WriteU16(prim + 38u, (ushort)priority);

                    // A primitive's first word links to the next one, so the second allocated
                    // primitive is reached through it rather than by index.
                    prim = a.ReadU32(prim);
                    a.WriteU16(prim + 26u, 26);
                    a.WriteU16(prim + 14u, 327);
                    priority = a.ReadU16(c.S0 + 0x24u) + 1u;
                    a.WriteU16(prim + 50u, 1077);
                    a.WriteU16(prim + 38u, (ushort)priority);
                    a.WriteU8(prim + 36u, 0);
                    a.WriteU8(prim + 48u, 63);
                    a.WriteU8(prim + 24u, 63);
                    a.WriteU8(prim + 12u, 0);
                    a.WriteU8(prim + 25u, 192);
                    a.WriteU8(prim + 13u, 192);
                    a.WriteU8(prim + 49u, 255);
                    a.WriteU8(prim + 37u, 255);

                    // Size, flash level and angle start at zero; the counter at 0x80 is not
                    // cleared.
                    c.V0 = a.ReadU16(c.S0 + 0x2Cu);
                    a.WriteU16(c.S0 + 0x7Cu, 0);
                    a.WriteU16(c.S0 + 0x7Eu, 0);
                    a.WriteU16(c.S0 + 0x82u, 0);
                    c.V0 += 1u;
                    a.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
                }
            } else if (step == 1u) {
                // Grow the quads; every tenth frame raise the flash level up to 2.
                c.V0 = a.ReadU16(c.S0 + 0x80u) + 1u;
                a.WriteU16(c.S0 + 0x80u, (ushort)c.V0);
                // The signed 16-bit count raises the level on each multiple of 10 until it reaches
                // 2, where it then stays.
                if ((short)c.V0 % 10 == 0) {
                    c.V1 = (uint)(short)a.ReadU16(c.S0 + 0x7Cu);
                    if ((int)c.V1 < 2) {
                        a.WriteU16(c.S0 + 0x7Cu, (ushort)(c.V1 + 1u));
                    }
                }
                c.V0 = a.ReadU16(c.S0 + 0x7Eu) + 8u;
                a.WriteU16(c.S0 + 0x7Eu, (ushort)c.V0);
                // From 0, thirty-two steps of +8 reach 256 and move to stage 2, after which the
                // size stays at 256.
                if ((short)c.V0 >= 256) {
                    c.V0 = a.ReadU16(c.S0 + 0x2Cu) + 1u;
                    a.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
                }
            } else if (step == 2u) {
                // Hold for a while, then hand over to the follow-up event.
                c.V0 = a.ReadU16(c.S0 + 0x80u) + 1u;
                a.WriteU16(c.S0 + 0x80u, (ushort)c.V0);
                c.A0 = c.S0;
                // The counter carries over from stage 1, so the hold ends when the combined count
                // reaches 51, not 51 frames after entering this stage.
                if ((short)c.V0 >= 51) {
                    c.A1 = 221u;
                    c.A2 = 0u;
                    c.RA = 0x80173A64u;
                    CreateEventEntity_tt_003(c, m);
                    DestroySelf();
                    draw = false;
                }
            }

            if (draw) {
                // The angle uses 4096 units per turn, so adding 0x400 is a quarter turn per frame
                // and the mask wraps it: 0xC00 + 0x400 becomes 0.
                c.A0 = (a.ReadU16(c.S0 + 0x82u) + 0x400u) & 0xFFFu;
                a.WriteU16(c.S0 + 0x82u, (ushort)c.A0);
                c.RA = 0x80173A8Cu;
                SoTN_main.rsin(c, m);
                // rsin and rcos both return in V0, so the sine is kept in S1 before the cosine
                // call.
                c.A0 = (uint)(short)a.ReadU16(c.S0 + 0x82u);
                c.S1 = c.V0;
                c.RA = 0x80173A98u;
                SoTN_main.rcos(c, m);
                c.T5 = c.V0;

                // Centre of the quads, offset by facing.
                c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
                // A non-zero value at 0x14 puts the centre 6 to the right, otherwise 6 to the
                // left, of the high halfword of the first copied word.
                c.T6 = a.ReadU16(c.S0 + 0x14u) != 0 ? c.A0 + 6u : c.A0 - 6u;
                c.V1 = a.ReadU32(c.S0 + 0x64u);
                // The radius factor is size / 16, which runs from 0 to 16 as the size goes from 0
                // to 256.
                c.A3 = (uint)((short)a.ReadU16(c.S0 + 0x7Eu) / 16);
                c.A0 = (uint)(short)a.ReadU16(c.S0 + 6u);
                c.T4 = PrimitiveBufferAddress + c.V1 * PrimitiveSize;
                c.T7 = c.A0 - 12u;

                // Rotated corners of the first quad.
                c.T0 = c.T5 - c.S1;
                c.T3 = c.S1 + c.T5;
                c.V0 = 0u - c.A3;
                c.A1 = Multiply(c.T0, c.V0);
                c.A2 = Multiply(c.T3, c.V0);
                c.T1 = Multiply(c.T5, c.A3);
                c.V1 = Multiply(c.S1, c.V0);
                c.T2 = Multiply(c.S1, c.A3);
                c.A0 = Multiply(c.T5, c.V0);
                c.A1 = c.T6 + Fixed(c.A1);
                a.WriteU16(c.T4 + 8u, (ushort)c.A1);
                c.A2 = c.T7 + Fixed(c.A2);
                a.WriteU16(c.T4 + 10u, (ushort)c.A2);
                c.V0 = c.T6 + Fixed(c.T1 - c.V1);
                c.V1 = c.T7 + Fixed(c.V1 + c.T1);
                a.WriteU16(c.T4 + 20u, (ushort)c.V0);
                a.WriteU16(c.T4 + 34u, (ushort)c.V1);
                c.A1 = Multiply(c.T0, c.A3);
                c.V0 = c.T7 + Fixed(c.T2 + c.A0);
                c.A0 = c.T6 + Fixed(c.A0 - c.T2);
                a.WriteU16(c.T4 + 22u, (ushort)c.V0);
                a.WriteU16(c.T4 + 32u, (ushort)c.A0);
                c.A1 = c.T6 + Fixed(c.A1);
                a.WriteU16(c.T4 + 44u, (ushort)c.A1);
                c.V0 = c.T7 + Fixed(Multiply(c.T3, c.A3));
                a.WriteU16(c.T4 + 46u, (ushort)c.V0);

                // First quad blinks, second fades in with the size.
                c.V0 = (a.ReadU16(c.S0 + 0x80u) & 1u) << 7;
                SetColor(c.T4, (byte)c.V0);
                c.V1 = (uint)a.ReadU16(c.S0 + 0x7Eu) << 16;
                c.T4 = a.ReadU32(c.T4);
                // The sign bit is added before halving so a negative size rounds toward zero; size
                // 256 gives 128, so the second quad brightens from 0 to 128 as it grows.
                c.V0 = ((uint)((int)c.V1 >> 16) + (c.V1 >> 31)) >> 1;
                SetColor(c.T4, (byte)c.V0);

                // Second quad is an axis-aligned square that shrinks as the size grows.
                c.V1 = 256u;
                // The left edge goes to the vertices at 8 and 32, the right edge to 20 and 44, the
                // top to 10 and 22, and the bottom to 34 and 46.
                c.V0 = c.T6 - Inset();
                a.WriteU16(c.T4 + 32u, (ushort)c.V0);
                a.WriteU16(c.T4 + 8u, (ushort)c.V0);
                c.V0 = c.T6 + Inset();
                a.WriteU16(c.T4 + 44u, (ushort)c.V0);
                a.WriteU16(c.T4 + 20u, (ushort)c.V0);
                c.V0 = c.T7 - Inset();
                a.WriteU16(c.T4 + 22u, (ushort)c.V0);
                a.WriteU16(c.T4 + 10u, (ushort)c.V0);
                c.V0 = c.T7 + Inset();
                a.WriteU16(c.T4 + 46u, (ushort)c.V0);
                a.WriteU16(c.T4 + 34u, (ushort)c.V0);
            }

            // Restores the registers saved on entry on every path, including after a destroy.
            c.RA = a.ReadU32(c.SP + 32u);
            c.S1 = a.ReadU32(c.SP + 28u);
            c.S0 = a.ReadU32(c.SP + 24u);
            c.SP += 40u;
        }
    }
}
