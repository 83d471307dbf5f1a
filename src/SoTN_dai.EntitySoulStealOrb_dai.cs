/*
 * Per-frame update routines for three kinds of entity, run against an emulated register set
 * (CpuContext) and memory (PSMemory). Each takes an entity address in A0, keeps it in a saved
 * register, and branches on the halfword at entity +44: 0 means one-time setup, later values mean
 * per-frame work. The orb and blood routines first ask for a block of 52-byte records through a
 * function pointer held in memory, and a -1 result sends the entity straight to the routine at
 * 2149356448. The index they get back is stored at entity +100 and later multiplied by 52 to find
 * the records in the table at 2148007936 + 28652, which later frames fill or advance. Calls to
 * fixed addresses go through Dispatcher.Call with RA set first, and both record loops poll
 * interrupts once per pass.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices; 

namespace Recompiled
{
    public static partial class SoTN_dai
    {
        /// <summary>
        /// Orb entity. Step 0 reserves one record and sets a randomly offset heading and a starting
        /// speed. Step 1 counts frames, then either ends the orb through the routine at 2149356448
        /// when byte +72 is set, or steers toward the entity at 2147942400+13272, moves, animates
        /// and rebuilds its record from the current frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntitySoulStealOrb_dai(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // The 32-byte frame holds S0, S1 and RA, which this routine reuses across its calls
            // and restores at L3.
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24, c.RA);
            a.WriteU32(c.SP + 16, c.S0);
            // Step selector: 0 runs setup; 1 runs the per-frame code at L0 with V1 preset to 16
            // for the frame-count compare; any other value returns with nothing changed.
            c.V1 = a.ReadU16(c.S1 + 44);
            if (c.V1 == (uint)0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V1 = 16;
                    goto L0;
                }
                c.V1 = 16;
                goto L3;
            }
            // Asks for records through the pointer stored at 2147745792-14408, with arguments 4
            // and 1; the second argument matches the single record this entity fills. The result
            // is sign-extended from 16 bits, so a returned 0xFFFF becomes -1.
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14408);
            c.A1 = 1;
            c.RA = 2149385212;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.S0 == c.V0)
            {
                goto L1;
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2372;
            c.RA = 2149385248;
            InitializeEntity_dai(c, m);
            c.A0 = c.S1;
            c.A1 = 2147942400;
            c.A1 = c.A1 + 13272;
            // Multiplies the index by 52 using shifts, ((i*2+i)*4+i)*4, so index 3 gives 156.
            // Offset 28702 is halfword +50 of that record (28652+50), which gets 8 here and is
            // cleared again every frame.
            c.V0 = c.S0 << 1;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V1 = 8;
            c.At = 2148007936;
            c.At = c.At + c.V0;
            a.WriteU16(c.At + 28702, (ushort)c.V1);
            // Keeps the record index at +100 for the per-frame step, clears +84, and ORs bit
            // 8388608 into the flag word at +52 without touching its other bits.
            c.V0 = a.ReadU32(c.S1 + 52);
            c.V1 = 8388608;
            a.WriteU32(c.S1 + 100, c.S0);
            a.WriteU16(c.S1 + 84, (ushort)0);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S1 + 52, c.V0);
            c.RA = 2149385324;
            // A1 still holds 2147942400+13272 from above, so the angle is measured from the orb
            // toward that address. The halfword two bytes further on (13274) is compared below
            // with the orb's own +2.
            GetAngleBetweenEntities_dai(c, m);
            c.S0 = c.V0;
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 6);
            c.A0 = 2147942400;
            c.A0 = (uint)(short)a.ReadU16(c.A0 + 13274);
            // Picks the sign of a random offset. With y the signed halfword at +6, A1 is (y < 113)
            // when the orb's +2 is less than the target's, and its inverse otherwise. A nonzero A1
            // subtracts the offset from the angle; zero adds it.
            c.A2 = (uint)((int)c.V1 < 113 ? 1 : 0);
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 2);
            c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
            if (c.V1 == (uint)0)
            {
                c.A1 = c.A2 ^ 1;
            }
            else
            {
                c.A1 = c.A2 ^ 1;
                c.A1 = c.A2;
            }
            c.V0 = c.A1 & 65535;
            if (c.V0 != (uint)0)
            {
                c.RA = 2149385388;
                // The offset is one of 8 halfwords at 2149056512+6784, chosen by the low 3 bits of
                // Random_dai; a random value of 13 gives entry 5, 10 bytes in.
                Random_dai(c, m);
                c.V0 = c.V0 & 7;
                c.V0 = c.V0 << 1;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At + 6784);
                c.V0 = c.S0 - c.V0;
            }
            else
            {
                c.RA = 2149385424;
                Random_dai(c, m);
                c.V0 = c.V0 & 7;
                c.V0 = c.V0 << 1;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At + 6784);
                c.V0 = c.V0 + c.S0;
            }
            // Starting state: heading at +124, speed at +128 starting at 1024, turn rate at +126
            // starting at 0, and +60 cleared.
            a.WriteU16(c.S1 + 124, (ushort)c.V0);
            c.V0 = 1024;
            a.WriteU16(c.S1 + 128, (ushort)c.V0);
            a.WriteU16(c.S1 + 126, (ushort)0);
            a.WriteU16(c.S1 + 60, (ushort)0);
            goto L3;
            // Per-frame step. The counter at +130 is incremented and sign-extended, and +60 is set
            // to 1 only when it equals exactly 16, so the flag is raised on that single frame.
            L0:
            c.V0 = a.ReadU16(c.S1 + 130);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S1 + 130, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != c.V1)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                a.WriteU16(c.S1 + 60, (ushort)c.V0);
            }
            // A nonzero byte at +72 ends the orb. If the halfword at 2147942400+12150 is still 0,
            // it is set to 1 and the halfword at +12152 to 8. The entity then goes to the routine
            // at 2149356448, and nothing else runs this frame.
            c.V0 = a.ReadU8(c.S1 + 72);
            if (c.V0 == (uint)0)
            {
                goto L2;
            }
            c.V1 = 2147942400;
            c.V1 = c.V1 + 12150;
            c.V0 = a.ReadU16(c.V1);
            if (c.V0 != (uint)0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                a.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = 8;
                c.At = 2147942400;
                a.WriteU16(c.At + 12152, (ushort)c.V0);
            }
            L1:
            c.A0 = c.S1;
            c.RA = 2149385576;
            Dispatcher.Call(c, m, 2149356448);
            goto L3;
            L2:
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 26);
            c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
            if (c.V0 != (uint)0)
            {
                c.V0 = a.ReadU16(c.S1 + 28);
                c.V0 = c.V0 + 16;
                a.WriteU16(c.S1 + 28, (ushort)c.V0);
                a.WriteU16(c.S1 + 26, (ushort)c.V0);
            }
            // The turn rate at +126 grows by 2 per frame and stops at 512. The speed at +128 grows
            // by 4 from 1024 and stops at 2048. Each limit is reached 256 frames after setup.
            c.V0 = a.ReadU16(c.S1 + 126);
            c.V0 = (uint)((uint)c.V0 < 512 ? 1 : 0);
            if (c.V0 != (uint)0)
            {
                c.V0 = a.ReadU16(c.S1 + 126);
                c.V0 = c.V0 + 2;
                a.WriteU16(c.S1 + 126, (ushort)c.V0);
            }
            c.V0 = a.ReadU16(c.S1 + 128);
            c.V0 = (uint)((uint)c.V0 < 2048 ? 1 : 0);
            if (c.V0 != (uint)0)
            {
                c.V0 = a.ReadU16(c.S1 + 128);
                c.V0 = c.V0 + 4;
                a.WriteU16(c.S1 + 128, (ushort)c.V0);
            }
            c.A1 = 2147942400;
            c.A1 = c.A1 + 13272;
            c.A0 = c.S1;
            c.RA = 2149385712;
            GetAngleBetweenEntities_dai(c, m);
            // Heading update. The routine at 2149359488 receives the turn rate, the current
            // heading and the new target angle masked to 16 bits, and its result becomes the
            // heading at +124. The routine at 2149359172 then gets that heading and the speed
            // before MoveEntity_dai runs.
            c.A0 = a.ReadU16(c.S1 + 126);
            c.A1 = a.ReadU16(c.S1 + 124);
            c.A2 = c.V0 & 65535;
            c.RA = 2149385728;
            Dispatcher.Call(c, m, 2149359488);
            c.A1 = a.ReadU16(c.S1 + 128);
            c.A0 = c.V0 & 65535;
            a.WriteU16(c.S1 + 124, (ushort)c.V0);
            c.RA = 2149385744;
            Dispatcher.Call(c, m, 2149359172);
            c.A0 = c.S1;
            c.RA = 2149385752;
            MoveEntity_dai(c, m);
            // S0 is rebuilt as this orb's record address, 2148007936+28652 plus index*52, and the
            // code below keeps using it after AnimateEntity_dai, which gets the address
            // 2149056512+6896.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6896;
            c.V1 = a.ReadU32(c.S1 + 100);
            c.A1 = c.S1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.RA = 2149385804;
            AnimateEntity_dai(c, m);
            // The fixed halfwords 24 at record +26 and 404 at record +14 are rewritten every
            // frame.
            c.V0 = 24;
            a.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V0 = 404;
            a.WriteU16(c.S0 + 14, (ushort)c.V0);
            // Frame geometry comes from 16-byte rows at 2149056512+6800, indexed by the halfword
            // at +86 minus one. Frame 3 starts (3*8-8)*2 = 32 bytes in.
            c.V0 = a.ReadU16(c.S1 + 86);
            c.V1 = 2149056512;
            c.V1 = c.V1 + 6800;
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 - 8;
            c.V0 = c.V0 & 65535;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            // Each row holds four halfword offsets: x0 = +2 + row[0], y0 = +6 + row[1], x1 = x0 +
            // row[2], y1 = y0 + row[3]. The record's pairs get (+8,+10) = x0,y0, (+20,+22) =
            // x1,y0, (+32,+34) = x0,y1 and (+44,+46) = x1,y1.
            c.V1 = a.ReadU16(c.S1 + 2);
            c.A0 = a.ReadU16(c.V0);
            c.V0 = c.V0 + 2;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 + 32, (ushort)c.V1);
            a.WriteU16(c.S0 + 8, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S1 + 6);
            c.A0 = a.ReadU16(c.V0);
            c.V0 = c.V0 + 2;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 + 22, (ushort)c.V1);
            a.WriteU16(c.S0 + 10, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S0 + 8);
            c.A0 = a.ReadU16(c.V0);
            c.V0 = c.V0 + 2;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 + 44, (ushort)c.V1);
            a.WriteU16(c.S0 + 20, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S0 + 10);
            c.A0 = a.ReadU16(c.V0);
            c.V0 = c.V0 + 2;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 + 46, (ushort)c.V1);
            a.WriteU16(c.S0 + 34, (ushort)c.V1);
            // The bytes at row +8, +10, +12 and +14 are paired the same way: row+8 goes to +12 and
            // +36, row+10 to +13 and +25, row+12 to +24 and +48, and row+14 to +37 and +49.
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
            c.V0 = a.ReadU8(c.V0 + 2);
            a.WriteU8(c.S0 + 49, (byte)c.V0);
            a.WriteU8(c.S0 + 37, (byte)c.V0);
            // The entity's +36 is copied to record +38, and record +50, which was set to 8 at
            // setup, is cleared.
            c.V0 = a.ReadU16(c.S1 + 36);
            a.WriteU16(c.S0 + 38, (ushort)c.V0);
            a.WriteU16(c.S0 + 50, (ushort)0);
            L3:
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Blood spray entity. Setup reserves 12 consecutive records and launches each as a
        /// particle with its own random spread, speed and drift. Each later frame counts down a
        /// lifetime, may bump a global counter while a flag allows it, and advances all 12
        /// particles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityEnemyBlood_dai(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // The 40-byte frame saves S0 to S4 and RA, all restored at L6.
            c.SP = c.SP - 40;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 36, c.RA);
            a.WriteU32(c.SP + 32, c.S4);
            a.WriteU32(c.SP + 28, c.S3);
            a.WriteU32(c.SP + 24, c.S2);
            a.WriteU32(c.SP + 16, c.S0);
            // Step 0 runs setup, 1 jumps to L2, and any other value returns.
            c.V1 = a.ReadU16(c.S1 + 44);
            if (c.V1 == (uint)0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                if (c.V1 != c.V0)
                {
                    goto L6;
                }
                goto L2;
            }
            // Same request pattern as the orb, but through the pointer at 2147745792-14368 with
            // arguments 17 and 12, matching the twelve records filled below. A result of -1 goes
            // straight to the routine at 2149356448.
            c.A0 = 17;
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14368);
            c.A1 = 12;
            c.RA = 2149386140;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.S2 == c.V0)
            {
                goto L3;
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2372;
            // S3 is the angle base (768, dropping by 64 per particle) and S2 counts the 12
            // particles. S4 keeps the parameter at +48, which picks the spray direction. S0 points
            // at halfword +50 of the first record, so the negative offsets below reach that
            // record's earlier fields; S0-42 is record +8.
            c.S3 = 768;
            c.RA = 2149386176;
            InitializeEntity_dai(c, m);
            c.A0 = 2148007936;
            c.A0 = c.A0 + 28702;
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            a.WriteU32(c.S1 + 100, c.S2);
            c.S2 = 12;
            c.V0 = c.V0 << 2;
            c.S0 = c.V0 + c.A0;
            // Setup values: +60 = 1 enables the counting path, +124 = 48 is the lifetime in
            // frames, byte +71 = 8, +36 = 192 and byte +70 = 0. Bit 8388608 is ORed into +52.
            c.S4 = a.ReadU16(c.S1 + 48);
            c.V0 = 1;
            a.WriteU16(c.S1 + 60, (ushort)c.V0);
            c.V0 = 48;
            a.WriteU16(c.S1 + 124, (ushort)c.V0);
            c.V0 = 8;
            a.WriteU8(c.S1 + 71, (byte)c.V0);
            c.V0 = 192;
            a.WriteU16(c.S1 + 36, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S1 + 52);
            c.V1 = 8388608;
            a.WriteU16(c.S1 + 84, (ushort)0);
            a.WriteU8(c.S1 + 70, (byte)0);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S1 + 52, c.V0);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.RA = 2149386284;
                Random_dai(c, m);
                c.V0 = c.V0 & 7;
                // Particle start: x and y are the entity's +2 and +6, each shifted by (Random & 7)
                // - 5, a range of -5 to +2. The words at record +16 and +20 are cleared, and bytes
                // +12 and +13 are set to 4.
                c.V1 = a.ReadU16(c.S1 + 2);
                c.V0 = c.V0 - 5;
                c.V1 = c.V1 + c.V0;
                a.WriteU16(c.S0 - 42, (ushort)c.V1);
                c.RA = 2149386308;
                Random_dai(c, m);
                c.V1 = 4;
                c.V0 = c.V0 & 7;
                c.A0 = a.ReadU16(c.S1 + 6);
                c.V0 = c.V0 - 5;
                a.WriteU32(c.S0 - 34, (uint)0);
                a.WriteU32(c.S0 - 30, (uint)0);
                a.WriteU8(c.S0 - 38, (byte)c.V1);
                a.WriteU8(c.S0 - 37, (byte)c.V1);
                c.A0 = c.A0 + c.V0;
                // Launch angle: with a nonzero S4 it is S3 + 3264, giving 4032, 3968, down to 3328
                // over the twelve passes; with a zero S4 it is 2880 - S3, giving 2112 up to 2816.
                // Speed is 384 + 16*(Random & 15), a range of 384 to 624.
                if (c.S4 == (uint)0)
                {
                    a.WriteU16(c.S0 - 40, (ushort)c.A0);
                }
                else
                {
                    a.WriteU16(c.S0 - 40, (ushort)c.A0);
                    c.RA = 2149386360;
                    Random_dai(c, m);
                    c.A0 = c.S3 + 3264;
                    goto L0;
                }
                c.RA = 2149386376;
                Random_dai(c, m);
                c.A0 = 2880;
                c.A0 = c.A0 - c.S3;
                L0:
                c.V0 = c.V0 & 15;
                c.V0 = c.V0 << 4;
                c.A1 = c.V0 + 384;
                c.RA = 2149386400;
                Dispatcher.Call(c, m, 2149359172);
                // The entity's words +8 and +12, as they stand after the call at 2149359172,
                // become the particle's velocity at record +24 and +28.
                c.V0 = a.ReadU32(c.S1 + 8);
                a.WriteU32(c.S0 - 26, c.V0);
                c.V0 = a.ReadU32(c.S1 + 12);
                c.A0 = a.ReadU32(c.S0 - 26);
                // Drift on x is -(vx / 64), rounded toward zero. Adding 63 to a negative value
                // before the arithmetic shift makes vx = -100 give -1 rather than -2, so record
                // +40 gets 1.
                if ((int)c.A0 >= 0)
                {
                    a.WriteU32(c.S0 - 22, c.V0);
                }
                else
                {
                    a.WriteU32(c.S0 - 22, c.V0);
                    c.A0 = c.A0 + 63;
                }
                // Multiplying by 0x2AAAAAAB and taking HI divides by 6, the extra shift by 3 makes
                // it a division by 48, and subtracting the sign bit rounds toward zero. For vy =
                // 4800 this gives 100, and record +44 gets 3072 - 100 = 2972.
                c.V0 = 715784192;
                c.V1 = a.ReadU32(c.S0 - 22);
                c.V0 = c.V0 | 43691;
                long d = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)d;
                c.HI = (uint)(d >> 32);
                c.S3 = c.S3 - 64;
                c.S2 = c.S2 - 1;
                c.V0 = (uint)((int)c.A0 >> 6);
                c.V0 = 0 - c.V0;
                c.V1 = (uint)((int)c.V1 >> 31);
                a.WriteU32(c.S0 - 10, c.V0);
                c.V0 = c.HI;
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.V0 - c.V1;
                c.V0 = 0 - c.V0;
                c.V0 = c.V0 + 3072;
                a.WriteU32(c.S0 - 6, c.V0);
                c.RA = 2149386504;
                // Each particle gets a random timer of 7 to 14, written to both +32 (the running
                // count) and +34 (the reload value). Bytes +4 = 128, +5 = 0 and +6 = 16 are set,
                // halfword +50 = 2, and +38 takes the entity's +36.
                Random_dai(c, m);
                c.V0 = c.V0 & 7;
                c.V0 = c.V0 + 7;
                a.WriteU16(c.S0 - 16, (ushort)c.V0);
                a.WriteU16(c.S0 - 18, (ushort)c.V0);
                c.V0 = 128;
                a.WriteU8(c.S0 - 46, (byte)c.V0);
                c.V0 = 16;
                a.WriteU8(c.S0 - 44, (byte)c.V0);
                a.WriteU8(c.S0 - 45, (byte)0);
                c.V1 = a.ReadU16(c.S1 + 36);
                c.V0 = 2;
                a.WriteU16(c.S0, (ushort)c.V0);
                if (c.S2 == (uint)0)
                {
                    a.WriteU16(c.S0 - 12, (ushort)c.V1);
                    break;
                }
                a.WriteU16(c.S0 - 12, (ushort)c.V1);
                c.S0 = c.S0 + 52;
            }
            // The entity's own word +8 becomes 81920 and word +128 becomes -512 when S4 is
            // nonzero; otherwise they become -81920 and 512. Word +12 is zeroed. The word write to
            // +128 covers both halfwords +128 and +130.
            if (c.S4 == (uint)0)
            {
                c.V0 = 65536;
            }
            else
            {
                c.V0 = 65536;
                c.V0 = c.V0 | 16384;
                a.WriteU32(c.S1 + 8, c.V0);
                c.V0 = 4294966784;
                goto L1;
            }
            c.V0 = 4294836224;
            c.V0 = c.V0 | 49152;
            a.WriteU32(c.S1 + 8, c.V0);
            c.V0 = 512;
            L1:
            a.WriteU32(c.S1 + 128, c.V0);
            a.WriteU32(c.S1 + 12, (uint)0);
            goto L6;
            L2:
            c.V0 = a.ReadU16(c.S1 + 124);
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S1 + 124, (ushort)c.V0);
            c.V0 = c.V0 & 65535;
            if (c.V0 != (uint)0)
            {
                goto L4;
            }
            L3:
            c.A0 = c.S1;
            c.RA = 2149386656;
            Dispatcher.Call(c, m, 2149356448);
            goto L6;
            L4:
            c.V0 = a.ReadU16(c.S1 + 60);
            if (c.V0 == (uint)0)
            {
                c.V1 = 33554432;
            }
            else
            {
                c.V1 = 33554432;
                c.V0 = 2147942400;
                c.V0 = a.ReadU32(c.V0 + 12076);
                c.V0 = c.V0 & c.V1;
                if (c.V0 == (uint)0)
                {
                    c.A0 = c.S1;
                }
                else
                {
                    c.A0 = c.S1;
                    // Adds +128 to +8, moves the entity, and measures how far the halfword at +2
                    // shifted. The low 16 bits of the difference set the sign, so a move from 100
                    // to 97 and a move from 97 to 100 both give 3.
                    c.V0 = a.ReadU32(c.S1 + 8);
                    c.V1 = a.ReadU32(c.S1 + 128);
                    c.S0 = a.ReadU16(c.S1 + 2);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU32(c.S1 + 8, c.V0);
                    c.RA = 2149386728;
                    MoveEntity_dai(c, m);
                    c.V0 = a.ReadU16(c.S1 + 2);
                    c.V1 = c.S0 - c.V0;
                    c.V0 = c.V1 << 16;
                    if ((int)c.V0 >= 0)
                    {
                        c.S0 = c.V1;
                    }
                    else
                    {
                        c.S0 = c.V1;
                        c.S0 = 0 - c.V1;
                    }
                    // While the lifetime is 17 or more, the distance is added to +126, and bytes
                    // +70 and +71 become +126/2 and +126/4 + 8; for +126 = 40 that is 20 and 18.
                    // Below 17, +60 is cleared.
                    c.V0 = a.ReadU16(c.S1 + 124);
                    c.V0 = (uint)((uint)c.V0 < 17 ? 1 : 0);
                    if (c.V0 == (uint)0)
                    {
                        c.V0 = a.ReadU16(c.S1 + 126);
                        c.V0 = c.S0 + c.V0;
                        a.WriteU16(c.S1 + 126, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S1 + 126);
                        c.V1 = a.ReadU16(c.S1 + 126);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 >> 2;
                        c.V1 = c.V1 + 8;
                        a.WriteU8(c.S1 + 70, (byte)c.V0);
                        a.WriteU8(c.S1 + 71, (byte)c.V1);
                    }
                    else
                    {
                        a.WriteU16(c.S1 + 60, (ushort)0);
                    }
                    // With byte +72 set, the halfword at 2147942400+12150 is set to 1 the first
                    // time, with +12152 set to 8. That halfword is doubled if the pointer at
                    // 2147745792-14236, called with 60 and 4, returns nonzero. The word at
                    // 2147942400+12080 is incremented on each pass through here. A zero +72 jumps
                    // to L5 and leaves +60 as it is.
                    c.V0 = a.ReadU8(c.S1 + 72);
                    if (c.V0 == (uint)0)
                    {
                        goto L5;
                    }
                    c.V1 = 2147942400;
                    c.V1 = c.V1 + 12150;
                    c.V0 = a.ReadU16(c.V1);
                    if (c.V0 != (uint)0)
                    {
                        c.A0 = 60;
                    }
                    else
                    {
                        c.A0 = 60;
                        c.V0 = 1;
                        a.WriteU16(c.V1, (ushort)c.V0);
                        c.V1 = 2147745792;
                        c.V1 = a.ReadU32(c.V1 - 14236);
                        c.V0 = 8;
                        c.At = 2147942400;
                        a.WriteU16(c.At + 12152, (ushort)c.V0);
                        c.A1 = 4;
                        c.RA = 2149386904;
                        Dispatcher.Call(c, m, c.V1);
                        if (c.V0 != (uint)0)
                        {
                            c.V0 = 2147942400;
                            c.V0 = a.ReadU16(c.V0 + 12152);
                            c.V0 = c.V0 << 1;
                            c.At = 2147942400;
                            a.WriteU16(c.At + 12152, (ushort)c.V0);
                        }
                    }
                    c.V1 = 2147942400;
                    c.V1 = c.V1 + 12080;
                    c.V0 = a.ReadU32(c.V1);
                    c.V0 = c.V0 + 1;
                    a.WriteU32(c.V1, c.V0);
                }
                // Any path that reaches here clears +60, so once +72 has been seen, the counter at
                // 12080 is bumped only once.
                a.WriteU16(c.S1 + 60, (ushort)0);
            }
            L5:
            c.A0 = 2148007936;
            c.A0 = c.A0 + 28684;
            c.V1 = a.ReadU32(c.S1 + 100);
            c.S2 = 12;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.A2 = c.V0 + c.A0;
            while (true)
            {
                Interrupts.Poll(c, m);
                // The position halfwords +8 and +10 are copied into +18 and +22, which overlap the
                // words at +16 and +20. The velocity at +24/+28 is first increased by the drift at
                // +40/+44 and then added to those words. The updated +18 and +22 are then read
                // back as the new +8 and +10.
                c.V0 = a.ReadU16(c.A2 - 24);
                c.V1 = a.ReadU16(c.A2 - 22);
                c.A0 = a.ReadU32(c.A2 + 8);
                c.A1 = a.ReadU32(c.A2 + 12);
                a.WriteU16(c.A2 - 14, (ushort)c.V0);
                c.V0 = a.ReadU32(c.A2 - 8);
                a.WriteU16(c.A2 - 10, (ushort)c.V1);
                c.V1 = a.ReadU32(c.A2 - 4);
                c.V0 = c.V0 + c.A0;
                a.WriteU32(c.A2 - 8, c.V0);
                c.V0 = a.ReadU32(c.A2 - 16);
                c.A0 = a.ReadU32(c.A2 - 8);
                c.V1 = c.V1 + c.A1;
                a.WriteU32(c.A2 - 4, c.V1);
                c.V1 = a.ReadU32(c.A2 - 12);
                c.A1 = a.ReadU32(c.A2 - 4);
                c.V0 = c.V0 + c.A0;
                a.WriteU32(c.A2 - 16, c.V0);
                c.A0 = a.ReadU16(c.A2 - 14);
                c.V0 = a.ReadU16(c.A2);
                c.V1 = c.V1 + c.A1;
                a.WriteU32(c.A2 - 12, c.V1);
                c.V1 = a.ReadU16(c.A2 - 10);
                // Timer +32 counts down. When it reaches 0 and byte +12 is nonzero, bytes +12 and
                // +13 each drop by 1, +8 and +10 move by 1 whenever +12 becomes even, and +32
                // reloads from +34. Starting from 4 and 4, four expiries bring both bytes to 0 and
                // shift the position by 2. Once +12 is 0 there is no reload, and the next
                // decrement wraps +32 to 65535.
                c.V0 = c.V0 - 1;
                a.WriteU16(c.A2, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                a.WriteU16(c.A2 - 24, (ushort)c.A0);
                if (c.V0 != (uint)0)
                {
                    a.WriteU16(c.A2 - 22, (ushort)c.V1);
                }
                else
                {
                    a.WriteU16(c.A2 - 22, (ushort)c.V1);
                    c.V0 = a.ReadU8(c.A2 - 20);
                    if (c.V0 != (uint)0)
                    {
                        c.V0 = a.ReadU8(c.A2 - 19);
                        c.V1 = a.ReadU8(c.A2 - 20);
                        c.V0 = c.V0 - 1;
                        c.V1 = c.V1 + 255;
                        a.WriteU8(c.A2 - 20, (byte)c.V1);
                        c.V1 = c.V1 & 1;
                        if (c.V1 != (uint)0)
                        {
                            a.WriteU8(c.A2 - 19, (byte)c.V0);
                        }
                        else
                        {
                            a.WriteU8(c.A2 - 19, (byte)c.V0);
                            c.V0 = a.ReadU16(c.A2 - 24);
                            c.V1 = a.ReadU16(c.A2 - 22);
                            c.V0 = c.V0 + 1;
                            c.V1 = c.V1 + 1;
                            a.WriteU16(c.A2 - 24, (ushort)c.V0);
                            a.WriteU16(c.A2 - 22, (ushort)c.V1);
                        }
                        c.V0 = a.ReadU16(c.A2 + 2);
                        a.WriteU16(c.A2, (ushort)c.V0);
                    }
                }
                c.S2 = c.S2 - 1;
                if (c.S2 == (uint)0)
                {
                    break;
                }
                c.A2 = c.A2 + 52;
            }
            c.A2 = c.A2 + 52;
            L6:
            c.RA = a.ReadU32(c.SP + 36);
            c.S4 = a.ReadU32(c.SP + 32);
            c.S3 = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }

        /// <summary>
        /// Room decoration driven by a 20-byte row at 2149056512+6932, chosen by the parameter at
        /// +48; parameter 2 starts 40 bytes in. Setup copies the row into the entity. Every frame,
        /// including the setup frame, calls AnimateEntity_dai with the address in the row's word
        /// +16.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityRoomForeground_dai(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24, c.RA);
            a.WriteU32(c.SP + 20, c.S1);
            c.V1 = a.ReadU16(c.S0 + 48);
            c.A0 = a.ReadU16(c.S0 + 44);
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2149056512;
            c.V1 = c.V1 + 6932;
            // Setup copies row halfwords 0, 2, 4 and 6 to +84, +36, +90 and +22, and the row bytes
            // at 8 and 10 to +25 and +24.
            if (c.A0 != (uint)0)
            {
                c.S1 = c.V0 + c.V1;
            }
            else
            {
                c.S1 = c.V0 + c.V1;
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2444;
                c.RA = 2149387324;
                InitializeEntity_dai(c, m);
                c.V0 = a.ReadU16(c.S1);
                a.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 2);
                a.WriteU16(c.S0 + 36, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 4);
                a.WriteU16(c.S0 + 90, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 6);
                a.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = a.ReadU8(c.S1 + 8);
                a.WriteU8(c.S0 + 25, (byte)c.V0);
                c.V0 = a.ReadU8(c.S1 + 10);
                a.WriteU8(c.S0 + 24, (byte)c.V0);
                // A nonzero word at row +12 replaces the flag word at +52 outright; a zero leaves
                // whatever InitializeEntity_dai set.
                c.V0 = a.ReadU32(c.S1 + 12);
                if (c.V0 != (uint)0)
                {
                    a.WriteU32(c.S0 + 52, c.V0);
                }
                // Parameters 5 and above also get +30 = 2048 and bit 4 set in byte +25, applied on
                // top of the row value already copied there.
                c.V0 = a.ReadU16(c.S0 + 48);
                c.V0 = (uint)((uint)c.V0 < 5 ? 1 : 0);
                if (c.V0 != (uint)0)
                {
                    c.V1 = 2048;
                }
                else
                {
                    c.V1 = 2048;
                    c.V0 = a.ReadU8(c.S0 + 25);
                    a.WriteU16(c.S0 + 30, (ushort)c.V1);
                    c.V0 = c.V0 | 4;
                    a.WriteU8(c.S0 + 25, (byte)c.V0);
                }
            }
            c.A0 = a.ReadU32(c.S1 + 16);
            c.A1 = c.S0;
            c.RA = 2149387464;
            AnimateEntity_dai(c, m);
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
    }
}
