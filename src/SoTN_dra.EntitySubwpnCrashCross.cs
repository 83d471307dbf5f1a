/*
 * Two per-frame entity handlers that work on the register fields of CpuContext and on memory. Each
 * receives the entity address in A0, keeps it in a saved register, and reads and writes its fields
 * at fixed byte offsets. EntitySubwpnCrashCross steps a halfword state at entity +44 through
 * setup, growth, wait and spread handlers. On every frame it keeps the entity, it copies the
 * entity's size fields into its allocated 52-byte primitive record.
 * EntitySubwpnCrashCrossParticles allocates a primitive list, counts a lifetime at +124 down, and
 * re-arms, randomizes and advances the active list elements. Both destroy the entity when
 * allocation returns -1 or their end condition is met, then restore the saved registers.
 */
using System.Runtime.CompilerServices;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_dra
    {
        
        /// <summary>
        /// Runs one frame for the entity whose address arrives in A0. S1 holds that address
        /// throughout, and S0 and S2 are loaded with the constants 1 and 3, which serve as growth
        /// steps. S3 and S4 carry the right and left bounds from the wait and spread handlers into
        /// the shared drawing code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySubwpnCrashCross(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory) m;
            {
                // Reserves a 40-byte stack frame and saves S0–S4 and RA at fixed offsets; the
                // epilogue reads them back from the same offsets.
                c.SP = c.SP - 40;
                mem.WriteU32(c.SP + 20, c.S1);
                c.S1 = c.A0;
                // The entity address is moved into S1 first, so A0 and A1 can both carry 1 as
                // arguments to func_8010DFF0.
                c.A0 = 1;
                c.A1 = 1;
                mem.WriteU32(c.SP + 36, c.RA);
                mem.WriteU32(c.SP + 32, c.S4);
                mem.WriteU32(c.SP + 28, c.S3);
                mem.WriteU32(c.SP + 24, c.S2);
                mem.WriteU32(c.SP + 16, c.S0);
                // Before each call RA is loaded with the address just past the call site, as a
                // call-and-link would leave it.
                c.RA = 2148689884;
                func_8010DFF0(c, m);
                c.S2 = 3;
                // The state halfword is at +44. Values of 5 and above skip the handler table and
                // go straight to the drawing code with S0 = 1.
                c.V1 = mem.ReadU16((c.S1 + 44));
                c.V0 = (c.V1 < 5u) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.S0 = 1;
                    goto L_8019F4A8;
                }
                c.S0 = 1;
                // For states 0–4 the handler address is read from a word table at state × 4 bytes
                // past base + 7732, so state 2 reads base + 7740. The known addresses are then
                // mapped to the local labels.
                c.V0 = c.V1 << 2;
                c.At = 2148401152u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32((c.At + 7732));
                uint _switch_jump_tmp = c.V0;
                if (_switch_jump_tmp <= 2148690176u)
                {
                    if (_switch_jump_tmp == 2148689936u)
                    {
                        goto L_8019F224;
                    }
                    else if (_switch_jump_tmp == 2148690176u)
                    {
                        goto L_8019F2B0;
                    }
                }
                else
                {
                    if (_switch_jump_tmp == 2148690264u)
                    {
                        goto L_8019F2E8;
                    }
                    else if (_switch_jump_tmp == 2148690352u)
                    {
                        goto L_8019F3FC;
                    }
                    else if (_switch_jump_tmp == 2148690464u)
                    {
                        goto L_8019F424;
                    }
                }
                // A table value that matches none of the labels is invoked through
                // Dispatcher.Call, and this method returns immediately afterwards.
                Dispatcher.Call(c, m, c.V0);
                return;
                // Setup handler: calls AllocPrimitives with 4 and 1. The result is stored at +100
                // even when it fails, and a result of -1 sends the entity straight to
                // DestroyEntity_dra.
                L_8019F224:
                c.A0 = 4;
                c.A1 = 1;
                c.RA = 2148689948;
                AllocPrimitives(c, m);
                c.V1 = 4294967295u;
                if (c.V0 == c.V1)
                {
                    mem.WriteU32((c.S1 + 100), c.V0);
                    goto L_8019F428;
                }
                mem.WriteU32((c.S1 + 100), c.V0);
                c.A0 = c.S1;
                // Initial entity fields: word +52, halfword +6 = 120, halfword +36 = 194 and byte
                // +128 = 1. Byte +128 is later added to the left edge and grown by the horizontal
                // handler.
                c.V0 = 8388608u;
                mem.WriteU32((c.S1 + 52), c.V0);
                c.V0 = 120u;
                c.S0 = 1u;
                mem.WriteU16((c.S1 + 6), (ushort)c.V0);
                c.V0 = 194u;
                mem.WriteU8((c.S1 + 128), (byte)c.S0);
                mem.WriteU16((c.S1 + 36), (ushort)c.V0);
                c.RA = 2148690000;
                func_8011A290(c, m);
                // LoadImage receives two addresses, formed from one high base plus 1928 and plus
                // 1736.
                c.A0 = 2148204544u;
                c.A0 = c.A0 + 1928;
                c.A1 = 2148204544u;
                c.A1 = c.A1 + 1736;
                c.RA = 2148690024;
                SoTN_main.LoadImage(c, m);
                // The record address is base + index × 52, built with shifts and adds as ((i×3)×4
                // + i)×4. For index 2 this gives 6, 24, 26 and then 104 = 2 × 52.
                c.V1 = mem.ReadU32((c.S1 + 100));
                c.A0 = 1759;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652;
                c.A1 = c.V0 + c.V1;
                // Fills the fresh record. It writes 248 to bytes +13/+25/+37/+49, 48 to +24/+48
                // and 1 to +12/+36. Byte +42 gets 128, which the state-4 drawing later raises in
                // steps of 4. Halfword +26 gets 284 and +50 gets 49.
                c.V0 = 248u;
                mem.WriteU8((c.A1 + 49), (byte)c.V0);
                mem.WriteU8((c.A1 + 37), (byte)c.V0);
                mem.WriteU8((c.A1 + 25), (byte)c.V0);
                mem.WriteU8((c.A1 + 13), (byte)c.V0);
                c.V0 = 48u;
                mem.WriteU8((c.A1 + 48), (byte)c.V0);
                mem.WriteU8((c.A1 + 24), (byte)c.V0);
                c.V0 = 128u;
                mem.WriteU8((c.A1 + 42), (byte)c.V0);
                c.V0 = 284u;
                mem.WriteU16((c.A1 + 26), (ushort)c.V0);
                c.V0 = 49u;
                mem.WriteU8((c.A1 + 36), (byte)c.S0);
                mem.WriteU8((c.A1 + 12), (byte)c.S0);
                mem.WriteU16((c.A1 + 50), (ushort)c.V0);
                c.RA = 2148690132;
                // A0 still holds 1759 from before the record setup, so two sounds play in turn:
                // 1759, then 1590.
                PlaySfx(c, m);
                c.A0 = 1590;
                c.RA = 2148690140;
                PlaySfx(c, m);
                // Advances the state by one and writes 4 to a global halfword before falling into
                // the drawing code.
                c.V0 = mem.ReadU16((c.S1 + 44));
                c.V0 = c.V0 + 1;
                mem.WriteU16((c.S1 + 44), (ushort)c.V0);
                c.V0 = 4u;
                c.At = 2147942400u;
                mem.WriteU16((c.At + 12056), (ushort)c.V0);
                goto L_8019F4A8;
                // Vertical growth handler: halfword +126 grows by S2 (3) and byte +130 by S2 × 2
                // (6) each frame. Only the low byte of +126 is tested, so the phase ends on the
                // first frame that byte reads 112 or more.
                L_8019F2B0:
                c.V0 = mem.ReadU16((c.S1 + 126));
                c.A0 = c.S2 << 1;
                c.V0 = c.S2 + c.V0;
                mem.WriteU16((c.S1 + 126), (ushort)c.V0);
                c.V0 = mem.ReadU8((c.S1 + 130));
                c.V1 = mem.ReadU8((c.S1 + 126));
                c.V0 = c.V0 + c.A0;
                c.V1 = (c.V1 < 112u) ? 1u : 0u;
                if (c.V1 != 0)
                {
                    mem.WriteU8((c.S1 + 130), (byte)c.V0);
                    goto L_8019F4A8;
                }
                // When the phase ends, two factories are created from the entity. The first gets
                // argument 7 with the signed halfword at +178 shifted left 9, so 2 becomes 1024.
                // The second gets argument 8 with 0. Then the state advances.
                mem.WriteU8((c.S1 + 130), (byte)c.V0);
                c.A0 = c.S1;
                c.A2 = (uint)((short) mem.ReadU16((c.S1 + 178)));
                c.A1 = 7;
                c.A2 = c.A2 << 9;
                c.RA = 2148690236;
                CreateEntFactoryFromEntity_dra(c, m);
                c.A0 = c.S1;
                c.A1 = 8;
                c.A2 = 0u;
                c.RA = 2148690252;
                CreateEntFactoryFromEntity_dra(c, m);
                c.V0 = mem.ReadU16((c.S1 + 44));
                c.V0 = c.V0 + 1;
                goto L_8019F3A4;
                // Horizontal growth handler, gated on bit 0 of a global word. While that bit is
                // clear nothing changes and only the drawing runs. On each gated frame byte +128
                // grows by 2 and halfword +124 by 1.
                L_8019F2E8:
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32((c.V0 - 13928));
                c.V0 = c.V0 & 1;
                if (c.V0 == 0u)
                {
                    goto L_8019F4A8;
                }
                c.V1 = c.S0 << 1;
                c.V0 = mem.ReadU8((c.S1 + 128));
                c.V0 = c.V0 + c.V1;
                mem.WriteU8((c.S1 + 128), (byte)c.V0);
                c.V0 = mem.ReadU16((c.S1 + 124));
                c.V1 = mem.ReadU8((c.S1 + 128));
                c.V0 = c.S0 + c.V0;
                // Once byte +128 reaches 44, word +132 is loaded with 128 as a frame countdown and
                // the state advances. Both branches store +124 first. Starting from the 1 set at
                // setup, +128 reads 45 after 22 gated frames.
                c.V1 = (c.V1 < 44u) ? 1u : 0u;
                if (c.V1 != 0)
                {
                    mem.WriteU16((c.S1 + 124), (ushort)c.V0);
                    goto L_8019F4A8;
                }
                mem.WriteU16((c.S1 + 124), (ushort)c.V0);
                c.V0 = mem.ReadU16((c.S1 + 44));
                c.V1 = 128u;
                mem.WriteU32((c.S1 + 132), c.V1);
                c.V0 = c.V0 + 1;
                // Shared store of the incremented state for both growth handlers.
                L_8019F3A4:
                mem.WriteU16((c.S1 + 44), (ushort)c.V0);
                goto L_8019F4A8;
                // Wait handler: counts +132 down by one per frame. On the frame it reaches zero,
                // it computes the bounds, advances the state and plays sound 1583.
                L_8019F3FC:
                c.V0 = mem.ReadU32((c.S1 + 132));
                c.V0 = c.V0 - 1;
                if (c.V0 != 0u)
                {
                    mem.WriteU32((c.S1 + 132), c.V0);
                    goto L_8019F4A8;
                }
                mem.WriteU32((c.S1 + 132), c.V0);
                // Left bound S4 = x (+2) − half-width (+124), forced to 0 when negative as a
                // 16-bit value. Right bound S3 = x + half-width, forced to 255 when it is 256 or
                // more. For example, x 240 and width 30 give S4 = 210 and S3 = 270, which is
                // clamped to 255.
                c.A0 = mem.ReadU16((c.S1 + 2));
                c.V1 = mem.ReadU16((c.S1 + 124));
                c.V0 = c.A0 - c.V1;
                c.S4 = c.V0;
                c.V0 = c.V0 << 16;
                if ((int)c.V0 < 0)
                {
                    c.S4 = 0u;
                }
                c.V0 = c.A0 + c.V1;
                c.S3 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int) c.V0 < 256) ? 1u : 0u;
                c.A0 = 1583u;
                if (c.V0 == 0u)
                {
                    c.S3 = 255u;
                }
                c.V0 = mem.ReadU16((c.S1 + 44));
                c.V0 = c.V0 + 1;
                mem.WriteU16((c.S1 + 44), (ushort)c.V0);
                c.RA = 2148690456;
                PlaySfx(c, m);
                goto L_8019F4A8;
                // Spread handler: the half-width at +124 grows by 3 × (|x − 128| + 128) / 112,
                // using signed 16-bit x. The factor 3 comes from V1 = (1 << 1) | 1. At x = 128 the
                // step is 384/112 = 3; at x = 0 it is 768/112 = 6.
                L_8019F424:
                c.A0 = c.S0;
                c.V1 = c.A0 << 1;
                c.V0 = (uint)((short) mem.ReadU16((c.S1 + 2)));
                c.V1 = c.V1 | c.A0;
                c.V0 = c.V0 - 128;
                if ((int)c.V0 >= 0) goto L_8019F450;
                c.V0 = 0u - c.V0;
                L_8019F450:
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = c.V0 + 128;
                {
                    long _prod = (long)((int)(c.V1)) * (long)((int)(c.V0));
                    c.LO = (uint)(_prod);
                    c.HI = (uint)(_prod >> 32);
                }
                c.V0 = c.LO;
                // Divides the product by 112 without a divide instruction. It takes the high word
                // of a multiply with the combined constant, adds the dividend, shifts right by 6
                // and subtracts the sign bit. For 112 this gives -48 + 112 = 64, and 64 >> 6 = 1;
                // for 111 it gives 63 >> 6 = 0.
                c.V1 = 2454257664u;
                c.V1 = c.V1 | 9363;
                {
                    long _prod = (long)((int)(c.V0)) * (long)((int)(c.V1));
                    c.LO = (uint)(_prod);
                    c.HI = (uint)(_prod >> 32);
                }
                c.A0 = mem.ReadU16((c.S1 + 124));
                c.V1 = c.HI;
                c.V1 = c.V1 + c.V0;
                c.V1 = (uint)((int)c.V1 >> 6);
                c.V0 = (uint)((int)c.V0 >> 31);
                c.V1 = c.V1 - c.V0;
                c.V0 = mem.ReadU16((c.S1 + 2));
                c.V1 = c.V1 + c.A0;
                mem.WriteU16((c.S1 + 124), (ushort)c.V1);
                // New bounds from the grown half-width: S4 = x − width and S3 = x + width. The
                // entity is destroyed only when S3 is at least 385 and S4 is below -128, both
                // compared as signed 16-bit values; otherwise drawing continues.
                c.A0 = c.V0 - c.V1;
                c.V0 = c.V0 + c.V1;
                c.S3 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int) c.V0 < 385) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.S4 = c.A0;
                    goto L_8019F4A8;
                }
                c.S4 = c.A0;
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int) c.V0 < -128) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    goto L_8019F4A8;
                }
                // Destroy path, also taken when allocation failed. It skips the drawing code and
                // goes straight to the register restore.
                L_8019F428:
                c.A0 = c.S1;
                c.RA = 2148690624;
                DestroyEntity_dra(c, m);
                goto L_8019F4B4;
                // Drawing code, run after every handler that keeps the entity. Halfword +18 is
                // cleared and byte +71 takes the low byte of +126.
                L_8019F4A8:
                c.V0 = mem.ReadU8((c.S1 + 126));
                c.V1 = mem.ReadU16((c.S1 + 44));
                mem.WriteU16((c.S1 + 18), 0);
                mem.WriteU8((c.S1 + 71), (byte)c.V0);
                c.V0 = 4u;
                if (c.V1 != c.V0)
                {
                    goto L_8019F520;
                }
                // In state 4, byte +70 = (S3 − S4) / 2 and halfword +16 = (S3 + S4) / 2 − x, the
                // offset of the bounds' midpoint from x. For S4 = 0, S3 = 255 and x = 100, this
                // gives +70 = 127 and +16 = 27.
                c.A0 = c.S3 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.V1 = c.S4 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = c.A0 - c.V1;
                c.V0 = (uint)((int)c.V0 >> 1);
                c.V1 = c.V1 + c.A0;
                mem.WriteU8((c.S1 + 70), (byte)c.V0);
                c.V0 = mem.ReadU16((c.S1 + 2));
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V1 = c.V1 - c.V0;
                mem.WriteU16((c.S1 + 16), (ushort)c.V1);
                goto L_8019F540;
                // In the other states, +16 is cleared and the low byte of +124 is copied into +70.
                L_8019F520:
                c.V0 = mem.ReadU8((c.S1 + 124));
                mem.WriteU16((c.S1 + 16), 0);
                mem.WriteU8((c.S1 + 70), (byte)c.V0);
                // Rewrites the record for the index at +100. It stores x − width in +8 and +32,
                // and y (+6) − height (+126) in +10 and +22. It stores the first value plus byte
                // +128 in +20 and +44, and the second value plus byte +130 in +34 and +46.
                L_8019F540:
                c.A1 = 2148007936u;
                c.A1 = c.A1 + 28652;
                c.V1 = mem.ReadU32((c.S1 + 100));
                c.A0 = mem.ReadU16((c.S1 + 124));
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = mem.ReadU16((c.S1 + 2));
                c.A1 = c.V0 + c.A1;
                c.V1 = c.V1 - c.A0;
                mem.WriteU16((c.A1 + 32), (ushort)c.V1);
                mem.WriteU16((c.A1 + 8), (ushort)c.V1);
                c.V0 = mem.ReadU16((c.S1 + 6));
                c.V1 = mem.ReadU16((c.S1 + 126));
                c.V0 = c.V0 - c.V1;
                mem.WriteU16((c.A1 + 10), (ushort)c.V0);
                mem.WriteU16((c.A1 + 22), (ushort)c.V0);
                c.V0 = mem.ReadU16((c.A1 + 8));
                c.V1 = mem.ReadU8((c.S1 + 128));
                c.V0 = c.V0 + c.V1;
                mem.WriteU16((c.A1 + 44), (ushort)c.V0);
                mem.WriteU16((c.A1 + 20), (ushort)c.V0);
                c.V0 = mem.ReadU16((c.A1 + 10));
                c.V1 = mem.ReadU8((c.S1 + 130));
                c.V0 = c.V0 + c.V1;
                mem.WriteU16((c.A1 + 46), (ushort)c.V0);
                mem.WriteU16((c.A1 + 34), (ushort)c.V0);
                // State 4 only: byte +42 rises by 4 per frame while below 248, so from its setup
                // value of 128 it reaches 248 after 30 frames. The +8/+32 and +20/+44 pairs are
                // then replaced by S4 and S3, and +50 becomes 53. The value of +42 is copied to
                // eleven bytes at +4..+6, +16..+18, +28..+30 and +40..+41.
                c.V1 = mem.ReadU16((c.S1 + 44));
                c.V0 = 4u;
                if (c.V1 != c.V0)
                {
                    goto L_8019F614;
                }
                c.V0 = mem.ReadU8((c.A1 + 42));
                c.V0 = (c.V0 < 248u) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V1 = 53u;
                    goto L_8019F60C;
                }
                c.V1 = 53u;
                c.V0 = mem.ReadU8((c.A1 + 42));
                c.V0 = c.V0 + 4;
                mem.WriteU8((c.A1 + 42), (byte)c.V0);
                L_8019F60C:
                c.V0 = mem.ReadU8((c.A1 + 42));
                mem.WriteU16((c.A1 + 32), (ushort)c.S4);
                mem.WriteU16((c.A1 + 8), (ushort)c.S4);
                mem.WriteU16((c.A1 + 44), (ushort)c.S3);
                mem.WriteU16((c.A1 + 20), (ushort)c.S3);
                mem.WriteU16((c.A1 + 50), (ushort)c.V1);
                mem.WriteU8((c.A1 + 30), (byte)c.V0);
                mem.WriteU8((c.A1 + 18), (byte)c.V0);
                mem.WriteU8((c.A1 + 6), (byte)c.V0);
                mem.WriteU8((c.A1 + 41), (byte)c.V0);
                mem.WriteU8((c.A1 + 29), (byte)c.V0);
                mem.WriteU8((c.A1 + 17), (byte)c.V0);
                mem.WriteU8((c.A1 + 5), (byte)c.V0);
                mem.WriteU8((c.A1 + 40), (byte)c.V0);
                mem.WriteU8((c.A1 + 28), (byte)c.V0);
                mem.WriteU8((c.A1 + 16), (byte)c.V0);
                mem.WriteU8((c.A1 + 4), (byte)c.V0);
                // Halfword +36 of the entity (194 from setup) is copied to record +38 on every
                // drawing frame.
                L_8019F614:
                c.V0 = mem.ReadU16((c.S1 + 36));
                mem.WriteU16((c.A1 + 38), (ushort)c.V0);
                // Epilogue: restores RA and S0–S4 from the frame and releases its 40 bytes.
                L_8019F4B4:
                c.RA = mem.ReadU32((c.SP + 36));
                c.S4 = mem.ReadU32((c.SP + 32));
                c.S3 = mem.ReadU32((c.SP + 28));
                c.S2 = mem.ReadU32((c.SP + 24));
                c.S1 = mem.ReadU32((c.SP + 20));
                c.S0 = mem.ReadU32((c.SP + 16));
                c.SP = c.SP + 40;
                return;
            }
        }

        /// <summary>
        /// Runs one frame for a particle entity passed in A0 and kept in S0. Halfword +44 is 0 only
        /// on the first frame; after that, +124 is a lifetime counter and the primitive list rooted
        /// at the record index in +100 is updated. S1 walks the list, where the word at offset 0 of
        /// each element is the next pointer and a zero pointer ends the walk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySubwpnCrashCrossParticles(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory) m;
            {
                // Builds a 32-byte frame holding S0, S1 and RA; they are restored from the same
                // offsets at the end.
                c.SP = c.SP - 32;
                mem.WriteU32(c.SP + 16, c.S0);
                c.S0 = c.A0;
                c.V0 = mem.ReadU16((c.S0 + 44));
                mem.WriteU32(c.SP + 24, c.RA);
                mem.WriteU32(c.SP + 20, c.S1);
                if (c.V0 != 0)
                {
                    goto L_801A1428;
                }
                // First frame: calls AllocPrimitives with 4 and 64 and stores the result at +100.
                // A result of -1 destroys the entity at once. On success, +52 is set, the lifetime
                // +124 starts at 192 and the state advances, with no list work this frame.
                c.A0 = 4;
                c.A1 = 64;
                c.RA = 2148691060;
                AllocPrimitives(c, m);
                c.V1 = 4294967295u;
                if (c.V0 == c.V1)
                {
                    mem.WriteU32((c.S0 + 100), c.V0);
                    goto L_801A142C;
                }
                mem.WriteU32((c.S0 + 100), c.V0);
                c.V0 = 75497472u;
                mem.WriteU32((c.S0 + 52), c.V0);
                c.V0 = mem.ReadU16((c.S0 + 44));
                c.V1 = 192u;
                mem.WriteU16((c.S0 + 124), (ushort)c.V1);
                c.V0 = c.V0 + 1;
                mem.WriteU16((c.S0 + 44), (ushort)c.V0);
                goto L_801A1500;
                // Later frames decrement the lifetime and compare it as signed 16-bit. Reaching 0
                // destroys the entity, so a start of 192 allows 191 update frames.
                L_801A1428:
                c.V0 = mem.ReadU16((c.S0 + 124));
                c.V1 = c.V0 - 1u;
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 != 0)
                {
                    mem.WriteU16((c.S0 + 124), (ushort)c.V1);
                    goto L_801A146C;
                }
                mem.WriteU16((c.S0 + 124), (ushort)c.V1);
                L_801A142C:
                c.A0 = c.S0;
                c.RA = 2148691140;
                DestroyEntity_dra(c, m);
                goto L_801A1500;
                // Reached from the search below, with S1 on the first idle element. It re-arms
                // that element by setting byte +4 to 1 and clearing +16, so the update pass treats
                // it as new.
                L_801A1458:
                Interrupts.Poll(c, m);
                c.V0 = 1u;
                mem.WriteU8((c.S1 + 4), (byte)c.V0);
                mem.WriteU8((c.S1 + 16), 0);
                goto L_801A1414;
                // While 9 or more frames remain and the counter's low two bits are 0, which is
                // every fourth frame, the list is searched for the first element whose byte +4 is
                // 0. Only that one element is re-armed. With fewer than 9 frames left, or no idle
                // element, nothing is re-armed.
                L_801A146C:
                c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = c.V1 & 3;
                }
                else
                {
                    c.V0 = c.V1 & 3;
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU32((c.S0 + 100));
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V0 = 2148007936u;
                        c.V0 = c.V0 + 28652;
                        c.S1 = c.V1 + c.V0;
                        if (c.S1 != 0u)
                        {
                            do
                            {
                                Interrupts.Poll(c, m);
                                c.V0 = mem.ReadU8((c.S1 + 4));
                                if (c.V0 == 0u)
                                {
                                    goto L_801A1458;
                                }
                                c.S1 = mem.ReadU32(c.S1);
                            } while (c.S1 != 0u);
                        }
                    }
                }
                // Update pass over the whole list. Elements with byte +4 = 0 are skipped, and
                // Interrupts.Poll is called at each step of both walks.
                L_801A1414:
                c.V0 = mem.ReadU32((c.S0 + 100));
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;
                c.V0 = c.V0 + 28652;
                c.S1 = c.V1 + c.V0;
                if (c.S1 != 0u)
                {
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU8((c.S1 + 4));
                        if (c.V0 == 0u)
                        {
                            goto L_801A14F8;
                        }
                        // Byte +16 = 0 marks a newly armed element. It is randomized here, +16 is
                        // set to 1, and it is drawn in the same frame.
                        c.V0 = mem.ReadU8((c.S1 + 16));
                        if (c.V0 != 0u)
                        {
                            goto L_801A1554;
                        }
                        c.RA = 2148691352;
                        // S0 = rand & 63 (0–63). It later sets +41 = S0 / 4 + 4 (4–19) and +38 =
                        // S0 + a global halfword − 32.
                        SoTN_main.rand(c, m);
                        c.S0 = c.V0 & 63;
                        c.RA = 2148691360;
                        SoTN_main.rand(c, m);
                        // Computes rand % 237 without a divide. The quotient q comes from a
                        // multiply-high with the combined constant plus the value, shifted right
                        // 7, minus the sign. 237 × q is built as ((q×15)×4 − q)×4 + q. For a
                        // non-negative rand value, byte +5 becomes the remainder + 9, in the range
                        // 9–245.
                        c.V1 = 2319581184u;
                        c.V1 = c.V1 | 63601;
                        {
                            long _prod = (long)((int)(c.V0)) * (long)((int)(c.V1));
                            c.LO = (uint)(_prod);
                            c.HI = (uint)(_prod >> 32);
                        }
                        c.V1 = (uint)((int)c.V0 >> 31);
                        c.A0 = c.HI;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = (uint)((int)c.A0 >> 7);
                        c.A0 = c.A0 - c.V1;
                        c.V1 = c.A0 << 4;
                        c.V1 = c.V1 - c.A0;
                        c.V1 = c.V1 << 2;
                        c.V1 = c.V1 - c.A0;
                        c.V1 = c.V1 << 2;
                        c.V1 = c.V1 + c.A0;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 + 9;
                        mem.WriteU8((c.S1 + 5), (byte)c.V0);
                        c.RA = 2148691432;
                        SoTN_main.rand(c, m);
                        // Byte +17 starts at 240 or 208, because -16 minus 0 or 32 is truncated to
                        // a byte.
                        c.V0 = c.V0 & 32;
                        c.V1 = 4294967280u;
                        c.V1 = c.V1 - c.V0;
                        c.V0 = 432u;
                        mem.WriteU16((c.S1 + 14), (ushort)c.V0);
                        c.V0 = 26u;
                        mem.WriteU16((c.S1 + 26), (ushort)c.V0);
                        c.V0 = c.S0;
                        c.V0 = c.V0 >> 2;
                        mem.WriteU8((c.S1 + 17), (byte)c.V1);
                        mem.WriteU8((c.S1 + 6), 0);
                        mem.WriteU8((c.S1 + 18), 0);
                        c.A0 = 2147942400u;
                        c.A0 = mem.ReadU16((c.A0 + 13308));
                        c.V1 = mem.ReadU8((c.S1 + 16));
                        c.V0 = c.V0 + 4;
                        mem.WriteU16((c.S1 + 50), 0);
                        mem.WriteU8((c.S1 + 41), (byte)c.V0);
                        c.V1 = c.V1 + 1;
                        c.S0 = c.S0 + c.A0;
                        c.S0 = c.S0 - 32;
                        mem.WriteU16((c.S1 + 38), (ushort)c.S0);
                        mem.WriteU8((c.S1 + 16), (byte)c.V1);
                        goto L_801A1670;
                        // For an active element, byte +17 drops by +41 each frame. The element is
                        // retired (+50 = 8, +4 = 0) at once when byte +6 is 6 or more, otherwise
                        // when +17 falls below 24. A start of 240 with a step of 4 drops below 24,
                        // to 20, after 55 frames.
                        L_801A1554:
                        c.V0 = mem.ReadU8((c.S1 + 17));
                        c.A0 = mem.ReadU8((c.S1 + 41));
                        c.V1 = mem.ReadU8((c.S1 + 6));
                        c.V0 = c.V0 - c.A0;
                        c.V1 = (c.V1 < 6u) ? 1u : 0u;
                        if (c.V1 == 0)
                        {
                            mem.WriteU8((c.S1 + 17), (byte)c.V0);
                        }
                        else
                        {
                            mem.WriteU8((c.S1 + 17), (byte)c.V0);
                            c.V0 = mem.ReadU8((c.S1 + 17));
                            c.V0 = (c.V0 < 24u) ? 1u : 0u;
                            if (c.V0 == 0)
                            {
                                goto L_801A1670;
                            }
                        }
                        c.V0 = 8u;
                        mem.WriteU16((c.S1 + 50), (ushort)c.V0);
                        mem.WriteU8((c.S1 + 4), 0);
                        // Elements still active are passed to func_80119E78_dra together with
                        // bytes +5 and +17; retired elements are skipped.
                        L_801A1670:
                        c.V0 = mem.ReadU8((c.S1 + 4));
                        if (c.V0 == 0u)
                        {
                            goto L_801A14F8;
                        }
                        c.A1 = mem.ReadU8((c.S1 + 5));
                        c.A2 = mem.ReadU8((c.S1 + 17));
                        c.A0 = c.S1;
                        c.RA = 2148691620;
                        func_80119E78_dra(c, m);
                        // Moves to the next element through the word at offset 0.
                        L_801A14F8:
                        c.S1 = mem.ReadU32(c.S1);
                    } while (c.S1 != 0u);
                }
                // Common exit, also reached after DestroyEntity_dra.
                L_801A1500:
                c.RA = mem.ReadU32((c.SP + 24));
                c.S1 = mem.ReadU32((c.SP + 20));
                c.S0 = mem.ReadU32((c.SP + 16));
                c.SP = c.SP + 32;
                return;
            }
        }
    }
}
