/*
 * Runs one update of the entity whose record arrives in A0 and stays in S3. The halfword step at
 * +44 selects a handler through a 22-entry address table, and each handler may advance or reset
 * that step. Most paths then reach a shared tail that runs a hit test, sets the halfword at +22
 * and rebuilds two groups of linked 52-byte nodes found from the index at +100. The first 8 nodes
 * are boxes, each with a slot word in a global array of 8, and the next 24 form three jittered
 * chains of 8 segments that run toward the global point at 25306/25310. Globals at fixed addresses
 * are shared with other code: a word cleared on entry, a rotating slot index, that point, and a
 * counter whose low bits gate work.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C03E8(CpuContext c, IMemory m)
        {
            // The explicit cast throws InvalidCastException for any IMemory that is not a
            // PSMemory, before any register or memory changes.
            PSMemory mem = (PSMemory)m;

            // Reserves a 104-byte frame. Offsets 64 to 100 hold the saved registers. Offsets 16 to
            // 56 hold locals for the node loops: the chain start at 16, the +6 value at 24, the
            // end point at 32/40, a spawn flag at 48 and the outer pass count at 56.
            c.SP = c.SP - 104u;
            mem.WriteU32(c.SP + 76u, c.S3);
            // S3 keeps the entity pointer for the whole call. S4 starts at 0 and becomes 1 only
            // when a new box may be placed this call.
            c.S3 = c.A0;
            mem.WriteU32(c.SP + 80u, c.S4);
            c.S4 = 0u;
            mem.WriteU32(c.SP + 100u, c.RA);
            mem.WriteU32(c.SP + 96u, c.FP);
            mem.WriteU32(c.SP + 92u, c.S7);
            mem.WriteU32(c.SP + 88u, c.S6);
            mem.WriteU32(c.SP + 84u, c.S5);
            mem.WriteU32(c.SP + 72u, c.S2);
            mem.WriteU32(c.SP + 68u, c.S1);
            mem.WriteU32(c.SP + 64u, c.S0);
            // The spawn flag at SP+48 starts clear and is set later only under the narrow
            // conditions checked in the tail.
            mem.WriteU32(c.SP + 48u, 0);
            c.V0 = mem.ReadU32(c.S3 + 52);
            c.At = 2149384192u;
            // The global word at 2149384192+5788 is cleared on every call. It is set to 1 only
            // when the bit-256 path below forces the step to 20.
            mem.WriteU32(c.At + 5788, 0);
            // Bit 256 of the word at +52 overrides normal step handling. It raises any step below
            // 20 to 20 and skips the +72 check entirely.
            c.V0 = c.V0 & 256;
            if (c.V0 == 0)
            {
                // S2 = 4 on both branches because the steer handler uses it as the radius
                // multiplier for its circling offset. Init and the tail load S2 with node pointers
                // before they use it.
                c.S2 = 4;
            }
            else
            {
                c.S2 = 4;
                c.V0 = mem.ReadU16(c.S3 + 44);
                c.V0 = (uint)((int)c.V0 < 20 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    c.At = 2149384192u;
                    mem.WriteU32(c.At + 5788, c.V0);
                    c.V0 = 20;
                    mem.WriteU16(c.S3 + 44, (ushort)c.V0);
                }
                // Jumps past the +72 handling, so with bit 256 set the byte at +72 is left
                // untouched.
                goto action_switch_dispatch;
            }
            // A nonzero byte at +72 moves the entity from step 2 to step 10 and loads the
            // countdown at +144 with 10. The flash handler counts that down to return to step 2.
            // In any other step the byte is only consumed.
            c.V0 = mem.ReadU8(c.S3 + 72);
            if (c.V0 == 0)
            {
                c.V0 = 2;
            }
            else
            {
                c.V0 = 2;
                c.V1 = mem.ReadU16(c.S3 + 44);
                if (c.V1 != c.V0)
                {
                    c.V0 = 10;
                }
                else
                {
                    c.V0 = 10;
                    mem.WriteU16(c.S3 + 144, (ushort)c.V0);
                    mem.WriteU16(c.S3 + 44, (ushort)c.V0);
                }
            }
            // Clears +72 whatever its value, so a nonzero value there acts for at most one call.
            mem.WriteU8(c.S3 + 72, 0);
        action_switch_dispatch:
            c.V1 = mem.ReadU16(c.S3 + 44);
            // Steps of 22 and above skip the table and go straight to the tail. The step is an
            // unsigned halfword, so only the upper bound needs checking.
            c.V0 = (uint)((int)c.V1 < 22 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = (c.V1 << 2);
                goto Label_HitTestDefault;
            }
            c.V0 = (c.V1 << 2);
            // Each step selects a 4-byte table entry at 2149187584+28208. For example, step 3
            // reads the word at +28220.
            c.At = 2149187584u;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At + 28208);
            // Table entries are code addresses mapped onto the local labels. An entry that matches
            // none of them is handed to Dispatcher.Call, and the method then returns.
            switch (c.V0)
            {
                case 0x801C04B8u: goto Label_Init;
                case 0x801C0688u: goto Label_Timer;
                case 0x801C06BCu: goto Label_Steer;
                case 0x801C07E4u: goto Label_Flash;
                case 0x801C0830u: goto Label_SpawnPair;
                case 0x801C0864u: goto Label_Destroy;
                case 0x801C0874u: goto Label_HitTestDefault;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        // Init runs InitializeEntity_bo6 on a descriptor address. It then calls a function read
        // through a global pointer with arguments 4 and 0x20. That call's 16-bit result,
        // sign-extended, is stored at +100 as the node index.
        Label_Init:
            c.A0 = 2149056512u;
            c.A0 += 1204;
            c.RA = 2149319880u;
            InitializeEntity_bo6(c, m);
            c.A0 = 0x00000004u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 + 0xFFFFC7B8u);
            c.A1 = 0x00000020u;
            c.RA = 2149319904u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            // A result of -1 is still stored at +100, but the step is reset to 0 and the method
            // exits at once. The next call therefore dispatches table entry 0 again.
            c.V0 = 0xFFFFFFFFu;
            if (c.V1 != c.V0)
            {
                mem.WriteU32(c.S3 + 100, c.V1);
            }
            else
            {
                mem.WriteU32(c.S3 + 100, c.V1);
                mem.WriteU16(c.S3 + 44, 0);
                goto Label_Epilogue;
            }
            // Shift-and-add computes index*52 as 3v, 12v, 13v, then 52v. Index 2, for example,
            // gives offset 104 into the node array at 2148007936+28652. Each node links to the
            // next through its first word.
            c.V0 = (c.V1 << 1);
            c.V0 = c.V0 + c.V1;
            c.V0 = (c.V0 << 2);
            c.V0 = c.V0 + c.V1;
            c.V0 = (c.V0 << 2);
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652;
            c.S2 = c.V0 + c.V1;
            c.S1 = 0;
            c.T0 = 0x00000252u;
            c.A3 = 0x00000012u;
            c.A0 = 0x0000001Fu;
            c.A2 = 2147942400u;
            c.A2 = c.A2 + 25340;
            c.A1 = 0x0000007Fu;
            // V1 walks the 8 slot words at 2149384192+2132, one per box node. Zeroing them here
            // makes every box start free for the tail's placement code.
            c.V1 = 2149384192u;
            c.V1 = c.V1 + 2132;
        // The first pass fills the 8 box nodes. S2 follows each node's link word, so after 8
        // iterations it points at the ninth node, where the second loop continues.
        Label_InitLoop:
            Interrupts.Poll(c, m);
            mem.WriteU16(c.S2 + 14, (ushort)c.T0);
            mem.WriteU16(c.S2 + 26, (ushort)c.A3);
            mem.WriteU8(c.S2 + 36, 0);
            mem.WriteU8(c.S2 + 12, 0);
            mem.WriteU8(c.S2 + 48, (byte)c.A0);
            mem.WriteU8(c.S2 + 24, (byte)c.A0);
            mem.WriteU8(c.S2 + 25, 0);
            mem.WriteU8(c.S2 + 13, 0);
            mem.WriteU8(c.S2 + 49, (byte)c.A0);
            mem.WriteU8(c.S2 + 37, (byte)c.A0);
            c.V0 = mem.ReadU16(c.A2);
            c.S1 = c.S1 + 1u;
            mem.WriteU16(c.S2 + 50, (ushort)c.A1);
            c.V0 = c.V0 + 4;
            mem.WriteU16(c.S2 + 38, (ushort)c.V0);
            mem.WriteU32(c.V1, 0);
            c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
            c.S2 = mem.ReadU32(c.S2);
            if (c.V0 != 0)
            {
                c.V1 = c.V1 + 4;
                goto Label_InitLoop;
            }
            c.V1 = c.V1 + 4;
            c.S1 = 0;
            // The second pass fills the 24 chain nodes. It writes 0x3F and 0x7F into the byte
            // fields, 0x3B to +50 and 2 to +7. +38 gets the global halfword minus 2, because
            // adding 0xFFFE wraps in the 16-bit store.
            c.T0 = 2147942400u;
            c.T0 = c.T0 + 25340;
            c.A3 = 0x0000FFFEu;
            c.V1 = 0x0000003Fu;
            c.A0 = 0x0000007Fu;
            c.A2 = 0x0000003Bu;
            c.A1 = 0x00000002u;
        Label_InitSecondLoop:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.T0);
            c.S1 = c.S1 + 1u;
            mem.WriteU8(c.S2 + 17, (byte)c.V1);
            mem.WriteU8(c.S2 + 16, (byte)c.V1);
            mem.WriteU8(c.S2 + 5, (byte)c.V1);
            mem.WriteU8(c.S2 + 4, (byte)c.V1);
            mem.WriteU8(c.S2 + 18, (byte)c.A0);
            mem.WriteU8(c.S2 + 6, (byte)c.A0);
            mem.WriteU16(c.S2 + 50, (ushort)c.A2);
            mem.WriteU8(c.S2 + 7, (byte)c.A1);
            c.V0 = c.V0 + c.A3;
            mem.WriteU16(c.S2 + 38, (ushort)c.V0);
            c.V0 = (uint)((int)c.S1 < 24 ? 1 : 0);
            c.S2 = mem.ReadU32(c.S2);
            if (c.V0 != 0)
            {
                c.V0 = 0x00000080u;
                goto Label_InitSecondLoop;
            }
            c.V0 = 0x00000080u;
            // Entity setup: +2 becomes 0x80 and +6 becomes 0x30. The angle at +132 starts at 0x400
            // and advances by +134 (0x10) per steer call. The heading at +138 starts at 0xC00,
            // with a per-call turn limit of 0x30 at +136.
            mem.WriteU16(c.S3 + 2, (ushort)c.V0);
            c.V0 = 0x00000400u;
            mem.WriteU16(c.S3 + 132, (ushort)c.V0);
            c.V0 = 0x00000010u;
            mem.WriteU16(c.S3 + 134, (ushort)c.V0);
            c.V0 = 0x00000C00u;
            mem.WriteU16(c.S3 + 138, (ushort)c.V0);
            c.V0 = 0xFFFF8005u;
            mem.WriteU16(c.S3 + 84, (ushort)c.V0);
            c.V0 = 72;
            mem.WriteU16(c.S3 + 90, (ushort)c.V0);
            c.V0 = 0x00008252u;
            mem.WriteU16(c.S3 + 22, (ushort)c.V0);
            c.V0 = 2149056512u;
            c.V0 = c.V0 + 7800;
            mem.WriteU32(c.S3 + 76, c.V0);
            // ORs 0x30800000 into +52 and copies the halfword at +60 to +124, so the tail can
            // restore it whenever the hit test reports a hit.
            c.V0 = mem.ReadU32(c.S3 + 52);
            c.A0 = mem.ReadU16(c.S3 + 60);
            c.V1 = 0x00000030u;
            mem.WriteU16(c.S3 + 6, (ushort)c.V1);
            mem.WriteU16(c.S3 + 136, (ushort)c.V1);
            c.V1 = 0x30800000u;
            mem.WriteU16(c.S3 + 86, (ushort)0);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S3 + 52, c.V0);
            mem.WriteU16(c.S3 + 124, (ushort)c.A0);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 25340);
            // Init ends with step 1 and the byte at +108 at 0. The timer handler counts that byte
            // up from there.
            c.V0 = 1;
            mem.WriteU16(c.S3 + 44, (ushort)c.V0);
            c.V0 = 8;
            mem.WriteU8(c.S3 + 25, (byte)c.V0);
            c.V0 = 0x00000030u;
            mem.WriteU8(c.S3 + 108, 0);
            mem.WriteU8(c.S3 + 24, (byte)c.V0);
            c.V1 = c.V1 + 4;
            // +36 gets the same global halfword plus 4 that the box nodes received at +38.
            mem.WriteU16(c.S3 + 36, (ushort)c.V1);
            goto Label_HitTestDefault;
        // Timer increments the byte at +108 on each call. While it is below 128, only the tail
        // runs. On the 128th call after Init zeroed it, the bytes at +24 and +25 are cleared and
        // the step advances by one.
        Label_Timer:
            c.V0 = mem.ReadU8(c.S3 + 108);
            c.V0 = c.V0 + 1;
            mem.WriteU8(c.S3 + 108, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S3 + 108);
            c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = 0x00000022u;
                goto Label_HitTest;
            }
            c.A0 = 0x00000022u;
            c.V0 = mem.ReadU16(c.S3 + 44);
            mem.WriteU8(c.S3 + 25, 0);
            mem.WriteU8(c.S3 + 24, 0);
            goto Label_NextStep;
        // Steer takes its orbit angle in FP from +132. S1 and S0 form an aim point from the global
        // pair at 25306/25310 plus offsets at 25320/25322, with 64 taken off the second part.
        Label_Steer:
            c.FP = (uint)(short)mem.ReadU16(c.S3 + 132);
            c.S1 = 2147942400u;
            c.S1 = (uint)(short)mem.ReadU16(c.S1 + 25306);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 25320);
            c.S0 = 2147942400u;
            c.S0 = (uint)(short)mem.ReadU16(c.S0 + 25310);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 25322);
            c.S1 = c.S1 + c.V1;
            c.S0 = c.S0 + c.V0;
            c.S0 = c.S0 - 64;
            c.A0 = c.FP;
            c.RA = 2149320436u;
            // The aim point is pushed around a small circle. Each rcos/rsin result is shifted
            // right 4, multiplied by S2 (4) and shifted right 8. A result of 4096 thus gives 256,
            // then 1024, then a radius of 4.
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long steerCos = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)steerCos;
            c.HI = (uint)(steerCos >> 32);
            c.A0 = c.FP;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.S1 = c.S1 + c.V0;
            c.RA = 2149320464u;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long steerSin = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)steerSin;
            c.HI = (uint)(steerSin >> 32);
            c.V0 = mem.ReadU16(c.S3 + 132);
            c.A1 = (uint)(short)mem.ReadU16(c.S3 + 2);
            c.V1 = mem.ReadU16(c.S3 + 134);
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 6);
            c.A1 = c.S1 - c.A1;
            // +132 advances by +134 on every steer call, so the aim point circles at a fixed
            // angular rate.
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S3 + 132, (ushort)c.V0);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.S0 = c.S0 - c.V0;
            c.A0 = c.A0 - c.S0;
            c.RA = 2149320520u;
            // ratan2 receives the signed +6 value minus the aim second part, and the aim first
            // part minus the signed +2 value. Its result masked to 12 bits becomes the wanted
            // heading in FP.
            SoTN_main.ratan2(c, m);
            c.FP = c.V0 & 4095;
            c.V0 = mem.ReadU16(c.S3 + 138);
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 136);
            // S0 is the current heading. V1 becomes the absolute gap to the wanted heading, and A0
            // is the turn step from +136. A0 is lowered to the gap when the gap is smaller, so the
            // heading lands exactly rather than overshooting.
            c.S0 = c.V0 & 4095;
            c.V0 = c.S0 - c.FP;
            if ((int)c.V0 >= 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V1 = 0x00000000u - c.V1;
            }
            c.V0 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = (uint)((int)c.S0 < (int)c.FP ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.S0 < (int)c.FP ? 1 : 0);
                c.A0 = c.V1;
            }
            // The direction takes the shorter way round the 4096-unit circle. A gap under 2048
            // turns toward the wanted heading; a larger gap turns the other way and wraps.
            // Example: current 100, wanted 4000, gap 3900; current is below wanted, so the heading
            // drops to 52 and keeps falling through 0 toward 4000.
            if (c.V0 == 0)
            {
                c.V0 = (uint)((int)c.V1 < 2048 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.S0 = c.S0 - c.A0;
                    goto Label_SteerApply;
                }
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2048 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.S0 = c.S0 - c.A0;
                    goto Label_SteerApply;
                }
            }
            c.S0 = c.S0 + c.A0;
        Label_SteerApply:
            c.A0 = c.S0;
            // The new heading is stored masked to 0..4095 for the next call.
            c.V0 = c.S0 & 4095;
            mem.WriteU16(c.S3 + 138, (ushort)c.V0);
            c.RA = 2149320628u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.S0 = c.V0 << 4;
            c.RA = 2149320640u;
            SoTN_main.rsin(c, m);
            // Movement adds the heading's rcos shifted left 4 to the 32-bit word at +0, and
            // subtracts its rsin shifted left 4 from the word at +4. These words overlap the
            // halfwords at +2 and +6 that the tail reads as the entity position.
            c.V1 = mem.ReadU32(c.S3);
            c.S0 = c.S0 + c.V1;
            c.V1 = mem.ReadU32(c.S3 + 4);
            c.V0 = c.V0 << 4;
            mem.WriteU32(c.S3, c.S0);
            c.V1 = c.V1 - c.V0;
            mem.WriteU32(c.S3 + 4, c.V1);
            goto Label_HitTestDefault;
        // Flash picks 0x815F or 0x8168 for +22 from bit 0 of the global word at
        // 2147745792+0xFFFFC998. The tail skips its +22 write while the step is 10, so this choice
        // survives.
        Label_Flash:
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 + 0xFFFFC998u);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                c.V0 = 0x0000815Fu;
            }
            else
            {
                c.V0 = 0x0000815Fu;
                c.V0 = 0x00008168u;
            }
            mem.WriteU16(c.S3 + 22, (ushort)c.V0);
            // +82 counts up on each call while +144 counts down. When +144 reaches 0 in its low 16
            // bits, the step returns to 2, so entering with 10 gives 10 flash calls.
            c.V0 = mem.ReadU16(c.S3 + 82);
            c.V1 = mem.ReadU16(c.S3 + 144);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 - 1;
            mem.WriteU16(c.S3 + 144, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            if (c.V1 != 0)
            {
                mem.WriteU16(c.S3 + 82, (ushort)c.V0);
                goto Label_HitTestDefault;
            }
            mem.WriteU16(c.S3 + 82, (ushort)c.V0);
            c.V0 = 2;
            mem.WriteU16(c.S3 + 44, (ushort)c.V0);
            goto Label_HitTestDefault;
        // SpawnPair calls the routine at 2149301696 twice with the entity, codes 0x49 and 0x4B,
        // and A2 = 0. It then falls into the step advance.
        Label_SpawnPair:
            c.A0 = c.S3;
            c.A1 = 0x00000049u;
            c.A2 = 0x00000000u;
            c.RA = 2149320768u;
            Dispatcher.Call(c, m, 2149301696u);
            c.A0 = c.S3;
            c.A1 = 0x0000004Bu;
            c.A2 = 0x00000000u;
            c.RA = 2149320784u;
            Dispatcher.Call(c, m, 2149301696u);
            c.V0 = mem.ReadU16(c.S3 + 44);
        // Shared by Timer and SpawnPair. V0 holds the current step on arrival, and this stores
        // step + 1.
        Label_NextStep:
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S3 + 44, (ushort)c.V0);
            goto Label_HitTestDefault;
        // Destroy hands the entity to DestroyEntity_bo6 and leaves through the epilogue. This
        // skips the hit test, all node updates and FntPrint.
        Label_Destroy:
            c.A0 = c.S3;
            c.RA = 2149320812u;
            DestroyEntity_bo6(c, m);
            goto Label_Epilogue;
        // The tail starts here for most paths. A0 = 0x22 and A1 = 1 are the arguments for the
        // function read through the global pointer at 2147745792+0xFFFFC864.
        Label_HitTestDefault:
            c.A0 = 0x00000022u;
        Label_HitTest:
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 + 0xFFFFC864u);
            c.A1 = 0x00000001u;
            c.RA = 2149320844u;
            Dispatcher.Call(c, m, c.V0);
            // A nonzero result sets +126 to 1, restores +60 from +124 and picks 0x8252 for +22. A
            // zero result clears +60 and +126 and picks 0x810D.
            if (c.V0 == 0)
            {
                c.A0 = 0x00008252u;
            }
            else
            {
                c.A0 = 0x00008252u;
                c.V1 = mem.ReadU16(c.S3 + 124);
                c.V0 = 1;
                mem.WriteU16(c.S3 + 126, (ushort)c.V0);
                mem.WriteU16(c.S3 + 60, (ushort)c.V1);
                goto Label_PlayerStateCheck;
            }
            c.A0 = 0x0000810Du;
            mem.WriteU16(c.S3 + 60, 0);
            mem.WriteU16(c.S3 + 126, 0);
        // When the global halfword at 2147942400+25348 is 0x11 or 0x40, +60 is cleared whatever
        // the hit result.
        Label_PlayerStateCheck:
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 25348);
            c.V0 = 0x00000011u;
            if (c.V1 == c.V0)
            {
                c.V0 = 0x00000040u;
            }
            else
            {
                c.V0 = 0x00000040u;
                if (c.V1 != c.V0)
                {
                    goto Label_PaletteSet;
                }
            }
            mem.WriteU16(c.S3 + 60, 0);
        // Step 10 keeps the value written by Flash. Every other step receives the hit-test value.
        Label_PaletteSet:
            c.V1 = mem.ReadU16(c.S3 + 44);
            c.V0 = 0x0000000Au;
            if (c.V1 != c.V0)
            {
                mem.WriteU16(c.S3 + 22, (ushort)c.A0);
            }
            // When the low two bits of the global word are zero and the step is 2, the slot index
            // at 2149384192+2128 advances modulo 8. S4 is then set so that slot may receive a new
            // box below.
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 + 0xFFFFC998u);
            c.V0 = c.V0 & 3;
            if (c.V0 != 0)
            {
                c.V0 = 0x00000002u;
            }
            else
            {
                c.V0 = 0x00000002u;
                c.V1 = mem.ReadU16(c.S3 + 44);
                if (c.V1 == c.V0)
                {
                    c.A0 = 2149384192u;
                    c.A0 = mem.ReadU32(c.A0 + 2128);
                    c.V1 = c.A0 + 1u;
                    c.At = 2149384192u;
                    mem.WriteU32(c.At + 2128, c.V1);
                    // The bias and shifts form a signed remainder by 8. From 7, the index becomes
                    // 8, 8>>3<<3 is 8, and 8-8 gives 0. A negative value is biased by 7 first so
                    // the remainder rounds toward zero.
                    if ((int)c.V1 >= 0)
                    {
                        c.V0 = c.V1;
                    }
                    else
                    {
                        c.V0 = c.V1;
                        c.V0 = c.A0 + 8u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V0 = (c.V0 << 3);
                    c.V0 = c.V1 - c.V0;
                    c.At = 2149384192u;
                    mem.WriteU32(c.At + 2128, c.V0);
                    c.S4 = 0x00000001u;
                }
            }
            // The spawn flag is set only when the low byte of the global word is 0, the step is 2,
            // the signed +2 value and the global at 25306 differ by less than 32, and the global
            // at 25348 is not 0x11. If +126 also shows a hit, the routine at 2149301696 is called
            // with 0x00590021.
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU8(c.V0 + 0xFFFFC998u);
            if (c.V0 != 0)
            {
                c.S1 = 0;
            }
            else
            {
                c.S1 = 0;
                c.V1 = mem.ReadU16(c.S3 + 44);
                c.V0 = 2u;
                if (c.V1 != c.V0)
                {
                    c.A0 = 0x00000080u;
                    goto Label_PrimSetup;
                }
                c.A0 = 0x00000080u;
                c.V0 = mem.ReadU16(c.S3 + 2);
                c.V0 = (uint)(short)c.V0;
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU16(c.V1 + 25306);
                c.V1 = (uint)(short)c.V1;
                c.V0 = c.V0 - c.V1;
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0x00000000u - c.V0;
                }
                c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 0x00000011u;
                    goto Label_PrimSetup;
                }
                c.V0 = 0x00000011u;
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU16(c.V1 + 25348);
                if (c.V1 == c.V0)
                {
                    c.T2 = 0x00000001u;
                    goto Label_PrimSetup;
                }
                c.T2 = 0x00000001u;
                c.V0 = mem.ReadU16(c.S3 + 126);
                c.V0 = (uint)(short)c.V0;
                if (c.V0 == 0)
                {
                    mem.WriteU32(c.SP + 48, c.T2);
                    goto Label_PrimSetup;
                }
                mem.WriteU32(c.SP + 48, c.T2);
                c.A0 = c.S3;
                c.A1 = 0x00590021u;
                c.A2 = 0x00000000u;
                c.RA = 2149321172u;
                Dispatcher.Call(c, m, 2149301696u);
            }
            // A0 = 0x80 on every path into the box loop. It is the starting value for the twelve
            // bytes of a newly placed box.
            c.A0 = 0x00000080u;
        // A1 walks the 8 slot words again, and S2 re-derives the chain head from +100 as Init did.
        // The corner values span -16..+15 around the signed halfwords at +2 and +6, which are also
        // saved at SP+16 and SP+24.
        Label_PrimSetup:
            c.A1 = 2149384192u;
            c.A1 = c.A1 + 2132;
            c.V0 = mem.ReadU32(c.S3 + 100);
            c.T1 = mem.ReadU16(c.S3 + 2);
            c.T1 = (uint)(short)c.T1;
            c.V1 = (c.V0 << 1);
            c.V1 = c.V1 + c.V0;
            c.V1 = (c.V1 << 2);
            c.V1 = c.V1 + c.V0;
            c.V1 = (c.V1 << 2);
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S2 = c.V1 + c.V0;
            c.T0 = c.T1 - 16;
            mem.WriteU32(c.SP + 16, c.T1);
            c.T2 = mem.ReadU16(c.S3 + 6);
            c.T2 = (uint)(short)c.T2;
            c.A3 = c.T1 + 15;
            c.A2 = c.T2 - 16;
            c.V1 = c.T2 + 15;
            mem.WriteU32(c.SP + 24, c.T2);
        // A free slot (0) is filled only when S4 is set and the slot index equals this node's
        // number S1. At most one box is placed per call.
        Label_PrimLoop:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A1);
            if (c.V0 == 0)
            {
                if (c.S4 != 0)
                {
                    c.V0 = 2149384192u;
                    c.V0 = mem.ReadU32(c.V0 + 2128);
                    if (c.V0 == c.S1)
                    {
                        c.V0 = mem.ReadU16(c.S2 + 50);
                        mem.WriteU16(c.S2 + 32, (ushort)c.T0);
                        mem.WriteU16(c.S2 + 8, (ushort)c.T0);
                        mem.WriteU16(c.S2 + 44, (ushort)c.A3);
                        mem.WriteU16(c.S2 + 20, (ushort)c.A3);
                        mem.WriteU16(c.S2 + 22, (ushort)c.A2);
                        mem.WriteU16(c.S2 + 10, (ushort)c.A2);
                        mem.WriteU16(c.S2 + 46, (ushort)c.V1);
                        mem.WriteU16(c.S2 + 34, (ushort)c.V1);
                        mem.WriteU8(c.S2 + 42, (byte)c.A0);
                        mem.WriteU8(c.S2 + 30, (byte)c.A0);
                        mem.WriteU8(c.S2 + 18, (byte)c.A0);
                        mem.WriteU8(c.S2 + 6, (byte)c.A0);
                        mem.WriteU8(c.S2 + 41, (byte)c.A0);
                        mem.WriteU8(c.S2 + 29, (byte)c.A0);
                        mem.WriteU8(c.S2 + 17, (byte)c.A0);
                        mem.WriteU8(c.S2 + 5, (byte)c.A0);
                        mem.WriteU8(c.S2 + 40, (byte)c.A0);
                        mem.WriteU8(c.S2 + 28, (byte)c.A0);
                        mem.WriteU8(c.S2 + 16, (byte)c.A0);
                        mem.WriteU8(c.S2 + 4, (byte)c.A0);
                        // Clearing the 8 bit of +50 and setting the slot to 1 marks the box
                        // active, so later calls fade it.
                        c.V0 = c.V0 & 65527;
                        mem.WriteU16(c.S2 + 50, (ushort)c.V0);
                        c.V0 = mem.ReadU32(c.A1);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU32(c.A1, c.V0);
                    }
                }
            }
            else
            {
                // An active box lowers its byte at +42 by 4 (adding 252 wraps within the byte) and
                // copies it to the other eleven bytes. From 0x80 it goes 124, 120, and so on,
                // reaching 12 after 29 calls; 12 is below 16, so the slot is freed.
                c.V0 = mem.ReadU8(c.S2 + 42);
                c.V0 = c.V0 + 252;
                mem.WriteU8(c.S2 + 42, (byte)c.V0);
                c.V0 = mem.ReadU8(c.S2 + 42);
                c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                if (c.V0 != 0)
                {
                    mem.WriteU32(c.A1, 0);
                }
                c.V0 = mem.ReadU8(c.S2 + 42);
                mem.WriteU8(c.S2 + 30, (byte)c.V0);
                mem.WriteU8(c.S2 + 18, (byte)c.V0);
                mem.WriteU8(c.S2 + 6, (byte)c.V0);
                mem.WriteU8(c.S2 + 41, (byte)c.V0);
                mem.WriteU8(c.S2 + 29, (byte)c.V0);
                mem.WriteU8(c.S2 + 17, (byte)c.V0);
                mem.WriteU8(c.S2 + 5, (byte)c.V0);
                mem.WriteU8(c.S2 + 40, (byte)c.V0);
                mem.WriteU8(c.S2 + 28, (byte)c.V0);
                mem.WriteU8(c.S2 + 16, (byte)c.V0);
                mem.WriteU8(c.S2 + 4, (byte)c.V0);
            }
            // When the hit test failed (+126 zero), the 8 bit of +50 is set on every box node,
            // including one placed this call.
            c.V0 = mem.ReadU16(c.S3 + 126);
            c.V0 = (uint)(short)c.V0;
            if (c.V0 != 0)
            {
                c.A1 = c.A1 + 4;
            }
            else
            {
                c.A1 = c.A1 + 4;
                c.V0 = mem.ReadU16(c.S2 + 50);
                c.V0 = c.V0 | 8;
                mem.WriteU16(c.S2 + 50, (ushort)c.V0);
            }
            c.S2 = mem.ReadU32(c.S2);
            c.S1 = c.S1 + 1u;
            c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.S7 = 0x00000001u;
                goto Label_PrimLoop;
            }
            // S7 is the jitter sign, starting at +1 or -1 from bit 0 of the global word. SP+32/+40
            // hold the signed global point where every chain ends.
            c.S7 = 0x00000001u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 + 0xFFFFC998u);
            c.T1 = 2147942400u;
            c.T1 = mem.ReadU16(c.T1 + 25306);
            c.T1 = (uint)(short)c.T1;
            c.T2 = 2147942400u;
            c.T2 = mem.ReadU16(c.T2 + 25310);
            c.T2 = (uint)(short)c.T2;
            c.V0 = c.V0 & 1;
            mem.WriteU32(c.SP + 32, c.T1);
            if (c.V0 == 0)
            {
                mem.WriteU32(c.SP + 40, c.T2);
            }
            else
            {
                mem.WriteU32(c.SP + 40, c.T2);
                c.S7 = 0xFFFFFFFFu;
            }
            // The chain start at SP+16 begins 3 below the +2 value and rises by 3 per pass. The
            // three chains therefore start at offsets -3, 0 and +3.
            c.T1 = mem.ReadU32(c.SP + 16);
            mem.WriteU32(c.SP + 56, 0);
            c.T1 = c.T1 - 3;
            mem.WriteU32(c.SP + 16, c.T1);
        // Each pass aims from its start point (SP+16, SP+24) at the end point. ratan2 receives the
        // negated second gap and the first gap, and FP keeps that base angle.
        Label_SeqOuter:
            Interrupts.Poll(c, m);
            c.S6 = mem.ReadU32(c.SP + 24);
            c.T2 = mem.ReadU32(c.SP + 40);
            c.T1 = mem.ReadU32(c.SP + 32);
            c.S1 = c.T2 - c.S6;
            c.T2 = mem.ReadU32(c.SP + 16);
            c.A0 = 0x00000000u - c.S1;
            c.S0 = c.T1 - c.T2;
            c.A1 = c.S0;
            c.RA = 2149321648u;
            SoTN_main.ratan2(c, m);
            long ratRes1 = (long)(int)c.S0 * (long)(int)c.S0;
            c.LO = (uint)ratRes1;
            c.HI = (uint)(ratRes1 >> 32);
            c.A0 = c.LO;
            long ratRes2 = (long)(int)c.S1 * (long)(int)c.S1;
            c.LO = (uint)ratRes2;
            c.HI = (uint)(ratRes2 >> 32);
            c.FP = c.V0;
            c.V0 = c.LO;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 12;
            c.RA = 2149321688u;
            SoTN_main.SquareRoot12(c, m);
            // Multiplying by 0x92492493, taking the high word, adding the root, shifting right 2
            // and subtracting the sign divides the root by 7, rounding toward zero. For a root of
            // 700, the high word is -300; -300+700 = 400, and 400>>2 = 100. That quotient shifted
            // right 12 is the segment length S4.
            c.V1 = 0x92492493u;
            long mulRes1 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mulRes1;
            c.HI = (uint)(mulRes1 >> 32);
            c.S1 = 0;
            c.S5 = mem.ReadU32(c.SP + 16);
            c.V1 = c.HI;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V0 = (uint)((int)c.V0 >> 31);
            c.S4 = c.V1 - c.V0;
            c.S4 = (uint)((int)c.S4 >> 12);
        // A node with +28 zero starts only when the spawn flag is set: +30 gets a countdown of 12
        // and the 8 bit of +50 is cleared. A started node counts +30 down, and at 0 it resets +28
        // and sets the 8 bit again.
        Label_SeqInner:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.S2 + 28);
            if (c.V0 != 0)
            {
                c.S7 = 0x00000000u - c.S7;
            }
            else
            {
                c.S7 = 0x00000000u - c.S7;
                c.T1 = mem.ReadU32(c.SP + 48);
                if (c.T1 == 0)
                {
                    c.V0 = 0x0000000Cu;
                    goto Label_PosCalc;
                }
                c.V0 = 0x0000000Cu;
                mem.WriteU8(c.S2 + 30, (byte)c.V0);
                c.V0 = mem.ReadU8(c.S2 + 28);
                c.V1 = mem.ReadU16(c.S2 + 50);
                c.V0 = c.V0 + 0x00000001u;
                c.V1 = c.V1 & 65527;
                mem.WriteU8(c.S2 + 28, (byte)c.V0);
                mem.WriteU16(c.S2 + 50, (ushort)c.V1);
                goto Label_PosCalc;
            }
            c.V0 = mem.ReadU8(c.S2 + 30);
            c.V0 = c.V0 - 1u;
            mem.WriteU8(c.S2 + 30, (byte)c.V0);
            c.V0 = c.V0 & 0x000000FFu;
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.S2 + 50);
                mem.WriteU8(c.S2 + 28, 0);
                c.V0 = c.V0 | 8;
                mem.WriteU16(c.S2 + 50, (ushort)c.V0);
            }
        // Each segment starts where the previous one ended (S5, S6). Its angle is the base angle
        // plus rand()&0x1FF (0..511) times the sign. The sign flips before every node, so segments
        // alternate sides of the line.
        Label_PosCalc:
            mem.WriteU16(c.S2 + 8, (ushort)c.S5);
            mem.WriteU16(c.S2 + 10, (ushort)c.S6);
            c.RA = 2149321852u;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 0x000001FFu;
            long mulRes2 = (long)(int)c.V0 * (long)(int)c.S7;
            c.LO = (uint)mulRes2;
            c.HI = (uint)(mulRes2 >> 32);
            c.V0 = c.LO;
            c.S0 = c.FP + c.V0;
            c.A0 = c.S0;
            c.RA = 2149321876u;
            SoTN_main.rcos(c, m);
            // The end is the start plus (rcos>>4 * S4)>>8 in the first halfword, and the start
            // minus (rsin>>4 * S4)>>8 in the second. Both are read back sign-extended from 16 bits
            // as the next start.
            c.V0 = (uint)((int)c.V0 >> 4);
            long mulRes3 = (long)(int)c.V0 * (long)(int)c.S4;
            c.LO = (uint)mulRes3;
            c.HI = (uint)(mulRes3 >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.V0 + c.S5;
            mem.WriteU16(c.S2 + 20, (ushort)c.V0);
            c.RA = 2149321908u;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long mulRes4 = (long)(int)c.V0 * (long)(int)c.S4;
            c.LO = (uint)mulRes4;
            c.HI = (uint)(mulRes4 >> 32);
            c.S5 = mem.ReadU16(c.S2 + 20);
            c.S5 = (uint)(short)c.S5;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S6 - c.V0;
            c.V1 = c.V0 << 16;
            mem.WriteU16(c.S2 + 22, (ushort)c.V0);
            // The eighth node (S1 = 7) has its end overwritten with the stored end point, so each
            // chain finishes there whatever the jitter.
            c.V0 = 0x00000007u;
            if (c.S1 != c.V0)
            {
                c.S6 = (uint)((int)c.V1 >> 16);
            }
            else
            {
                c.S6 = (uint)((int)c.V1 >> 16);
                c.T2 = mem.ReadU16(c.SP + 32);
                mem.WriteU16(c.S2 + 20, (ushort)c.T2);
                c.T1 = mem.ReadU16(c.SP + 40);
                mem.WriteU16(c.S2 + 22, (ushort)c.T1);
            }
            // As with the boxes, a failed hit test sets the 8 bit of +50 on each chain node.
            c.V0 = mem.ReadU16(c.S3 + 126);
            c.V0 = (uint)(short)c.V0;
            if (c.V0 != 0)
            {
                c.S1 = c.S1 + 1u;
            }
            else
            {
                c.S1 = c.S1 + 1u;
                c.V0 = mem.ReadU16(c.S2 + 50);
                c.V0 = c.V0 | 8;
                mem.WriteU16(c.S2 + 50, (ushort)c.V0);
            }
            c.S2 = mem.ReadU32(c.S2);
            c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
            if (c.V0 != 0)
            {
                goto Label_SeqInner;
            }
            // Three passes of 8 cover 24 nodes, the same 24 prepared by Init's second loop.
            c.T2 = mem.ReadU32(c.SP + 56);
            c.T1 = mem.ReadU32(c.SP + 16);
            c.T2 = c.T2 + 1u;
            c.T1 = c.T1 + 3;
            c.V0 = (uint)((int)c.T2 < 3 ? 1 : 0);
            mem.WriteU32(c.SP + 56, c.T2);
            if (c.V0 != 0)
            {
                mem.WriteU32(c.SP + 16, c.T1);
                goto Label_SeqOuter;
            }
            mem.WriteU32(c.SP + 16, c.T1);
            // FntPrint receives the format at 2149187584+28192 and the current step as its
            // argument.
            c.A1 = mem.ReadU16(c.S3 + 44);
            c.A0 = 2149187584u;
            c.A0 = c.A0 + 28192;
            c.RA = 2149322076u;
            SoTN_main.FntPrint(c, m);
        // The shared exit restores every saved register and releases the 104-byte frame. The Init
        // failure and Destroy paths jump here directly.
        Label_Epilogue:
            c.RA = mem.ReadU32(c.SP + 100);
            c.FP = mem.ReadU32(c.SP + 96);
            c.S7 = mem.ReadU32(c.SP + 92);
            c.S6 = mem.ReadU32(c.SP + 88);
            c.S5 = mem.ReadU32(c.SP + 84);
            c.S4 = mem.ReadU32(c.SP + 80);
            c.S3 = mem.ReadU32(c.SP + 76);
            c.S2 = mem.ReadU32(c.SP + 72);
            c.S1 = mem.ReadU32(c.SP + 68);
            c.S0 = mem.ReadU32(c.SP + 64);
            c.SP = c.SP + 104;
        }
    }
}
