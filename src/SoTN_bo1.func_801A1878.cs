/*
 * Runs one frame of a step-driven behaviour for the entity whose address arrives in A0, emulated
 * over CpuContext registers and PSMemory. The step halfword at entity+44 picks a body, and most
 * bodies then branch on a sub-step halfword at +46. Each body moves the entity, spawns children or
 * calls helpers, and then reaches a shared tail that advances a two-bit index at +152 and clamps X
 * and Y against limits offset by two global halfwords. Steps change only through calls to
 * 0x801A95F8 with a step number in A0, because this method never writes +44 itself. Global words
 * 3284 to 3300 of the 2149056512 block hold flags and counts shared with other routines, and the
 * halfword at +128 serves as a per-step frame timer.
 */
using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo1
    {
        /// <summary>
        /// Needs the entity address in A0. It is copied to S3 and used as the base for every entity
        /// field below, and the shared exit restores RA and S0 to S4 from the 48-byte frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A1878(CpuContext c, IMemory m0)
        {
            // A direct cast, so an IMemory that is not a PSMemory throws InvalidCastException
            // here.
            PSMemory m = (PSMemory)m0;
            // Global flag word 3288 is read before the frame is set up. Only its 0x100 bit is
            // tested here, and step 0 later clears the whole word.
            c.V0 = 2149056512u;
            c.V0 = m.ReadU32(c.V0 + 3288);

            // Reserves 48 bytes. The saves go at offsets 24 to 44, and the exit adds the same 48
            // back.
            c.SP -= 0x30;

            m.WriteU32(c.SP + 36, c.S3);
            // S3 keeps the entity address for the whole call, since A0 is reloaded for every
            // helper argument.
            c.S3 = c.A0;
            m.WriteU32(c.SP + 44, c.RA);
            m.WriteU32(c.SP + 40, c.S4);
            m.WriteU32(c.SP + 32, c.S2);
            m.WriteU32(c.SP + 28, c.S1);

            c.V0 &= 0x100;
            // With bit 0x100 set in global 3288, entity +60 is forced to 3 for this frame;
            // otherwise +60 is left alone. S0 is saved on both paths so the exit can restore it
            // either way.
            if (c.V0 == 0) goto L_801A18C8;

            m.WriteU32(c.SP + 24, c.S0);
            
            c.V0 = 3;
            m.WriteU16(c.S3 + 60, (ushort)c.V0);
            
            goto L_801A18D4;

        L_801A18C8:
            m.WriteU32(c.SP + 24, c.S0);
        L_801A18D4:
            c.V0 = m.ReadU32(c.S3 + 52);
            c.V0 &= 0x100;
            if (c.V0 == 0) goto L_801A1924;
            
            c.V0 = m.ReadU16(c.S3 + 44);
            c.V0 = (uint)(c.V0 < 8 ? 1 : 0);
            if (c.V0 == 0) goto L_801A1924;
            
            c.A0 = 8;
            c.RA = 0x801A18E0;
            Dispatcher.Call(c, m0, 0x801A95F8);
        L_801A1924:
            c.V1 = m.ReadU16(c.S3 + 44);
            c.V0 = 5;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
                goto L_Step5;
            }
            c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 2;
                goto L_StepAbove5;
            }
            c.V0 = 2;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                goto L_801A1B10;
            }
            c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 != 0) goto L_801A1BAC;
                goto L_801A19B4;
            }
            c.V0 = 3;
            if (c.V1 == c.V0)
            {
                c.V0 = 4;
                goto L_801A1B74;
            }
            c.V0 = 4;
            if (c.V1 != c.V0) goto L_801A1BAC;
            goto L_Step4;
        L_StepAbove5:
            c.V0 = 7;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 7 ? 1 : 0);
                goto L_Step7;
            }
            c.V0 = (uint)((int)c.V1 < 7 ? 1 : 0);
            if (c.V0 != 0)
            {
                // A0 is 1 on both paths into step 6. Step 6 uses it both as the sub-step value it
                // compares against and as the bit it shifts into +132.
                c.A0 = 1;
                goto L_Step6;
            }
            c.A0 = 1;
            c.V0 = 8;
            if (c.V1 == c.V0)
            {
                // Values above 8 other than 255 fall to the tail.
                c.V0 = 255;
                goto L_Step8;
            }
            c.V0 = 255;
            if (c.V1 != c.V0) goto L_801A1BAC;
            goto L_Step255;
        L_801A19B4:
            c.A0 = 2149056512;
            c.A0 += 2832;
            c.S0 = c.S3 + 1880;
            c.RA = 0x801A1974;
            BO1_InitializeEntity(c, m0);

            c.S2 = 0;

            c.S1 = c.S3 + 0x788;
            // Sets +36 to 64, +86 to 1 and +60 to 0, then clears global words 3300, 3288 and 3296,
            // so the bit tests and the 3296 thresholds later start from zero.
            c.V0 = 64;
            m.WriteU16(c.S3 + 36, (ushort)(c.V0));
            c.V0 = 1;
            m.WriteU16(c.S3 + 86, (ushort)(c.V0));
            m.WriteU16(c.S3 + 60, ((ushort)0));
            c.V1 = 2147942400;
            c.V1 = m.ReadU16(c.V1 + 12430);
            c.V0 = 256;
            c.At = 2149056512;
            m.WriteU32(c.At + 3300, 0);
            c.At = 2149056512;
            m.WriteU32(c.At + 3288, 0);
            c.At = 2149056512;
            m.WriteU32(c.At + 3296, 0);
            // Places the entity at X = 256 minus global halfword 12430 and Y = 576 minus global
            // halfword 12434 of the 2147942400 block. For example, values of 0 and 128 give X 256
            // and Y 448. Both results are truncated to 16 bits on store.
            c.V0 -= c.V1;
            m.WriteU16(c.S3 + 2, ((ushort)(c.V0)));
            c.V1 = 2147942400;
            c.V1 = m.ReadU16(c.V1 + 12434);
            c.V0 = 576;
            c.V0 -= c.V1;
            m.WriteU16(c.S3 + 6, ((ushort)(c.V0)));
        // First loop: eight children at entity+1880+940*i for i from 0 to 7, each set up by
        // 0x801A7C8C with A0 = 25, the parent in A1 and the child in A2. S1 runs 48 bytes ahead of
        // S0, so S1 writes land at child+48 and S1-12 writes land at child+36.
        L_801A19F8:
            Interrupts.Poll(c, m0);
            c.A0 = 25;
            c.A1 = c.S3;
            c.A2 = c.S0;
            c.RA = 0x801A19E0;
            Dispatcher.Call(c, m0, 0x801A7C8C);
            c.V0 = m.ReadU16(c.S3 + 36);
            // Each child gets its index at +48 and the parent's current +36 plus one at +36. With
            // +36 still at 64, the child stores 65.
            m.WriteU16(c.S1 + 0, ((ushort)(c.S2)));
            c.S2 += 1;
            c.S0 += 940;
            c.V0 += 1;
            m.WriteU16(c.S1 - 12, ((ushort)(c.V0)));
            c.V0 = (uint)((int)c.S2 < 8 ? 1 : 0);
            // S1 advances on both exits of the loop so the two pointers stay 48 apart; the value
            // left in S1 is replaced straight after.
            if (c.V0 == 0) goto L_801A1A38;
            c.S1 += 940;
            goto L_801A19F8;
        L_801A1A38:
            c.S1 += 940;
            // Second loop: nine children at entity+188+188*i for i from 0 to 8, set up with A0 =
            // 28. Each gets its index at +48 and the parent address at +156, since S1 points at
            // child+48 and the write goes to S1+108.
            c.S0 = c.S3 + 188;
            c.S2 = 0;

            c.S1 = c.S3 + 0xEC;
        L_801A1A4C:
            Interrupts.Poll(c, m0);
            c.A0 = 28;
            c.A1 = c.S3;
            c.A2 = c.S0;
            c.RA = 0x801A1A20;
            Dispatcher.Call(c, m0, 0x801A7C8C);
            m.WriteU16(c.S1 + 0, ((ushort)(c.S2)));
            c.S2 += 1;
            m.WriteU32(c.S1 + 108, c.S3);
            c.S1 += 188;
            c.V0 = (uint)((int)c.S2 < 9 ? 1 : 0);
            if (c.V0 == 0) goto L_Loop2Done;
            c.S0 += 188;
            goto L_801A1A4C;
        L_Loop2Done:
            c.S0 += 188;
            // Sets +153 to 7 and +134 to 0 and requests step 2. Control then falls into the step 2
            // body in the same frame.
            c.A0 = 0x2;
            c.V0 = 7;
            m.WriteU8(c.S3 + 153, ((byte)(c.V0)));
            m.WriteU8(c.S3 + 134, ((byte)0));
            c.RA = 0x801A1A50;
            Dispatcher.Call(c, m0, 0x801A95F8);
        L_801A1B10:
            c.RA = 0x801A1A58;
            Dispatcher.Call(c, m0, 0x801A8CB8);
            c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
            if (c.V0 == 0) goto L_801A1BAC;
            c.A0 = 3;
            c.RA = 0x801A1A6C;
            Dispatcher.Call(c, m0, 0x801A95F8);
            goto L_801A1BAC;
        L_801A1B74:
            c.V1 = m.ReadU16(c.S3 + 46);
            if (c.V1 == 0)
            {
                c.V0 = 1;
                goto L_801A1B98;
            }
            c.V0 = 1;
            if (c.V1 != c.V0) goto L_801A1BAC;
            goto L_801A1C50;
        L_801A1B98:
            c.A0 = 3;
            c.V0 = 2147745792;
            c.V0 = m.ReadU32(c.V0 - 14272);
            c.A1 = 2;
            c.RA = 0x801A1AAC;
            Dispatcher.Call(c, m0, c.V0);
            c.V0 = 1;
            c.At = 2149056512;
            m.WriteU32(c.At + 3284, c.V0);
            c.V0 = 820;
            c.At = 2148073472;
            m.WriteU32(c.At + 30992, c.V0);
            c.V0 = 2149056512;
            c.V0 = m.ReadU32(c.V0 + 3300);
            c.V1 = 2147745792;
            c.V1 = m.ReadU32(c.V1 - 14372);
            c.At = 2148073472;
            m.WriteU32(c.At + 31016, 0);
            // ORs 16 into global 3300 without touching other bits, then calls the pointer held at
            // 2147745792-14372 with 820, the same value just stored at 30992.
            c.V0 |= 16;

            c.At = 2149056512;
            m.WriteU32(c.At + 3300, c.V0);
            c.A0 = 820;
            c.RA = 0x801A1AF0;
            Dispatcher.Call(c, m0, c.V1);
            c.V0 = m.ReadU16(c.S3 + 46);
            // Vertical velocity +12 becomes 0xFFFF0000, which is -65536 as a signed word; X
            // velocity +8 is left as it was.
            c.V1 = (uint)65535 << 16;
            m.WriteU32(c.S3 + 12, c.V1);
            c.V0 += 1;
            m.WriteU16(c.S3 + 46, ((ushort)(c.V0)));
        L_801A1C50:
            c.RA = 0x801A1B0C;
            // In the running part, 0x801A8D6C is called first each frame, before any threshold
            // reads the position.
            Dispatcher.Call(c, m0, 0x801A8D6C);
            // When the low four bits of the global word at 2147745792-13928 are all zero,
            // BO1_PlaySfxPositional gets 1997 and the pointer at 2147745792-14400 is called with
            // 1. The test passes for one value in every 16 consecutive ones.
            c.V0 = 2147745792;
            c.V0 = m.ReadU32(c.V0 - 13928);
            c.V0 &= 15;
            if (c.V0 != 0) goto L_801A1C9C;
            
            c.A0 = 1997;
            c.RA = 0x801A1B2C;
            BO1_PlaySfxPositional(c, m0);
            
            c.V0 = 2147745792;
            c.V0 = m.ReadU32(c.V0 - 14400);
            c.A0 = 1;
            c.RA = 0x801A1B40;
            Dispatcher.Call(c, m0, c.V0);
        L_801A1C9C:
            c.S0 = 2147942400;
            c.S0 += 12434;
            c.V1 = (uint)(short)m.ReadU16(c.S3 + 6);
            c.V0 = (uint)(short)m.ReadU16(c.S0);
            c.A0 = 2149187584;
            c.A0 += 2748;
            c.S1 = (uint)((int)c.V1 + (int)c.V0);
            c.A1 = c.S1;
            c.RA = 0x801A1B64;
            SoTN_main.FntPrint(c, m0);
            // If S1 is below 256, step 4 is requested; separately, if S1 is below 448, +134
            // becomes 127. For example, S1 = 300 sets only +134, S1 = 200 does both, and S1 = 500
            // does neither. The second test is recomputed after the call because V0 does not
            // survive it.
            c.V0 = (int)c.S1 < 256 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = (int)c.S1 < 448 ? 1u : 0u;
                goto L_Step3Pan;
            }
            c.V0 = (int)c.S1 < 448 ? 1u : 0u;
            c.A0 = 4;
            c.RA = 0x801A1B78;
            Dispatcher.Call(c, m0, 0x801A95F8);
            c.V0 = (int)c.S1 < 448 ? 1u : 0u;
        L_Step3Pan:
            if (c.V0 == 0)
            {
                // ratan2 gets S1-320 and 112. Its result is sign-extended from 16 bits before
                // rcos.
                c.A0 = c.S1 - 320;
                goto L_801A1D04;
            }
            c.A0 = c.S1 - 320;
            c.V0 = 127;
            m.WriteU8(c.S3 + 134, ((byte)(c.V0)));
        L_801A1D04:
            c.A1 = 112;
            c.RA = 0x801A1B94;
            SoTN_main.ratan2(c, m0);
            c.V0 = (uint)(int)((int)c.V0 << 16);
            c.A0 = (uint)(int)((int)c.V0 >> 16);
            c.RA = 0x801A1BA0;
            SoTN_main.rcos(c, m0);
            // V1 is cos*7*16, that is cos*112, so S2 = (cos*112)>>12. An rcos result of 4096 gives
            // S2 = 112, and 2048 gives 56. S4 = X-S2, and S2 is then doubled, so the spawn X lies
            // from S4 upward by a random share of 2*S2.
            c.V1 = c.V0 << 3;
            c.V1 -= c.V0;
            c.V1 <<= 4;
            c.V0 = (uint)(short)m.ReadU16(c.S3 + 2);
            c.S2 = (uint)(int)((int)c.V1 >> 12);
            c.S4 = c.V0 - c.S2;
            c.S2 <<= 1;
            c.RA = 0x801A1BC0;
            // Random_bo1's result is multiplied by 2*S2 as a signed 64-bit product split into LO
            // and HI, and only LO is used, shifted right by 8. For example, S2 = 224 and a random
            // value of 128 give 224*128>>8 = 112, which puts the spawn at S4+112, the entity's own
            // X.
            Random_bo1(c, m0);
            long mul = (long)((int)c.S2) * (long)((int)c.V0);
            c.LO = (uint)mul;
            c.HI = (uint)(mul >> 32);
            c.A0 = 2148007936;
            c.A0 -= 10152;
            c.A1 = c.A0 + 6016;
            // S1 becomes 432 minus global halfword 12434, which is the spawn Y.
            c.V1 = (uint)(short)m.ReadU16(c.S0);
            c.V0 = 432;
            c.S1 = c.V0 - c.V1;
            c.V0 = c.LO;
            c.S2 = (uint)(int)((int)c.V0 >> 8);
            c.RA = 0x801A1BE8;
            // BO1_AllocEntity gets a range from 2148007936-10152 to 6016 bytes beyond it. A zero
            // result means no slot, and the spawn is skipped for this frame.
            BO1_AllocEntity(c, m0);

            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 2;
                goto L_801A1BAC;
            }

            // The new child is set up by 0x801A7C8C with A0 = 2, then gets +36 = 112, X = S4+S2, Y
            // = S1 and +48 = 17.
            c.A0 = 2;
            c.A1 = c.S3;
            c.A2 = c.S0;
            c.RA = 0x801A1C00;
            Dispatcher.Call(c, m0, 0x801A7C8C);
            c.V0 = 112;
            m.WriteU16(c.S0 + 36, ((ushort)(c.V0)));
            c.V0 = c.S4 + c.S2;
            m.WriteU16(c.S0 + 2, ((ushort)(c.V0)));
            c.V0 = 17;
            m.WriteU16(c.S0 + 6, ((ushort)(c.S1)));
            m.WriteU16(c.S0 + 48, ((ushort)(c.V0)));
            goto L_801A1BAC;
        L_Step4:
            c.V0 = m.ReadU16(c.S3 + 46);
            if (c.V0 != 0)
            {
                c.V0 = 15;
                goto L_Step4Run;
            }
            c.V0 = 15;
            c.V1 = m.ReadU16(c.S3 + 46);
            m.WriteU8(c.S3 + 153, ((byte)(c.V0)));
            c.V0 = 255;
            m.WriteU8(c.S3 + 134, ((byte)(c.V0)));
            c.V0 = 384;
            m.WriteU16(c.S3 + 128, ((ushort)(c.V0)));
            m.WriteU8(c.S3 + 132, ((byte)0));
            c.V1 += 1;
            m.WriteU16(c.S3 + 46, ((ushort)(c.V1)));
        L_Step4Run:
            c.RA = 0x801A1C5C;
            // The running part moves via 0x801A8D6C, then builds a target that circles a centre at
            // (256 minus global 12430, 288 minus global 12434).
            Dispatcher.Call(c, m0, 0x801A8D6C);
            c.V0 = 256;
            c.V1 = 2147942400;
            c.V1 = (uint)(short)m.ReadU16(c.V1 + 12430);
            c.A0 = 288;
            c.S2 = c.V0 - c.V1;
            c.V1 = 2147942400;
            c.V1 = (uint)(short)m.ReadU16(c.V1 + 12434);
            c.V0 = m.ReadU16(c.S3 + 130);
            c.S1 = c.A0 - c.V1;
            // Angle +130 gains 16 per frame. The stored halfword is not masked, but S0 keeps only
            // its low 12 bits, so the orbit repeats every 4096/16 = 256 frames.
            c.V0 += 16;
            c.S0 = c.V0 & 4095;
            c.A0 = c.S0;
            m.WriteU16(c.S3 + 130, ((ushort)(c.V0)));
            c.RA = 0x801A1C94;
            SoTN_main.rcos(c, m0);
            // 5*16 = 80, so the target is offset by (cos*80)>>12 and (sin*80)>>12. With cos 4096
            // and sin 0, the target lies 80 to the right of the centre.
            c.V1 = c.V0 << 2;
            c.V1 += c.V0;
            c.V1 <<= 4;
            c.V1 = (uint)(int)((int)c.V1 >> 12);
            c.S2 += c.V1;
            c.A0 = c.S0;
            c.RA = 0x801A1CB0;
            SoTN_main.rsin(c, m0);
            c.V1 = c.V0 << 2;
            c.V1 += c.V0;
            c.V1 <<= 4;
            c.V1 = (uint)(int)((int)c.V1 >> 12);
            c.S1 += c.V1;
            // ratan2 takes the Y difference first and the X difference second, and its result,
            // sign-extended from 16 bits, is the heading toward the target.
            c.A0 = (uint)(short)m.ReadU16(c.S3 + 6);
            c.A1 = (uint)(short)m.ReadU16(c.S3 + 2);
            c.A0 = c.S1 - c.A0;
            c.A1 = c.S2 - c.A1;
            c.RA = 0x801A1CD8;
            SoTN_main.ratan2(c, m0);
            c.S0 = c.V0 << 16;
            c.S0 = (uint)(int)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801A1CE8;
            SoTN_main.rcos(c, m0);
            c.A0 = c.S0;
            // Velocity = (3*trig)<<13>>12, which is 6*trig. A heading with cos 4096 gives an X
            // velocity of 24576. Both components are stored as full words at +8 and +12.
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 <<= 13;
            c.V1 = (uint)(int)((int)c.V1 >> 12);
            m.WriteU32(c.S3 + 8, c.V1);
            c.RA = 0x801A1D04;
            SoTN_main.rsin(c, m0);
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 <<= 13;
            c.V0 = m.ReadU16(c.S3 + 128);
            c.V1 = (uint)(int)((int)c.V1 >> 12);
            m.WriteU32(c.S3 + 12, c.V1);
            // The timer counts down, and the shift tests only its low 16 bits. Until it reaches
            // zero, 384 frames after setup, only the hit check runs.
            c.V0 -= 1;
            m.WriteU16(c.S3 + 128, ((ushort)(c.V0)));
            c.V0 <<= 16;
            if (c.V0 != 0) goto L_CheckHits;
            // At timeout, step 5 is requested. If global 3296 is below 3, nothing more happens
            // apart from the hit check.
            c.A0 = 5;
            c.RA = 0x801A1D38;
            Dispatcher.Call(c, m0, 0x801A95F8);
            c.V0 = 2149056512;
            c.V0 = m.ReadU32(c.V0 + 3296);
            c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
            if (c.V0 != 0) goto L_CheckHits;
            // Otherwise the heading to the point at global halfwords 13274 (X) and 13278 (Y) is
            // split into eight sectors. (angle+256)>>7 & 28 gives a byte offset of 0 to 28 into a
            // word table at global 3348. For example, angle 1024 gives 1280>>7 = 10, and 10 & 28 =
            // 8, the third word; angle 3968 gives 33 & 28 = 0.
            c.V1 = 2147942400;
            c.V1 = (uint)(short)m.ReadU16(c.V1 + 13274);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)m.ReadU16(c.V0 + 13278);
            c.A0 = (uint)(short)m.ReadU16(c.S3 + 6);
            c.A1 = (uint)(short)m.ReadU16(c.S3 + 2);
            c.A0 = c.V0 - c.A0;
            c.A1 = c.V1 - c.A1;
            c.RA = 0x801A1D74;
            SoTN_main.ratan2(c, m0);
            c.V0 += 256;
            c.V0 >>= 7;
            c.V0 &= 28;
            c.At = 2149056512;
            c.At += c.V0;
            c.S2 = m.ReadU32(c.At + 3348);
            // The table word picks a bit of global 3288, with the shift masked to 0 to 31. If that
            // bit is set, the word is stored at +133 and step 6 is requested through L_SetStep;
            // either way the hit check follows.
            c.V0 = 2149056512;
            c.V0 = m.ReadU32(c.V0 + 3288);
            c.V0 = (uint)((int)c.V0 >> ((int)c.S2 & 31));
            c.V0 &= 1;
            if (c.V0 == 0)
            {
                c.A0 = 6;
                goto L_CheckHits;
            }
            c.A0 = 6;
            m.WriteU8(c.S3 + 133, ((byte)(c.S2)));
            goto L_SetStep;
        L_Step5:
            c.V1 = m.ReadU16(c.S3 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto L_Step5Wait;
            }
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 == 0) goto L_Step5Other;
            if (c.V1 == 0)
            {
                c.V0 = 64;
                goto L_Step5Init;
            }
            c.V0 = 64;
            goto L_801A1BAC;
        L_Step5Other:
            c.V0 = 2;
            if (c.V1 != c.V0) goto L_801A1BAC;
            goto L_Step5End;
        L_Step5Init:
            m.WriteU16(c.S3 + 128, ((ushort)(c.V0)));
            c.V0 = 3;
            m.WriteU8(c.S3 + 153, ((byte)(c.V0)));
            m.WriteU8(c.S3 + 134, ((byte)0));
            c.V0 = 2147745792;
            c.V0 = m.ReadU32(c.V0 - 14372);
            c.A0 = 2062;
            c.RA = 0x801A1E10;
            Dispatcher.Call(c, m0, c.V0);
            c.V0 = m.ReadU16(c.S3 + 46);
            c.V0 += 1;
            m.WriteU16(c.S3 + 46, ((ushort)(c.V0)));
        L_Step5Wait:
            c.V0 = m.ReadU16(c.S3 + 128);
            c.V0 -= 1;
            m.WriteU16(c.S3 + 128, ((ushort)(c.V0)));
            c.V0 <<= 16;
            if (c.V0 != 0)
            {
                c.V0 = 256;
                goto L_801A1BAC;
            }
            c.V0 = 256;
            m.WriteU16(c.S3 + 128, ((ushort)(c.V0)));
            c.V0 = 3;
            m.WriteU8(c.S3 + 153, ((byte)(c.V0)));
            c.V0 = m.ReadU16(c.S3 + 46);
            c.V1 = 31;
            m.WriteU8(c.S3 + 134, ((byte)(c.V1)));
            c.V0 += 1;
            m.WriteU16(c.S3 + 46, ((ushort)(c.V0)));
            c.RA = 0x801A1E60;
            Random_bo1(c, m0);
            c.V0 &= 1;
            if (c.V0 != 0)
            {
                c.V0 = 2147745792;
                c.V0 = m.ReadU32(c.V0 - 14372);
                c.A0 = 2240;
                c.RA = 0x801A1E80;
                Dispatcher.Call(c, m0, c.V0);
                goto L_801A1BAC;
            }
            c.V0 = 2147745792;
            c.V0 = m.ReadU32(c.V0 - 14372);
            c.A0 = 2241;
            c.RA = 0x801A1E9C;
            Dispatcher.Call(c, m0, c.V0);
            goto L_801A1BAC;
        L_Step5End:
            c.V0 = m.ReadU16(c.S3 + 128);
            c.V0 -= 1;
            m.WriteU16(c.S3 + 128, ((ushort)(c.V0)));
            c.V0 <<= 16;
            if (c.V0 != 0) goto L_801A1BAC;
            c.A0 = 4;
            c.RA = 0x801A1EC8;
            Dispatcher.Call(c, m0, 0x801A95F8);
            goto L_801A1BAC;
        L_Step6:
            c.V1 = m.ReadU16(c.S3 + 46);
            if (c.V1 == c.A0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto L_Step6Wait;
            }
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 == 0) goto L_Step6Other;
            if (c.V1 == 0)
            {
                c.V0 = 7;
                goto L_Step6Init;
            }
            c.V0 = 7;
            goto L_801A1BAC;
        L_Step6Other:
            c.V0 = 2;
            if (c.V1 == c.V0)
            {
                c.V0 = 3;
                goto L_Step6Launch;
            }
            c.V0 = 3;
            if (c.V1 != c.V0) goto L_801A1BAC;
            goto L_Step6Slow;
        L_Step6Init:
            c.V1 = m.ReadU16(c.S3 + 46);
            m.WriteU8(c.S3 + 153, ((byte)(c.V0)));
            m.WriteU8(c.S3 + 134, ((byte)0));
            c.At = 2149056512;
            m.WriteU32(c.At + 3292, 0);
            c.V0 = m.ReadU8(c.S3 + 133);
            m.WriteU32(c.S3 + 8, 0);
            m.WriteU32(c.S3 + 12, 0);
            c.V1 += 1;
            c.V0 = c.A0 << ((int)c.V0 & 31);
            m.WriteU8(c.S3 + 132, ((byte)(c.V0)));
            m.WriteU16(c.S3 + 46, ((ushort)(c.V1)));
        L_Step6Wait:
            c.V0 = 2149056512;
            c.V0 = m.ReadU32(c.V0 + 3292);
            if (c.V0 != 0) goto L_NextSubStep;
            goto L_801A1BAC;
        L_Step6Launch:
            c.V0 = m.ReadU8(c.S3 + 133);
            c.V0 <<= 1;
            c.At = 2149056512;
            c.At += c.V0;
            c.S1 = m.ReadU16(c.At + 3328);
            c.S0 = c.S1 + 2048;
            c.S0 <<= 16;
            c.S0 = (uint)(int)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801A1F90;
            SoTN_main.rcos(c, m0);
            c.A0 = c.S0;
            // Velocity = trig<<17>>12, which is 32*trig, so cos 4096 gives 131072. Then +153
            // becomes 255, +134 becomes 0 and the sub-step becomes 3.
            c.V0 <<= 17;
            c.V0 = (uint)(int)((int)c.V0 >> 12);
            m.WriteU32(c.S3 + 8, c.V0);
            c.RA = 0x801A1FA4;
            SoTN_main.rsin(c, m0);
            c.V0 <<= 17;
            c.V1 = m.ReadU16(c.S3 + 46);
            c.V0 = (uint)(int)((int)c.V0 >> 12);
            m.WriteU32(c.S3 + 12, c.V0);
            c.V0 = 255;
            m.WriteU8(c.S3 + 153, ((byte)(c.V0)));
            m.WriteU8(c.S3 + 134, ((byte)0));
            c.V1 += 1;
            m.WriteU16(c.S3 + 46, ((ushort)(c.V1)));
        L_Step6Slow:
            c.RA = 0x801A1FD0;
            // After each move, both velocities lose a sixteenth through an arithmetic shift:
            // 131072 becomes 122880, then 115200. Once global 3292 reads zero, +132 is cleared,
            // step 4 is requested and the hit check runs.
            Dispatcher.Call(c, m0, 0x801A8D6C);
            c.V0 = m.ReadU32(c.S3 + 8);
            c.V1 = m.ReadU32(c.S3 + 12);
            c.A0 = (uint)(int)((int)c.V0 >> 4);
            c.V0 -= c.A0;
            m.WriteU32(c.S3 + 8, c.V0);
            c.V0 = (uint)(int)((int)c.V1 >> 4);
            c.A0 = 2149056512;
            c.A0 = m.ReadU32(c.A0 + 3292);
            c.V1 -= c.V0;
            if (c.A0 != 0)
            {
                m.WriteU32(c.S3 + 12, c.V1);
                goto L_801A1BAC;
            }
            m.WriteU32(c.S3 + 12, c.V1);
            c.A0 = 4;
            m.WriteU8(c.S3 + 132, ((byte)0));
        L_SetStep:
            c.RA = 0x801A200C;
            Dispatcher.Call(c, m0, 0x801A95F8);
        L_CheckHits:
            c.V0 = 2149056512;
            c.V0 = m.ReadU32(c.V0 + 3296);
            c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
            if (c.V0 != 0) goto L_801A1BAC;
            c.A0 = 7;
            c.RA = 0x801A202C;
            Dispatcher.Call(c, m0, 0x801A95F8);
            goto L_801A1BAC;
        L_Step7:
            c.V0 = m.ReadU16(c.S3 + 46);
            if (c.V0 != 0)
            {
                c.V0 = 128;
                goto L_Step7Run;
            }
            c.V0 = 128;
            m.WriteU16(c.S3 + 128, ((ushort)(c.V0)));
            m.WriteU8(c.S3 + 132, ((byte)0));
            c.RA = 0x801A2050;
            Random_bo1(c, m0);
            c.V1 = m.ReadU16(c.S3 + 46);
            c.V0 <<= 4;
            m.WriteU16(c.S3 + 130, ((ushort)(c.V0)));
            c.V1 += 1;
            m.WriteU16(c.S3 + 46, ((ushort)(c.V1)));
        L_Step7Run:
            c.V0 = m.ReadU16(c.S3 + 128);
            c.V0 &= 31;
            if (c.V0 != 0) goto L_Step7Move;
            // Each burst plays 1566 and takes the angle from the entity to the block at
            // 2147942400+13272 via BO1_GetAngleBetweenEntities. The first child heading is that
            // angle minus 2816.
            c.A0 = 1566;
            c.RA = 0x801A2080;
            BO1_PlaySfxPositional(c, m0);
            c.S0 = 2147942400;
            c.S0 += 13272;
            c.A0 = c.S3;
            c.A1 = c.S0;
            c.RA = 0x801A2094;
            BO1_GetAngleBetweenEntities(c, m0);
            c.S1 = c.V0 - 2816;
            c.S2 = 0;
            c.S4 = c.S0 + 27072;
        L_Step7Spawn:
            Interrupts.Poll(c, m0);
            c.A0 = c.S4;
            c.A1 = c.S4 + 9024;
            c.RA = 0x801A20AC;
            BO1_AllocEntity(c, m0);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.S2 += 1;
                goto L_Step7SpawnNext;
            }
            c.S2 += 1;
            c.A0 = 36;
            c.A1 = c.S3;
            c.A2 = c.S0;
            c.RA = 0x801A20C8;
            Dispatcher.Call(c, m0, 0x801A7C8C);
            m.WriteU16(c.S0 + 30, ((ushort)(c.S1)));
        L_Step7SpawnNext:
            c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.S1 += 512;
                goto L_Step7Spawn;
            }
            c.S1 += 512;
        L_Step7Move:
            c.RA = 0x801A20E0;
            Dispatcher.Call(c, m0, 0x801A8D6C);
            c.V0 = 256;
            c.V1 = 2147942400;
            c.V1 = (uint)(short)m.ReadU16(c.V1 + 12430);
            c.A0 = 288;
            c.S2 = c.V0 - c.V1;
            c.V1 = 2147942400;
            c.V1 = (uint)(short)m.ReadU16(c.V1 + 12434);
            c.V0 = m.ReadU16(c.S3 + 130);
            c.S1 = c.A0 - c.V1;
            c.V0 += 32;
            c.S0 = c.V0 & 4095;
            c.A0 = c.S0;
            m.WriteU16(c.S3 + 130, ((ushort)(c.V0)));
            c.RA = 0x801A2118;
            SoTN_main.rcos(c, m0);
            c.V0 <<= 6;
            c.V0 = (uint)(int)((int)c.V0 >> 12);
            c.S2 += c.V0;
            c.A0 = c.S0;
            c.RA = 0x801A212C;
            SoTN_main.rsin(c, m0);
            c.V0 <<= 6;
            c.V0 = (uint)(int)((int)c.V0 >> 12);
            c.S1 += c.V0;
            c.A0 = (uint)(short)m.ReadU16(c.S3 + 6);
            c.A1 = (uint)(short)m.ReadU16(c.S3 + 2);
            c.A0 = c.S1 - c.A0;
            c.A1 = c.S2 - c.A1;
            c.RA = 0x801A214C;
            SoTN_main.ratan2(c, m0);
            // Speed is trig<<16>>12, which is 16*trig, so cos 4096 gives 65536 against step 4's
            // 24576.
            c.S0 = c.V0 << 16;
            c.S0 = (uint)(int)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801A215C;
            SoTN_main.rcos(c, m0);
            c.A0 = c.S0;
            c.V0 <<= 16;
            c.V0 = (uint)(int)((int)c.V0 >> 12);
            m.WriteU32(c.S3 + 8, c.V0);
            c.RA = 0x801A2170;
            SoTN_main.rsin(c, m0);
            c.V0 <<= 16;
            c.V1 = m.ReadU16(c.S3 + 128);
            c.V0 = (uint)(int)((int)c.V0 >> 12);
            m.WriteU32(c.S3 + 12, c.V0);
            // At timer zero, the heading to the point at global halfwords 13274 and 13278 picks a
            // word from table 3348 by the same sector rule as step 4. The word is stored at +133
            // and step 6 is requested; no bit of global 3288 is tested here.
            c.V1 -= 1;
            m.WriteU16(c.S3 + 128, ((ushort)(c.V1)));
            c.V1 <<= 16;
            if (c.V1 != 0) goto L_801A1BAC;
            c.V1 = 2147942400;
            c.V1 = (uint)(short)m.ReadU16(c.V1 + 13274);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)m.ReadU16(c.V0 + 13278);
            c.A0 = (uint)(short)m.ReadU16(c.S3 + 6);
            c.A1 = (uint)(short)m.ReadU16(c.S3 + 2);
            c.A0 = c.V0 - c.A0;
            c.A1 = c.V1 - c.A1;
            c.RA = 0x801A21B8;
            SoTN_main.ratan2(c, m0);
            c.V0 += 256;
            c.V0 >>= 7;
            c.V0 &= 28;
            c.At = 2149056512;
            c.At += c.V0;
            c.S2 = m.ReadU32(c.At + 3348);
            c.A0 = 6;
            m.WriteU8(c.S3 + 133, ((byte)(c.S2)));
            c.RA = 0x801A21DC;
            Dispatcher.Call(c, m0, 0x801A95F8);
            goto L_801A1BAC;
        L_Step8:
            c.V1 = m.ReadU16(c.S3 + 46);
            c.V0 = (uint)(c.V1 < 8 ? 1 : 0);
            if (c.V0 == 0)
            {
                m.WriteU16(c.S3 + 60, ((ushort)0));
                goto L_801A1BAC;
            }
            m.WriteU16(c.S3 + 60, ((ushort)0));
            // The sub-step times 4 indexes a word table at 2149187584+2772. Each listed word maps
            // to a body below, and 0x801A264C goes straight to the tail. Any other word is called
            // through Dispatcher and the method returns right after.
            c.V0 = c.V1 << 2;
            c.At = 2149187584;
            c.At += c.V0;
            c.V0 = m.ReadU32(c.At + 2772);
            switch (c.V0)
            {
                case 0x801A2214: goto L_Step8Rise;
                case 0x801A2278: goto L_Step8Float;
                case 0x801A22DC: goto L_Step8Spin;
                case 0x801A2370: goto L_Step8Fall;
                case 0x801A23C4: goto L_Step8Burn;
                case 0x801A2474: goto L_Step8Drop;
                case 0x801A24F8: goto L_Step8Wait;
                case 0x801A264C: goto L_801A1BAC;
                default:
                    Dispatcher.Call(c, m0, c.V0);
                    return;
            }
        L_Step8Rise:
            c.A0 = 3;
            c.V0 = 2147745792;
            c.V0 = m.ReadU32(c.V0 - 14272);
            c.A1 = 1;
            c.RA = 0x801A222C;
            Dispatcher.Call(c, m0, c.V0);
            c.V0 = 2149056512;
            c.V0 = m.ReadU32(c.V0 + 3300);
            c.V1 = 2147745792;
            c.V1 = m.ReadU32(c.V1 - 14372);
            c.V0 |= 1;
            c.At = 2149056512;
            m.WriteU32(c.At + 3300, c.V0);
            c.A0 = 146;
            c.RA = 0x801A2250;
            Dispatcher.Call(c, m0, c.V1);
            c.A0 = 4294901760;
            c.A0 |= 16384;
            c.V1 = m.ReadU16(c.S3 + 46);
            c.V0 = 775;
            c.At = 2148073472;
            m.WriteU32(c.At + 30992, c.V0);
            m.WriteU32(c.S3 + 12, c.A0);
            m.WriteU32(c.S3 + 8, 0);
            c.V1 += 1;
            m.WriteU16(c.S3 + 46, ((ushort)(c.V1)));
        L_Step8Float:
            c.RA = 0x801A2280;
            // This body moves, then adds 1024 to vertical velocity each frame and stays while the
            // sum is zero or below. Starting from -49152, it takes 49 additions, because the 48th
            // gives exactly 0; the frame that set the velocity counts as the first.
            Dispatcher.Call(c, m0, 0x801A8D6C);
            c.V0 = m.ReadU32(c.S3 + 12);
            c.V0 += 1024;
            if ((int)c.V0 <= 0)
            {
                m.WriteU32(c.S3 + 12, c.V0);
                goto L_801A1BAC;
            }
            // On the frame the velocity turns positive, the timer becomes 128, global 3300 gets
            // the 8 bit, +108 becomes 128 and the sub-step advances. Byte +25 is written as 4 and
            // then ORed with 8, ending at 12.
            m.WriteU32(c.S3 + 12, c.V0);
            c.A0 = m.ReadU16(c.S3 + 46);
            c.V0 = 128;
            m.WriteU16(c.S3 + 128, ((ushort)(c.V0)));
            c.V0 = 2149056512;
            c.V0 = m.ReadU32(c.V0 + 3300);
            c.A0 += 1;
            c.V0 |= 8;
            c.At = 2149056512;
            m.WriteU32(c.At + 3300, c.V0);
            c.V0 = 4;
            m.WriteU8(c.S3 + 25, ((byte)(c.V0)));
            c.V1 = m.ReadU8(c.S3 + 25);
            c.V0 = 128;
            m.WriteU8(c.S3 + 108, ((byte)(c.V0)));
            m.WriteU16(c.S3 + 46, ((ushort)(c.A0)));
            c.V1 |= 8;
            m.WriteU8(c.S3 + 25, ((byte)(c.V1)));
            goto L_801A1BAC;
        L_Step8Spin:
            c.RA = 0x801A22E4;
            // This body pins vertical velocity at 32768 and turns halfword +30 back by 64 each
            // frame. When the timer's low two bits are zero, byte +108 gains 255, which is one
            // less as a byte. Over 128 frames that takes +108 from 128 down by 32, to 96.
            Dispatcher.Call(c, m0, 0x801A8D6C);
            c.V0 = 32768;
            m.WriteU32(c.S3 + 12, c.V0);
            c.V0 = m.ReadU16(c.S3 + 30);
            c.V1 = m.ReadU16(c.S3 + 128);
            c.V0 -= 64;
            c.V1 &= 3;
            if (c.V1 != 0)
            {
                m.WriteU16(c.S3 + 30, ((ushort)(c.V0)));
                goto L_Step8SpinSfx;
            }
            m.WriteU16(c.S3 + 30, ((ushort)(c.V0)));
            c.V0 = m.ReadU8(c.S3 + 108);
            c.V0 += 255;
            m.WriteU8(c.S3 + 108, ((byte)(c.V0)));
        L_Step8SpinSfx:
            c.V0 = m.ReadU16(c.S3 + 128);
            c.V0 &= 7;
            if (c.V0 == 0)
            {
                c.A0 = 1633;
                c.RA = 0x801A2330;
                BO1_PlaySfxPositional(c, m0);
            }
            c.V0 = m.ReadU16(c.S3 + 128);
            c.V0 -= 1;
            m.WriteU16(c.S3 + 128, ((ushort)(c.V0)));
            c.V0 <<= 16;
            if (c.V0 != 0) goto L_801A1BAC;
            c.V1 = m.ReadU16(c.S3 + 46);
            c.V0 = 2149056512;
            c.V0 = m.ReadU32(c.V0 + 3300);
            c.V1 += 1;
            c.V0 |= 4;
            c.At = 2149056512;
            m.WriteU32(c.At + 3300, c.V0);
            m.WriteU16(c.S3 + 46, ((ushort)(c.V1)));
            goto L_801A1BAC;
        L_Step8Fall:
            c.RA = 0x801A2378;
            // Vertical velocity grows by 8192 per frame with no cap here. Once Y plus global 12434
            // reaches 433, +26 becomes 256, the sub-step advances and BO1_PlaySfxPositional gets
            // 1989.
            Dispatcher.Call(c, m0, 0x801A8D6C);
            c.V0 = m.ReadU32(c.S3 + 12);
            c.V1 = (uint)(short)m.ReadU16(c.S3 + 6);
            c.V0 += 8192;
            m.WriteU32(c.S3 + 12, c.V0);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)m.ReadU16(c.V0 + 12434);
            c.S1 = c.V1 + c.V0;
            c.V0 = (uint)((int)c.S1 < 433 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = 1989;
                goto L_801A1BAC;
            }
            c.A0 = 1989;
            c.V0 = m.ReadU16(c.S3 + 46);
            c.V1 = 256;
            m.WriteU16(c.S3 + 26, ((ushort)(c.V1)));
            c.V0 += 1;
            m.WriteU16(c.S3 + 46, ((ushort)(c.V0)));
            c.RA = 0x801A23BC;
            BO1_PlaySfxPositional(c, m0);
            goto L_801A1BAC;
        L_Step8Burn:
            m.WriteU16(c.S3 + 86, ((ushort)0));
            c.S2 = 0;
            c.S1 = 6;
        L_Step8BurnSpawn:
            Interrupts.Poll(c, m0);
            c.A0 = 2147942400;
            c.A0 += 25304;
            c.A1 = 2148007936;
            c.A1 -= 4136;
            c.RA = 0x801A23E8;
            BO1_AllocEntity(c, m0);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.S2 += 1;
                goto L_Step8BurnNext;
            }
            c.S2 += 1;
            c.A0 = 34;
            c.A1 = c.S3;
            c.A2 = c.S0;
            c.RA = 0x801A2404;
            Dispatcher.Call(c, m0, 0x801A7C8C);
            m.WriteU16(c.S0 + 48, ((ushort)(c.S1)));
            c.V0 = m.ReadU16(c.S3 + 26);
            m.WriteU16(c.S0 + 26, ((ushort)(c.V0)));
            c.V0 = m.ReadU16(c.S3 + 36);
            m.WriteU16(c.S0 + 36, ((ushort)(c.V0)));
        L_Step8BurnNext:
            c.V0 = (uint)((int)c.S2 < 2 ? 1 : 0);
            if (c.V0 != 0) goto L_Step8BurnSpawn;
            // Timer +128 rises by one and +26 falls by one each frame, and 1989 plays when the new
            // timer's low five bits are zero. Starting from the 256 stored in +26 by the previous
            // body, the sub-step advances after 256 frames, when +26 read signed is zero.
            c.V0 = m.ReadU16(c.S3 + 128);
            c.V0 += 1;
            m.WriteU16(c.S3 + 128, ((ushort)(c.V0)));
            c.V0 = m.ReadU16(c.S3 + 26);
            c.V1 = m.ReadU16(c.S3 + 128);
            c.V0 -= 1;
            c.V1 &= 31;
            if (c.V1 != 0)
            {
                m.WriteU16(c.S3 + 26, ((ushort)(c.V0)));
                goto L_Step8BurnCheck;
            }
            m.WriteU16(c.S3 + 26, ((ushort)(c.V0)));
            c.A0 = 1989;
            c.RA = 0x801A245C;
            BO1_PlaySfxPositional(c, m0);
        L_Step8BurnCheck:
            c.V0 = (uint)(short)m.ReadU16(c.S3 + 26);
            if (c.V0 != 0) goto L_801A1BAC;
            goto L_NextSubStep;
        L_Step8Drop:
            c.A0 = 2148007936;
            c.A0 -= 22184;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801A2484;
            BO1_AllocEntity(c, m0);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 37;
                goto L_801A1BAC;
            }
            c.A0 = 37;
            c.A1 = c.S3;
            c.A2 = c.S0;
            c.RA = 0x801A249C;
            Dispatcher.Call(c, m0, 0x801A7C8C);
            c.V1 = 2147942400;
            c.V1 = m.ReadU16(c.V1 + 12430);
            c.V0 = 1;
            c.At = 2148073472;
            m.WriteU32(c.At + 31016, c.V0);
            c.V0 = 256;
            c.At = 2149056512;
            m.WriteU32(c.At + 3284, 0);
            c.V0 -= c.V1;
            m.WriteU16(c.S0 + 2, ((ushort)(c.V0)));
            c.V1 = 2147942400;
            c.V1 = m.ReadU16(c.V1 + 12434);
            c.V0 = 1;
            m.WriteU16(c.S0 + 48, ((ushort)(c.V0)));
            c.V0 = 336;
            c.V0 -= c.V1;
            m.WriteU16(c.S0 + 6, ((ushort)(c.V0)));
            c.V0 = m.ReadU16(c.S3 + 46);
            c.V1 = 775;
            c.At = 2148073472;
            m.WriteU32(c.At + 30992, c.V1);
            c.V0 += 1;
            goto L_StoreSubStep;
        L_Step8Wait:
            c.V0 = 2147745792;
            c.V0 = m.ReadU32(c.V0 - 14344);
            c.RA = 0x801A250C;
            Dispatcher.Call(c, m0, c.V0);
            if (c.V0 != 0) goto L_801A1BAC;
            c.A0 = 2148073472;
            c.A0 = m.ReadU32(c.A0 + 30992);
            c.V0 = 2147745792;
            c.V0 = m.ReadU32(c.V0 - 14372);
            c.At = 2148073472;
            m.WriteU32(c.At + 31016, 0);
            c.RA = 0x801A2534;
            Dispatcher.Call(c, m0, c.V0);
        L_NextSubStep:
            c.V0 = m.ReadU16(c.S3 + 46);
            c.V0 += 1;
        L_StoreSubStep:
            m.WriteU16(c.S3 + 46, ((ushort)(c.V0)));
            goto L_801A1BAC;
        L_Step255:
            c.A1 = (uint)(short)m.ReadU16(c.S3 + 86);
            c.A0 = 2149187584;
            c.A0 += 2756;
            c.RA = 0x801A255C;
            SoTN_main.FntPrint(c, m0);
            c.V0 = 2148073472;
            c.V0 = m.ReadU16(c.V0 + 29848);
            c.V0 &= 128;
            // Bit 128 raises +86 once per press, latching +48 while the bit is held. Until
            // release, each frame leaves for the tail here, so the bit 32 check and the table
            // lookup wait as well.
            if (c.V0 == 0) goto L_Step255UpReleased;
            c.V0 = m.ReadU16(c.S3 + 48);
            if (c.V0 != 0) goto L_801A1BAC;
            c.V0 = m.ReadU16(c.S3 + 86);
            c.V1 = m.ReadU16(c.S3 + 48);
            c.V0 += 1;
            c.V1 |= 1;
            m.WriteU16(c.S3 + 86, ((ushort)(c.V0)));
            m.WriteU16(c.S3 + 48, ((ushort)(c.V1)));
            goto L_Step255Down;
        L_Step255UpReleased:
            m.WriteU16(c.S3 + 48, ((ushort)0));
        L_Step255Down:
            c.V0 = 2148073472;
            c.V0 = m.ReadU16(c.V0 + 29848);
            c.V0 &= 32;
            if (c.V0 == 0) goto L_Step255DownReleased;
            c.V0 = m.ReadU16(c.S3 + 46);
            if (c.V0 != 0) goto L_801A1BAC;
            c.V0 = m.ReadU16(c.S3 + 86);
            c.V1 = m.ReadU16(c.S3 + 46);
            c.V0 = c.V0 - 1;
            c.V1 = c.V1 | 1;
            m.WriteU16(c.S3 + 86, ((ushort)(c.V0)));
            m.WriteU16(c.S3 + 46, ((ushort)(c.V1)));
            goto L_Step255Frame;
        L_Step255DownReleased:
            m.WriteU16(c.S3 + 46, ((ushort)0));
        L_Step255Frame:
            c.V0 = (uint)(short)m.ReadU16(c.S3 + 86);
            c.At = 2149056512;
            c.At += c.V0;
            c.S2 = m.ReadU8(c.At + 3800);
            c.V1 = 2149056512;
            c.V1 = c.V1 + 3636;
            c.V0 = c.S2 << 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = m.ReadU8(c.V1);
            c.V1 = c.V1 + 1;
            c.V0 = (uint)(int)((int)c.V0 << 24);
            c.V0 = (uint)(int)((int)c.V0 >> 24);
            m.WriteU16(c.S3 + 16, ((ushort)(c.V0)));
            c.V0 = m.ReadU8(c.V1);
            c.V1 = c.V1 + 1;
            c.V0 = (uint)(int)((int)c.V0 << 24);
            c.V0 = (uint)(int)((int)c.V0 >> 24);
            m.WriteU16(c.S3 + 18, ((ushort)(c.V0)));
            c.V0 = m.ReadU8(c.V1);
            m.WriteU8(c.S3 + 70, ((byte)(c.V0)));
            c.V0 = m.ReadU8(c.V1 + 1);
            m.WriteU8(c.S3 + 71, ((byte)(c.V0)));
        L_801A1BAC:
            c.V0 = m.ReadU32(c.S3 + 52);
            c.V0 &= 256;
            if (c.V0 != 0) goto L_801A2300;

            // The halfword in the table at 2147745792-15096 indexed by +152 is copied to the
            // global halfword two bytes before that table.
            c.V0 = m.ReadU8(c.S3 + 152);
            c.V1 = 2147745792;
            c.V1 = m.ReadU32(c.V1 - 13928);
            c.V0 = (uint)((int)c.V0 << 1);
            c.At = 2147745792;
            c.At += c.V0;
            c.V0 = m.ReadU16(c.At - 15096);
            c.At = 2147745792;
            m.WriteU16(c.At - 15098, ((ushort)(c.V0)));
            // +152 advances modulo 4 when +153 AND the global word at -13928 is zero, so +153 sets
            // the rate. A value of 3 passes one value in 4, 7 one in 8, 15 one in 16, and 255 one
            // in 256.
            c.V0 = m.ReadU8(c.S3 + 153);
            c.V0 &= c.V1;
            if (c.V0 == 0)
            {
                c.V0 = m.ReadU8(c.S3 + 152);
                c.V0 += 1;
                c.V0 &= 3;
                m.WriteU8(c.S3 + 152, ((byte)(c.V0)));
            }

            // X is clamped only on the side it is moving toward. With X velocity above zero, the
            // limit is 352 minus global 12430; otherwise it is 160 minus global 12430. For
            // example, with global 12430 at 0, X 400 moving right becomes 352, and X 100 standing
            // still becomes 160.
            c.V0 = m.ReadU32(c.S3 + 8);
            if ((int)c.V0 <= 0)
            {
                c.A0 = 352;
                goto L_ClampLeft;
            }
            c.A0 = 352;
            c.V1 = 2147942400;
            c.V1 = (uint)(short)m.ReadU16(c.V1 + 12430);
            c.V0 = (uint)(short)m.ReadU16(c.S3 + 2);
            c.S2 = c.A0 - c.V1;
            c.V0 = (uint)((int)c.S2 < (int)c.V0 ? 1 : 0);
            goto L_ClampX;
        L_ClampLeft:
            c.A0 = 160;
            c.V1 = 2147942400;
            c.V1 = (uint)(short)m.ReadU16(c.V1 + 12430);
            c.V0 = (uint)(short)m.ReadU16(c.S3 + 2);
            c.S2 = c.A0 - c.V1;
            c.V0 = (uint)((int)c.V0 < (int)c.S2 ? 1 : 0);
        L_ClampX:
            if (c.V0 != 0)
            {
                m.WriteU16(c.S3 + 2, ((ushort)(c.S2)));
            }

            // Y is clamped the same way, using the sign of +12, between 192 and 384 minus global
            // 12434.
            c.V0 = m.ReadU32(c.S3 + 12);
            if ((int)c.V0 <= 0)
            {
                c.A0 = 384u;
                goto L_ClampTop;
            }
            c.A0 = 384u;
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)m.ReadU16(c.V1 + 12434);
            c.V0 = (uint)(short)m.ReadU16(c.S3 + 6);
            c.S1 = c.A0 - c.V1;
            c.V0 = (uint)((int)c.S1 < (int)c.V0 ? 1 : 0);
            if (c.V0 == 0) goto L_801A2300;
            m.WriteU16(c.S3 + 6u, ((ushort)(c.S1)));
            goto L_801A2300;
        L_ClampTop:
            c.A0 = 192u;
            c.V1 = 2147942400;
            c.V1 = (uint)(short)m.ReadU16(c.V1 + 12434);
            c.V0 = (uint)(short)m.ReadU16(c.S3 + 6);
            c.S1 = c.A0 - c.V1;
            c.V0 = (uint)((int)c.V0 < (int)c.S1 ? 1 : 0);
            if (c.V0 == 0) goto L_801A2300;
            m.WriteU16(c.S3 + 6, ((ushort)(c.S1)));

        L_801A2300:
            // Restore stack frame
            c.RA = m.ReadU32(c.SP + 44);
            c.S4 = m.ReadU32(c.SP + 40);
            c.S3 = m.ReadU32(c.SP + 36);
            c.S2 = m.ReadU32(c.SP + 32);
            c.S1 = m.ReadU32(c.SP + 28);
            c.S0 = m.ReadU32(c.SP + 24);
            c.SP += 48;
            return;
        }
    }
}
