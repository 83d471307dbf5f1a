/*
 * Runs one frame of a step-driven entity whose pointer arrives in A0 and stays in S2 until the
 * drawing pass. The u16 step at entity+44 selects, through a 24-entry address table, one case of a
 * switch, and every case that does not exit falls through to a shared drawing pass. The first case
 * allocates 36 linked primitives (2 + 2 + 32), fills a table of 32 x/y pairs with random values
 * and picks one of two start setups from bit 256 of entity+48. Later cases step counters at
 * entity+124, +128, +132, +136 and +144 and advance the step; the last one destroys the entity.
 * The drawing pass walks the primitive list from the index saved at entity+100, feeds those
 * counters into the first four primitives and moves the particle primitives only on frames where a
 * stack flag was set.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_dra
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityTeleport(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if m is not a PSMemory.
            PSMemory mem = (PSMemory)m;
            // Reserves a 72-byte frame: callee-saved registers go at SP+32..SP+68, SP+16 carries
            // the fifth argument to func_80124164 and SP+24 holds the particle-update flag.
            c.SP = c.SP - 72u;
            mem.WriteU32(c.SP + 40u, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 52u, c.S5);
            mem.WriteU32(c.SP + 68u, c.RA);
            mem.WriteU32(c.SP + 64u, c.FP);
            mem.WriteU32(c.SP + 60u, c.S7);
            mem.WriteU32(c.SP + 56u, c.S6);
            mem.WriteU32(c.SP + 48u, c.S4);
            mem.WriteU32(c.SP + 44u, c.S3);
            mem.WriteU32(c.SP + 36u, c.S1);
            mem.WriteU32(c.SP + 32u, c.S0);
            // Clears the particle-update flag. Only the case at L_80124688 sets it to 1, so on
            // every other frame the drawing pass takes the hide path instead of moving particles.
            mem.WriteU32(c.SP + 24u, 0u);
            c.V0 = mem.ReadU16(c.S2 + 48u);
            c.V1 = mem.ReadU16(c.S2 + 44u);
            // FP keeps bits 9..15 of entity+48 (mask 0xFE00). It is passed to func_80124164 on
            // each draw and compared with 0, 512 and 1024 in the case at L_80124744.
            c.FP = c.V0 & 65024u;
            // The step comes from a u16 read, so it is never negative, and the signed compare
            // limits the table index to 0..23; step 24 or above skips the switch and only draws.
            c.V0 = (uint)(((int)c.V1 < 24) ? 1u : 0u);
            c.S5 = 0u;
            if (c.V0 == 0) goto L_80124864;
            c.V0 = c.V1 << 2;
            c.At = 2148401152u;
            c.At = c.At + c.V0;
            // Each table word is 4 bytes, so step 3 reads the word 12 bytes past the table start.
            // The value read is a code address, matched below against the case labels.
            c.V0 = mem.ReadU32(c.At + 7636u);
            switch (c.V0)
            {
                case 2148680728u: goto L_80124418;
                case 2148681264u: goto L_80124630;
                case 2148681304u: goto L_80124658;
                case 2148681352u: goto L_80124688;
                case 2148681432u: goto L_801246D8;
                case 2148681476u: goto L_80124704;
                case 2148681540u: goto L_80124744;
                case 2148681644u: goto L_801247AC;
                case 2148681672u: goto L_801247C8;
                case 2148681704u: goto L_801247E8;
                case 2148681744u: goto L_80124810;
                case 2148681828u: goto L_80124864;
            }
            // A table address that matches no case is handed to the dispatcher, and the method
            // returns at once.
            Dispatcher.Call(c, m, c.V0);
            return;
L_80124418:
            c.A0 = 4u;
            c.A1 = 36u;
            c.RA = 2148680740u;
            AllocPrimitives(c, m);
            c.V1 = 4294967295u;
            mem.WriteU32(c.S2 + 100u, c.V0);
            if (c.V0 == c.V1) goto L_Exit;
            c.A2 = 0u;
            c.T2 = 192u;
            c.T1 = 240u;
            c.T0 = 1u;
            c.A3 = 509u;
            c.A1 = 57u;
            c.A0 = 0u;
            c.V1 = mem.ReadU32(c.S2 + 100u);
            c.V0 = 209780736u;
            mem.WriteU32(c.S2 + 52u, c.V0);
            // Turns the index into an address with a stride of 52: ((i*3)*4 + i)*4 = 52i, so index
            // 10 lands 520 bytes past the array base. The drawing pass repeats the same
            // computation.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S1 = c.V0 + c.V1;
// Sets up the first two primitives. The word at offset 0 of each is the next-primitive link,
// followed at the end of every iteration, so S1 ends on the third primitive; offset 8 gets 0 and
// then 192.
L_InitPrimLoop:
            Interrupts.Poll(c, m);
            mem.WriteU16(c.S1 + 8u, (ushort)(c.A0 & 0xFFFFu));
            c.A2 = c.A2 + 1u;
            c.V0 = (uint)(((int)c.A2 < 2) ? 1u : 0u);
            mem.WriteU8(c.S1 + 5u, 0);
            mem.WriteU8(c.S1 + 6u, 0);
            mem.WriteU8(c.S1 + 4u, 0);
            mem.WriteU16(c.S1 + 10u, 0);
            mem.WriteU8(c.S1 + 12u, (byte)c.T2);
            mem.WriteU8(c.S1 + 13u, (byte)c.T1);
            mem.WriteU8(c.S1 + 7u, (byte)c.T0);
            mem.WriteU16(c.S1 + 38u, (ushort)(c.A3 & 0xFFFFu));
            mem.WriteU16(c.S1 + 50u, (ushort)(c.A1 & 0xFFFFu));
            c.S1 = mem.ReadU32(c.S1);
            c.A0 = c.A0 + 192u;
            if (c.V0 != 0) goto L_InitPrimLoop;
            // Sets up primitives three and four with different values at +7, +38 and +50. A2 is
            // bumped before the loop, and the compare reads it before the second bump, so the body
            // runs twice (A2 = 1, then 2).
            c.A2 = 0u;
            c.A1 = 3u;
            c.A0 = 504u;
            c.V1 = 49u;
            c.A2 = c.A2 + 1u;
L_BlendPrimLoop:
            Interrupts.Poll(c, m);
            c.V0 = (uint)(((int)c.A2 < 2) ? 1u : 0u);
            mem.WriteU8(c.S1 + 7u, (byte)c.A1);
            mem.WriteU16(c.S1 + 38u, (ushort)(c.A0 & 0xFFFFu));
            mem.WriteU16(c.S1 + 50u, (ushort)(c.V1 & 0xFFFFu));
            c.S1 = mem.ReadU32(c.S1);
            c.A2 = c.A2 + 1u;
            if (c.V0 != 0) goto L_BlendPrimLoop;
            c.A2 = c.A2 + 1u;
            c.S0 = 0u;
// Fills the 32 remaining primitives and a table of 32 u16 pairs, with x at table+S0 and y 2 bytes
// later; S0 steps by 4 from 0 to 128.
L_ParticleInitLoop:
            Interrupts.Poll(c, m);
            c.RA = 2148680944u;
            SoTN_main.rand(c, m);
            // The multiply-high, add, shift and sign correction give a quotient q that is then
            // multiplied by 28 (((q<<3)-q)<<2) and subtracted from the random value. For a
            // non-negative rand result this leaves the remainder 0..27, so x = the global u16 at
            // +13274 plus -14..+13.
            c.V1 = 2454257664u;
            c.V1 = c.V1 | 9363u;
            long multTemp = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)multTemp;
            c.HI = (uint)(multTemp >> 32);
            c.A0 = (uint)(((int)c.V0) >> 31);
            c.V1 = c.HI;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)(((int)c.V1) >> 4);
            c.V1 = c.V1 - c.A0;
            c.A0 = c.V1 << 3;
            c.A0 = c.A0 - c.V1;
            c.A0 = c.A0 << 2;
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13274u);
            c.V0 = c.V0 - c.A0;
            c.V1 = c.V1 + c.V0;
            c.S4 = c.V1 - 14u;
            c.RA = 2148681012u;
            SoTN_main.rand(c, m);
            // y is 224 minus 0..63, so it lies in 161..224.
            c.V0 = c.V0 & 63u;
            c.V1 = 224u;
            c.S3 = c.V1 - c.V0;
            c.V0 = 442u;
            c.At = 2148794368u;
            c.At = c.At + c.S0;
            mem.WriteU16(c.At - 31844u, (ushort)(c.S4 & 0xFFFFu));
            c.At = 2148794368u;
            c.At = c.At + c.S0;
            mem.WriteU16(c.At - 31842u, (ushort)(c.S3 & 0xFFFFu));
            mem.WriteU16(c.S1 + 14u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 26u;
            mem.WriteU16(c.S1 + 26u, (ushort)(c.V0 & 0xFFFFu));
            mem.WriteU8(c.S1 + 6u, 0);
            mem.WriteU8(c.S1 + 18u, 0);
            mem.WriteU8(c.S1 + 5u, 0);
            c.RA = 2148681080u;
            // Stores a start delay of 1..32 in byte +17; the particle loop counts it down before
            // the particle starts moving.
            SoTN_main.rand(c, m);
            c.S0 = c.S0 + 4u;
            c.V0 = c.V0 & 31u;
            c.V0 = c.V0 + 1u;
            mem.WriteU8(c.S1 + 17u, (byte)c.V0);
            c.V0 = 496u;
            mem.WriteU16(c.S1 + 38u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 8u;
            mem.WriteU16(c.S1 + 50u, (ushort)(c.V0 & 0xFFFFu));
            // The loop ends after the 32nd particle, when S0 reaches 128, with S1 left past the
            // last primitive.
            c.V0 = (uint)(((int)c.S0 < 128) ? 1u : 0u);
            mem.WriteU8(c.S1 + 29u, 0);
            c.S1 = mem.ReadU32(c.S1);
            c.V1 = 16u;
            if (c.V0 != 0) goto L_ParticleInitLoop;
            // V1 still holds 16 from the last loop iteration, and both start setups store it.
            c.V0 = mem.ReadU16(c.S2 + 48u);
            c.A1 = 128u;
            mem.WriteU32(c.S2 + 124u, 0);
            mem.WriteU32(c.S2 + 128u, c.V1);
            c.V0 = c.V0 & 256u;
            // Bit 256 of entity+48 picks the start. When set, the code jumps straight to step 20
            // with +124 = 16, +128 = 256, +144 = 255, and sets S5 = 1 so this frame's draw clears
            // bit 8 on the first two primitives. When clear, it starts at step 1 with +124 = 1,
            // +128 = 16, +144 = 0.
            if (c.V0 == 0) goto L_InitOpen;
            mem.WriteU32(c.S2 + 136u, c.A1);
            c.S5 = 1u;
            c.A0 = 2235u;
            c.V0 = 256u;
            mem.WriteU32(c.S2 + 128u, c.V0);
            c.V0 = 255u;
            mem.WriteU32(c.S2 + 144u, c.V0);
            c.V0 = 20u;
            mem.WriteU32(c.S2 + 124u, c.V1);
            mem.WriteU32(c.S2 + 136u, c.A1);
            mem.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFFu));
            c.RA = 2148681204u;
            PlaySfx(c, m);
            goto L_80124864;
// Both start paths store 128 at +136 and draw in this same call after playing their sounds.
L_InitOpen:
            mem.WriteU32(c.S2 + 136u, c.A1);
            c.A0 = 1589u;
            c.V0 = 1u;
            mem.WriteU32(c.S2 + 124u, c.V0);
            c.V0 = 1u;
            mem.WriteU32(c.S2 + 144u, 0u);
            mem.WriteU32(c.S2 + 128u, c.V1);
            mem.WriteU32(c.S2 + 136u, c.A1);
            mem.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFFu));
            c.RA = 2148681248u;
            PlaySfx(c, m);
            c.A0 = 2234u;
            c.RA = 2148681256u;
            PlaySfx(c, m);
            goto L_80124864;
L_80124630:
            c.V0 = mem.ReadU32(c.S2 + 128u);
            c.V0 = c.V0 + 32u;
            mem.WriteU32(c.S2 + 128u, c.V0);
            c.V0 = (uint)(((int)c.V0 < 257) ? 1u : 0u);
            if (c.V0 != 0) goto L_80124864;
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V0 = c.V0 + 1u;
            goto L_SetState;
L_80124658:
            c.V0 = mem.ReadU32(c.S2 + 124u);
            c.V0 = c.V0 + 1u;
            mem.WriteU32(c.S2 + 124u, c.V0);
            c.V0 = (uint)(((int)c.V0 < 16) ? 1u : 0u);
            if (c.V0 != 0) goto L_80124864;
            c.V0 = 16u;
            mem.WriteU32(c.S2 + 124u, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V1 = 128u;
            mem.WriteU32(c.S2 + 132u, c.V1);
            goto L_NextState;
L_80124688:
            c.V0 = mem.ReadU32(c.S2 + 136u);
            c.T3 = 1u;
            mem.WriteU32(c.SP + 24u, c.T3);
            c.V0 = c.V0 + 4u;
            mem.WriteU32(c.S2 + 136u, c.V0);
            c.V0 = (uint)(((int)c.V0 < 256) ? 1u : 0u);
            if (c.V0 == 0)
            {
                c.V0 = 256u;
                mem.WriteU32(c.S2 + 136u, c.V0);
            }
            c.V0 = mem.ReadU32(c.S2 + 132u);
            c.V0 = c.V0 - 1u;
            mem.WriteU32(c.S2 + 132u, c.V0);
            if (c.V0 != 0) goto L_80124864;
            c.V0 = 33037u;
            c.At = 2147942400u;
            mem.WriteU16(c.At + 13294u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V0 = c.V0 + 1u;
            goto L_SetState;
L_801246D8:
            c.V0 = 33037u;
            c.At = 2147942400u;
            mem.WriteU16(c.At + 13294u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = mem.ReadU32(c.S2 + 124u);
            c.V0 = c.V0 - 1u;
            mem.WriteU32(c.S2 + 124u, c.V0);
            if ((int)c.V0 > 0) goto L_80124864;
            c.V0 = mem.ReadU16(c.S2 + 44u);
            mem.WriteU32(c.S2 + 124u, 0u);
            goto L_NextState;
L_80124704:
            c.V0 = 33037u;
            c.At = 2147942400u;
            mem.WriteU16(c.At + 13294u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = mem.ReadU32(c.S2 + 144u);
            c.V0 = c.V0 + 4u;
            mem.WriteU32(c.S2 + 144u, c.V0);
            c.V0 = (uint)(((int)c.V0 < 256) ? 1u : 0u);
            c.S5 = 1u;
            if (c.V0 != 0) goto L_80124864;
            c.V0 = 255u;
            mem.WriteU32(c.S2 + 144u, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V1 = 32u;
            mem.WriteU32(c.S2 + 132u, c.V1);
            goto L_NextState;
L_80124744:
            c.V0 = 33037u;
            c.At = 2147942400u;
            mem.WriteU16(c.At + 13294u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = mem.ReadU32(c.S2 + 132u);
            c.S5 = 1u;
            c.V0 = c.V0 - 1u;
            mem.WriteU32(c.S2 + 132u, c.V0);
            if (c.V0 != 0) goto L_80124864;
            mem.WriteU32(c.S2 + 144u, 0u);
            if (c.FP == 0)
            {
                c.V0 = 6u;
                c.At = 2148073472u;
                mem.WriteU32(c.At + 31896u, c.V0);
            }
            c.V0 = 512u;
            if (c.FP == c.V0)
            {
                c.V0 = 4u;
                c.At = 2148073472u;
                mem.WriteU32(c.At + 31896u, c.V0);
            }
            c.V0 = 1024u;
            if (c.FP == c.V0)
            {
                c.V0 = 5u;
                c.At = 2148073472u;
                mem.WriteU32(c.At + 31896u, c.V0);
            }
            goto L_80124864;
L_801247AC:
            c.S5 = 1u;
            c.V0 = 255u;
            mem.WriteU32(c.S2 + 144u, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V1 = 32u;
            mem.WriteU32(c.S2 + 132u, c.V1);
            goto L_NextState;
L_801247C8:
            c.V0 = mem.ReadU32(c.S2 + 132u);
            c.S5 = 1u;
            c.V0 = c.V0 - 1u;
            mem.WriteU32(c.S2 + 132u, c.V0);
            if (c.V0 != 0) goto L_80124864;
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V0 = c.V0 + 1u;
            goto L_SetState;
L_801247E8:
            c.V0 = mem.ReadU32(c.S2 + 144u);
            c.S5 = 1u;
            c.V0 = c.V0 - 4u;
            mem.WriteU32(c.S2 + 144u, c.V0);
            if ((int)c.V0 > 0) goto L_80124864;
            c.V0 = mem.ReadU16(c.S2 + 44u);
            mem.WriteU32(c.S2 + 144u, 0u);
// These are shared tails: L_NextState adds one to the step already in V0, and L_SetState stores V0
// as the new step.
L_NextState:
            c.V0 = c.V0 + 1u;
L_SetState:
            mem.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFFu));
            goto L_80124864;
L_80124810:
            c.V0 = mem.ReadU32(c.S2 + 124u);
            c.V0 = c.V0 - 1u;
            mem.WriteU32(c.S2 + 124u, c.V0);
            c.V0 = (uint)(((int)c.V0 < 2) ? 1u : 0u);
            if (c.V0 == 0) goto L_80124864;
            c.V1 = 4u;
            c.V0 = mem.ReadU16(c.S2 + 44u);
            mem.WriteU32(c.S2 + 124u, 0);
            mem.WriteU32(c.S2 + 132u, c.V1);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 1u;
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12092u, c.V0);
            c.A0 = 1590u;
            c.RA = 2148681812u;
            PlaySfx(c, m);
            c.A0 = c.S2;
            c.RA = 2148681820u;
            DestroyEntity_dra(c, m);
            goto L_Exit;
L_80124864:
            c.A1 = 2147942400u;
            c.A1 = c.A1 + 13274u;
            // S6 and S7 are read after the case has run, so the values written this frame are the
            // ones drawn.
            c.S6 = mem.ReadU32(c.S2 + 124u);
            c.S7 = mem.ReadU32(c.S2 + 128u);
            c.V0 = mem.ReadU16(c.A1);
            c.V1 = mem.ReadU32(c.S2 + 100u);
            c.A2 = 0u;
            mem.WriteU16(c.S2 + 2u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU16(c.A0 + 13278u);
            c.S1 = c.V0 + c.V1;
            mem.WriteU16(c.S2 + 6u, (ushort)(c.A0 & 0xFFFFu));
            c.S4 = (uint)(short)mem.ReadU16(c.A1);
            c.S3 = 2147942400u;
            c.S3 = (uint)(short)mem.ReadU16(c.S3 + 13278u);
// For the first two primitives, bytes +4..+6 all get the low byte of +144. Bit 8 of +50 is then
// set, and cleared again when S5 is nonzero, which happens only in the cases that set S5 this
// frame or the bit-256 start.
L_RenderLoop:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.S2 + 144u);
            c.V1 = mem.ReadU16(c.S1 + 50u);
            mem.WriteU8(c.S1 + 5u, (byte)c.V0);
            mem.WriteU8(c.S1 + 6u, (byte)c.V0);
            mem.WriteU8(c.S1 + 4u, (byte)c.V0);
            c.V0 = c.V1 | 8u;
            mem.WriteU16(c.S1 + 50u, (ushort)(c.V0 & 0xFFFFu));
            if (c.S5 == 0) goto L_RenderNext;
            c.V0 = c.V0 & 65527u;
            mem.WriteU16(c.S1 + 50u, (ushort)(c.V0 & 0xFFFFu));
L_RenderNext:
            c.S1 = mem.ReadU32(c.S1);
            c.A2 = c.A2 + 1u;
            c.V0 = (uint)(((int)c.A2 < 2) ? 1u : 0u);
            if (c.V0 != 0) goto L_RenderLoop;
            // The third and fourth primitives span from the centre S4 to S4 - S6 and to S4 + S6:
            // offsets 20 and 44 get S4, offsets 8 and 32 get the edge, so S4 = 128 with S6 = 16
            // gives 112 and 144. Each is passed to func_80124164 with A1 = +136, A2 = S3, A3 = S7
            // and FP in the stack slot at SP+16.
            c.V0 = c.S4 - c.S6;
            c.A0 = c.S1;
            mem.WriteU16(c.S1 + 44u, (ushort)(c.S4 & 0xFFFFu));
            c.A2 = c.S3;
            mem.WriteU16(c.S1 + 20u, (ushort)(c.S4 & 0xFFFFu));
            mem.WriteU16(c.S1 + 32u, (ushort)(c.V0 & 0xFFFFu));
            mem.WriteU16(c.S1 + 8u, (ushort)(c.V0 & 0xFFFFu));
            mem.WriteU32(c.SP + 16u, c.FP);
            c.S0 = c.S4;
            c.A1 = mem.ReadU32(c.S2 + 136u);
            c.A3 = c.S7;
            c.RA = 2148682020u;
            func_80124164(c, m);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = c.S4 + c.S6;
            c.A0 = c.S1;
            c.A2 = c.S3;
            mem.WriteU16(c.S1 + 44u, (ushort)(c.S0 & 0xFFFFu));
            mem.WriteU16(c.S1 + 20u, (ushort)(c.S0 & 0xFFFFu));
            mem.WriteU16(c.S1 + 32u, (ushort)(c.V0 & 0xFFFFu));
            mem.WriteU16(c.S1 + 8u, (ushort)(c.V0 & 0xFFFFu));
            mem.WriteU32(c.SP + 16u, c.FP);
            c.A3 = c.S7;
            c.A1 = mem.ReadU32(c.S2 + 136u);
            c.RA = 2148682068u;
            func_80124164(c, m);
            // Reads the flag set only by the case at L_80124688. S2 is reused from here as the
            // byte offset into the x column, because the entity pointer is not read again.
            c.T3 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.S1);
            c.S2 = 0u;
            if (c.T3 == 0) goto L_HideParticles;
            // S0 walks the y column (2 bytes after each x) in steps of 4 up to table+128, so the
            // loop covers 32 particles.
            c.S0 = 2148794368u;
            c.S0 = c.S0 - 31842u;
L_ParticleLoop:
            Interrupts.Poll(c, m);
            // Byte +5 holds each particle's state: 0 waits, 1 moves, and any other value is left
            // unchanged.
            c.V1 = mem.ReadU8(c.S1 + 5u);
            c.V0 = 1u;
            if (c.V1 == 0) goto L_ParticleCountdown;
            if (c.V1 == c.V0) goto L_ParticleMove;
            goto L_ParticleNext;
L_ParticleCountdown:
            c.V0 = mem.ReadU8(c.S1 + 17u);
            c.V0 = c.V0 - 1u;
            mem.WriteU8(c.S1 + 17u, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            if (c.V0 != 0) goto L_ParticleNext;
            c.V0 = mem.ReadU8(c.S1 + 5u);
            c.V0 = c.V0 + 1u;
            mem.WriteU8(c.S1 + 5u, (byte)c.V0);
            goto L_ParticleNext;
L_ParticleMove:
            c.At = 2148794368u;
            c.At = c.At + c.S2;
            c.A1 = (uint)(short)mem.ReadU16(c.At - 31844u);
            c.A2 = (uint)(short)mem.ReadU16(c.S0);
            c.A0 = c.S1;
            c.RA = 2148682196u;
            func_80119E78_dra(c, m);
            c.V1 = mem.ReadU16(c.S0);
            c.V1 = c.V1 - 16u;
            mem.WriteU16(c.S0, (ushort)(c.V1 & 0xFFFFu));
            if ((int)c.V0 >= 0) goto L_ParticleShow;
            c.V1 = mem.ReadU8(c.S1 + 5u);
            c.V0 = mem.ReadU16(c.S1 + 50u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 | 8u;
            mem.WriteU16(c.S1 + 50u, (ushort)(c.V0 & 0xFFFFu));
            mem.WriteU8(c.S1 + 5u, (byte)c.V1);
            goto L_ParticleNext;
L_ParticleShow:
            c.V0 = mem.ReadU16(c.S1 + 50u);
            c.V0 = c.V0 & 65527u;
            mem.WriteU16(c.S1 + 50u, (ushort)(c.V0 & 0xFFFFu));
L_ParticleNext:
            c.S1 = mem.ReadU32(c.S1);
            c.S0 = c.S0 + 4u;
            c.V0 = 2148794368u;
            c.V0 = c.V0 - 31714u;
            c.V0 = (uint)(((int)c.S0 < (int)c.V0) ? 1u : 0u);
            c.S2 = c.S2 + 4u;
            if (c.V0 != 0) goto L_ParticleLoop;
            goto L_Exit;
L_HideParticles:
            c.A2 = 0u;
L_HideLoop:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.S1 + 50u);
            c.A2 = c.A2 + 1u;
            c.V0 = c.V0 | 8u;
            mem.WriteU16(c.S1 + 50u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = (uint)(((int)c.A2 < 32) ? 1u : 0u);
            if (c.V0 != 0) goto L_HideLoop;
L_Exit:
            c.RA = mem.ReadU32(c.SP + 68u);
            c.FP = mem.ReadU32(c.SP + 64u);
            c.S7 = mem.ReadU32(c.SP + 60u);
            c.S6 = mem.ReadU32(c.SP + 56u);
            c.S5 = mem.ReadU32(c.SP + 52u);
            c.S4 = mem.ReadU32(c.SP + 48u);
            c.S3 = mem.ReadU32(c.SP + 44u);
            c.S2 = mem.ReadU32(c.SP + 40u);
            c.S1 = mem.ReadU32(c.SP + 36u);
            c.S0 = mem.ReadU32(c.SP + 32u);
            c.SP = c.SP + 72u;
        }
    }
}
