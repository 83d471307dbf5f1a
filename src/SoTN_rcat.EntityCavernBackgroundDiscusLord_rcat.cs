/*
 * Three entity update routines each take an entity address in A0, branch on the 16-bit step at
 * offset 44, and read and write fields of that entity, global tables and chained records through
 * PSMemory. Two of them get a record index from a routine called through a stored pointer and turn
 * it into base + 52*index. They keep the index at +100 and the address at +124 and set bit 23 of
 * the word at +52, and the records chain through their first word.
 * EntityCavernBackgroundDiscusLord_rcat projects an 8-row grid of points each frame and copies it
 * into 21 records. EntitySpikeRoomDarkness_rcat fills two arrays and spawns pairs of child
 * entities from a 64-slot scan, and EntitySpikesDust_rcat moves and animates one entity until its
 * animation ends. Every loop calls Interrupts.Poll once per pass, and each routine saves the S
 * values, FP and RA it changes below SP and reads them back before returning.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    #pragma warning disable 0219
    #pragma warning disable 0164
    
    public static partial class SoTN_rcat
    {
        /// <summary>
        /// Updates the entity whose address arrives in A0 and is kept in S7. Step 0 runs
        /// InitializeEntity and then the step-1 work. Step 1 sets up the chained records and
        /// advances the step. Step 2 only does the per-frame projection at L0, and any larger step
        /// returns at once. Steps 0 and 1 fall through into the step-2 work in the same call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityCavernBackgroundDiscusLord_rcat(CpuContext c, IMemory m)
        {
            PSMemory mu = (PSMemory)m;
            // The frame is 120 bytes: the eleven saved values sit at 80..116, and 24..79 is
            // scratch for the projection loop's vector, buffer and two output words. Everything
            // saved is read back from the same slots at L1.
            c.SP = c.SP - 120u;
            mu.WriteU32(c.SP + 108u, c.S7);
            c.S7 = c.A0;
            mu.WriteU32(c.SP + 116u, c.RA);
            mu.WriteU32(c.SP + 112u, c.FP);
            mu.WriteU32(c.SP + 104u, c.S6);
            mu.WriteU32(c.SP + 100u, c.S5);
            mu.WriteU32(c.SP + 96u, c.S4);
            mu.WriteU32(c.SP + 92u, c.S3);
            mu.WriteU32(c.SP + 88u, c.S2);
            mu.WriteU32(c.SP + 84u, c.S1);
            mu.WriteU32(c.SP + 80u, c.S0);
            c.V1 = mu.ReadU16(c.S7 + 44);
            c.V0 = 1u;
            // Step 1 skips InitializeEntity and goes straight to the record setup.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                // The step is read as an unsigned 16-bit value, so only 0 and 1 pass the signed
                // less-than-2 test. Step 0 falls into initialization, 2 jumps to L0, and 3 or more
                // jump to L1.
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto L1;
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        goto L1;
                    }
                    goto L0;
                }
                // After InitializeEntity, +6 is set to 128 minus the 16-bit word at
                // 2147942400+12434. For example a word of 40 gives 88, which L0 later passes to
                // SetGeomOffset.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4060u;
                c.RA = 2149256992u;
                SoTN_rcat.InitializeEntity_rcat(c, m);
                c.V1 = 2147942400u;
                c.V1 = mu.ReadU16(c.V1 + 12434u);
                c.V0 = 128u;
                c.V0 = c.V0 - c.V1;
                mu.WriteU16(c.S7 + 6u, (ushort)c.V0);
            }
            // Calls the routine whose pointer is stored at 2147745792-14368 with A0=4 and A1=21.
            // The returned V0 is sign-extended from 16 bits, and -1 skips all record setup but
            // still advances the step.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mu.ReadU32(c.V0 - 14368u);
            c.A1 = 21u;
            c.RA = 2149257036u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                // The shifts and adds compute 52 times the index, ((a*3)*4 + a)*4 = 52a, so index
                // 2 lands 104 bytes past the base 2148007936+28652.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A3 = c.V0 + c.V1;
                c.V0 = mu.ReadU32(c.S7 + 52);
                c.V1 = 8388608u;
                // The word at +52 gets bit 23 (8388608) on both branches, so the flag is stored
                // even when the record pointer is zero.
                mu.WriteU32(c.S7 + 100, c.A0);
                mu.WriteU32(c.S7 + 124, c.A3);
                c.V0 = c.V0 | c.V1;
                if (c.A3 == 0)
                {
                    mu.WriteU32(c.S7 + 52, c.V0);
                }
                else
                {
                    mu.WriteU32(c.S7 + 52, c.V0);
                    c.T2 = 15u;
                    c.T1 = 548u;
                    c.T0 = 133u;
                    c.A2 = 195u;
                    c.A1 = 31u;
                    c.A0 = 1030u;
                    // Walks the chain through each record's first word until it reaches zero,
                    // giving every record the same values at 12, 14, 24, 26, 38 and 50. The bytes
                    // read back from +12 and +24 are copied to +36 and +48, so those pairs always
                    // match.
                    do
                    {
                        Interrupts.Poll(c, m);
                        mu.WriteU8(c.A3 + 12, (byte)c.T0);
                        c.V0 = mu.ReadU8(c.A3 + 12);
                        mu.WriteU8(c.A3 + 24, (byte)c.A2);
                        c.V1 = mu.ReadU8(c.A3 + 24);
                        mu.WriteU16(c.A3 + 26, (ushort)c.T2);
                        mu.WriteU16(c.A3 + 14, (ushort)c.T1);
                        mu.WriteU16(c.A3 + 38, (ushort)c.A1);
                        mu.WriteU16(c.A3 + 50, (ushort)c.A0);
                        mu.WriteU8(c.A3 + 36, (byte)c.V0);
                        mu.WriteU8(c.A3 + 48, (byte)c.V1);
                        c.A3 = mu.ReadU32(c.A3);
                    }
                    while (c.A3 != 0);
                }
                // Restarts from the pointer at +124 and makes 7 passes of three records each,
                // touching 21 records, the same count passed in A1 to the dispatched call.
                c.A3 = mu.ReadU32(c.S7 + 124);
                c.S3 = 0u;
                c.A2 = 192u;
                c.T5 = 254u;
                c.T1 = 144u;
                c.A1 = 96u;
                c.T4 = 129u;
                c.T3 = 191u;
                c.A0 = 64u;
                c.T2 = 255u;
                c.T0 = 176u;
                do
                {
                    Interrupts.Poll(c, m);
                    // Each record gets three equal bytes at +4..+6 and at +28..+30, and the whole
                    // words at +4 and +28 are then copied to +16 and +40. Because the copies are
                    // 32-bit, the byte already at +7 lands in +19 and the one at +31 in +43.
                    // Across the three records the +4/+28 bytes are 144/96, 96/64 and 64/176, and
                    // the bytes at 13, 25, 37 and 49 are set in pairs.
                    mu.WriteU8(c.A3 + 6, (byte)c.T1);
                    mu.WriteU8(c.A3 + 5, (byte)c.T1);
                    mu.WriteU8(c.A3 + 4, (byte)c.T1);
                    c.V0 = mu.ReadU32(c.A3 + 4);
                    mu.WriteU8(c.A3 + 30, (byte)c.A1);
                    mu.WriteU8(c.A3 + 29, (byte)c.A1);
                    mu.WriteU8(c.A3 + 28, (byte)c.A1);
                    c.V1 = mu.ReadU32(c.A3 + 28);
                    mu.WriteU8(c.A3 + 13, (byte)c.A2);
                    mu.WriteU8(c.A3 + 25, (byte)c.A2);
                    mu.WriteU8(c.A3 + 37, (byte)c.T5);
                    mu.WriteU8(c.A3 + 49, (byte)c.T5);
                    mu.WriteU32(c.A3 + 16, c.V0);
                    mu.WriteU32(c.A3 + 40, c.V1);
                    c.A3 = mu.ReadU32(c.A3);
                    mu.WriteU8(c.A3 + 6, (byte)c.A1);
                    mu.WriteU8(c.A3 + 5, (byte)c.A1);
                    mu.WriteU8(c.A3 + 4, (byte)c.A1);
                    c.V0 = mu.ReadU32(c.A3 + 4);
                    mu.WriteU8(c.A3 + 30, (byte)c.A0);
                    mu.WriteU8(c.A3 + 29, (byte)c.A0);
                    mu.WriteU8(c.A3 + 28, (byte)c.A0);
                    c.V1 = mu.ReadU32(c.A3 + 28);
                    mu.WriteU8(c.A3 + 13, (byte)c.T4);
                    mu.WriteU8(c.A3 + 25, (byte)c.T4);
                    mu.WriteU8(c.A3 + 37, (byte)c.T3);
                    mu.WriteU8(c.A3 + 49, (byte)c.T3);
                    mu.WriteU32(c.A3 + 16, c.V0);
                    mu.WriteU32(c.A3 + 40, c.V1);
                    c.A3 = mu.ReadU32(c.A3);
                    mu.WriteU8(c.A3 + 13, (byte)c.A2);
                    mu.WriteU8(c.A3 + 25, (byte)c.A2);
                    mu.WriteU8(c.A3 + 37, (byte)c.T2);
                    mu.WriteU8(c.A3 + 49, (byte)c.T2);
                    mu.WriteU8(c.A3 + 6, (byte)c.A0);
                    mu.WriteU8(c.A3 + 5, (byte)c.A0);
                    mu.WriteU8(c.A3 + 4, (byte)c.A0);
                    c.V0 = mu.ReadU32(c.A3 + 4);
                    mu.WriteU8(c.A3 + 30, (byte)c.T0);
                    mu.WriteU8(c.A3 + 29, (byte)c.T0);
                    mu.WriteU8(c.A3 + 28, (byte)c.T0);
                    c.V1 = mu.ReadU32(c.A3 + 28);
                    c.S3 = c.S3 + 1;
                    mu.WriteU32(c.A3 + 16, c.V0);
                    c.V0 = (uint)((int)c.S3 < 7 ? 1 : 0);
                    mu.WriteU32(c.A3 + 40, c.V1);
                    c.A3 = mu.ReadU32(c.A3);
                }
                while (c.V0 != 0);
            }
            // Writes 1 to +46 and adds one to the step, so an entity that ran step 1 does only the
            // L0 work on later calls.
            c.V0 = mu.ReadU16(c.S7 + 44);
            c.V1 = 1u;
            mu.WriteU16(c.S7 + 46, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            mu.WriteU16(c.S7 + 44, (ushort)c.V0);
            // L0 passes 192 to SetGeomScreen, then 128 and the signed 16-bit value at +6 to
            // SetGeomOffset.
            L0:
            c.A0 = 192u;
            c.RA = 2149257468u;
            SoTN_main.SetGeomScreen(c, m);
            c.A1 = (uint)(short)mu.ReadU16(c.S7 + 6);
            c.A0 = 128u;
            c.RA = 2149257480u;
            SoTN_main.SetGeomOffset(c, m);
            // The byte at +2 minus 256 lies in -256..-1. Adding 64 until the low 16 bits read as
            // non-negative leaves S6 equal to the byte mod 64; for example 200 gives -56, then 8.
            // Subtracting 128 afterwards puts S6 in -128..-65.
            c.V0 = mu.ReadU8(c.S7 + 2);
            c.V0 = c.V0 - 256u;
            if ((int)c.V0 >= 0)
            {
                c.S6 = c.V0;
            }
            else
            {
                c.S6 = c.V0;
                c.V0 = c.S6 + 64u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.S6 = c.V0;
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 >= 0)
                    {
                        break;
                    }
                    c.V0 = c.S6 + 64u;
                }
                c.V0 = c.S6 + 64u;
            }
            c.S6 = c.S6 - 128u;
            // S2 is the buffer handed to the matrix calls at SP+40, FP is a three-word vector at
            // SP+24, and S5 and S4 point to words at SP+72 and SP+76. All of them are reused on
            // each of the 8 passes.
            c.S3 = 0u;
            c.S2 = c.SP + 40u;
            c.FP = c.SP + 24u;
            c.S5 = c.SP + 72u;
            c.S4 = c.SP + 76u;
            // Each pass builds two transforms from the same X value S0 = 64*S3 + S6 - 128 and
            // stores four projected results at 528482304 + 16*S3, offsets 0, 4, 8 and 12. With S6
            // = -112, pass 0 uses -240 and pass 7 uses 208.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4956u;
                c.A1 = c.S2;
                c.RA = 2149257560u;
                SoTN_main.RotMatrix(c, m);
                // 4294966614 is -682 as a signed word. The first transform pairs it with the
                // vector (S0, 128, 200), and the second, built further on, pairs 64 with (S0, -56,
                // 200).
                c.A0 = 4294966614u;
                c.A1 = c.S2;
                c.RA = 2149257572u;
                SoTN_main.RotMatrixX(c, m);
                c.A0 = c.S2;
                c.A1 = c.FP;
                c.S0 = c.S3 << 6;
                c.V0 = c.S6 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.S0 = c.S0 + c.V0;
                c.S0 = c.S0 - 128u;
                c.V0 = 128u;
                c.T6 = 200u;
                mu.WriteU32(c.SP + 24u, c.S0);
                mu.WriteU32(c.SP + 28u, c.V0);
                mu.WriteU32(c.SP + 32u, c.T6);
                c.RA = 2149257624u;
                SoTN_main.TransMatrix(c, m);
                c.A0 = c.S2;
                c.RA = 2149257632u;
                SoTN_main.SetRotMatrix(c, m);
                c.A0 = c.S2;
                c.RA = 2149257640u;
                SoTN_main.SetTransMatrix(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4924u;
                c.S1 = c.S3 << 4;
                c.A1 = 528482304u;
                c.A1 = c.S1 + c.A1;
                c.A2 = c.S5;
                c.A3 = c.S4;
                c.RA = 2149257672u;
                // Both RotTransPers calls get source addresses 4924 and 4932 past 2149056512 and
                // destinations at +0 and +4 of this pass's 16-byte row. S5 and S4 are passed as
                // the third and fourth values each time and are overwritten by later calls.
                SoTN_main.RotTransPers(c, m);
                c.A1 = 528482304u;
                c.A1 = c.A1 | 4u;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4932u;
                c.A1 = c.S1 + c.A1;
                c.A2 = c.S5;
                c.A3 = c.S4;
                c.RA = 2149257704u;
                SoTN_main.RotTransPers(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4956u;
                c.A1 = c.S2;
                c.RA = 2149257720u;
                SoTN_main.RotMatrix(c, m);
                c.A0 = 64u;
                c.A1 = c.S2;
                c.RA = 2149257732u;
                SoTN_main.RotMatrixX(c, m);
                c.A0 = c.S2;
                c.A1 = c.FP;
                // 4294967240 is -56 as a signed word; it replaces the 128 in the vector's middle
                // word for the second transform.
                c.V0 = 4294967240u;
                c.T6 = 200u;
                mu.WriteU32(c.SP + 24u, c.S0);
                mu.WriteU32(c.SP + 28u, c.V0);
                mu.WriteU32(c.SP + 32u, c.T6);
                c.RA = 2149257764u;
                SoTN_main.TransMatrix(c, m);
                c.A0 = c.S2;
                c.RA = 2149257772u;
                SoTN_main.SetRotMatrix(c, m);
                c.A0 = c.S2;
                c.RA = 2149257780u;
                SoTN_main.SetTransMatrix(c, m);
                c.A1 = 528482304u;
                c.A1 = c.A1 | 8u;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4940u;
                c.A1 = c.S1 + c.A1;
                c.A2 = c.S5;
                c.A3 = c.S4;
                c.RA = 2149257812u;
                // The second pair of projections reads sources 4940 and 4948 past 2149056512 and
                // fills +8 and +12 of the row.
                SoTN_main.RotTransPers(c, m);
                c.A1 = 528482304u;
                c.A1 = c.A1 | 12u;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4948u;
                c.A1 = c.S1 + c.A1;
                c.A2 = c.S5;
                c.A3 = c.S4;
                c.RA = 2149257844u;
                SoTN_main.RotTransPers(c, m);
                c.S3 = c.S3 + 1u;
                c.V0 = (uint)((int)c.S3 < 8 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.T1 = 528482304u;
            }
            // Copies the table into the 21 records: pass k uses rows k and k+1, with T0 and T1 at
            // their starts, so 8 rows give 7 passes. The three records of a pass take words 0/4,
            // 4/8 and 8/12 of row k into +8 and +32 and the same words of row k+1 into +20 and
            // +44. For k=0 the first record reads offsets 0, 16, 4 and 20.
            c.T1 = 528482304u;
            c.A3 = mu.ReadU32(c.S7 + 124);
            c.S3 = 0u;
            c.T1 = c.T1 | 16u;
            c.T0 = 528482304u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = 528482304u;
                c.A0 = c.A0 | 4u;
                c.V1 = 528482304u;
                c.A2 = c.S3 << 4;
                c.A0 = c.A2 + c.A0;
                c.V0 = mu.ReadU32(c.T0);
                c.V1 = c.V1 | 20u;
                mu.WriteU32(c.A3 + 8, c.V0);
                c.V0 = mu.ReadU32(c.T1);
                c.V1 = c.A2 + c.V1;
                mu.WriteU32(c.A3 + 20, c.V0);
                c.V0 = mu.ReadU32(c.A0);
                c.A1 = 528482304u;
                mu.WriteU32(c.A3 + 32, c.V0);
                c.V0 = mu.ReadU32(c.V1);
                c.A1 = c.A1 | 8u;
                mu.WriteU32(c.A3 + 44, c.V0);
                c.A3 = mu.ReadU32(c.A3);
                c.V0 = mu.ReadU32(c.A0);
                c.A1 = c.A2 + c.A1;
                mu.WriteU32(c.A3 + 8, c.V0);
                c.V0 = mu.ReadU32(c.V1);
                c.V1 = 528482304u;
                c.V1 = c.V1 | 24u;
                mu.WriteU32(c.A3 + 20, c.V0);
                c.V0 = mu.ReadU32(c.A1);
                c.V1 = c.A2 + c.V1;
                mu.WriteU32(c.A3 + 32, c.V0);
                c.V0 = mu.ReadU32(c.V1);
                mu.WriteU32(c.A3 + 44, c.V0);
                c.A3 = mu.ReadU32(c.A3);
                c.V0 = mu.ReadU32(c.A1);
                mu.WriteU32(c.A3 + 8, c.V0);
                c.V0 = mu.ReadU32(c.V1);
                c.T0 = c.T0 + 16u;
                mu.WriteU32(c.A3 + 20, c.V0);
                c.At = 528482304u;
                c.At = c.A2 + c.At;
                c.V0 = mu.ReadU32(c.At + 12);
                c.S3 = c.S3 + 1u;
                mu.WriteU32(c.A3 + 32, c.V0);
                c.At = 528482304u;
                c.At = c.A2 + c.At;
                c.V0 = mu.ReadU32(c.At + 28);
                mu.WriteU32(c.A3 + 44, c.V0);
                c.V0 = (uint)((int)c.S3 < 7 ? 1 : 0);
                c.A3 = mu.ReadU32(c.A3);
                if (c.V0 == 0)
                {
                    break;
                }
                c.T1 = c.T1 + 16u;
            }
            c.T1 = c.T1 + 16u;
            L1:
            c.RA = mu.ReadU32(c.SP + 116);
            c.FP = mu.ReadU32(c.SP + 112);
            c.S7 = mu.ReadU32(c.SP + 108);
            c.S6 = mu.ReadU32(c.SP + 104);
            c.S5 = mu.ReadU32(c.SP + 100);
            c.S4 = mu.ReadU32(c.SP + 96);
            c.S3 = mu.ReadU32(c.SP + 92);
            c.S2 = mu.ReadU32(c.SP + 88);
            c.S1 = mu.ReadU32(c.SP + 84);
            c.S0 = mu.ReadU32(c.SP + 80);
            c.SP = c.SP + 120u;
        }
        
        /// <summary>
        /// Updates the entity at A0, kept in S3. Step 0 initializes it, and unless the byte at
        /// 2147745792-16842 is nonzero it fills two arrays, sets up two records and runs the spawn
        /// scan. Step 1 runs only the spawn scan, and any other step skips it. Every path except
        /// early destruction ends by rechecking that byte and destroying the entity when it is
        /// nonzero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySpikeRoomDarkness_rcat(CpuContext c, IMemory m)
        {
            PSMemory mu = (PSMemory)m;
            c.SP = c.SP - 48u;
            mu.WriteU32(c.SP + 28u, c.S3);
            c.S3 = c.A0;
            mu.WriteU32(c.SP + 44u, c.RA);
            mu.WriteU32(c.SP + 40u, c.S6);
            mu.WriteU32(c.SP + 36u, c.S5);
            mu.WriteU32(c.SP + 32u, c.S4);
            mu.WriteU32(c.SP + 24u, c.S2);
            mu.WriteU32(c.SP + 20u, c.S1);
            mu.WriteU32(c.SP + 16u, c.S0);
            c.V1 = mu.ReadU16(c.S3 + 44);
            if (c.V1 == 0)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.S2 = 0u;
                    goto L0;
                }
                c.S2 = 0u;
                goto L1;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 4060u;
            c.RA = 2149258224u;
            SoTN_rcat.InitializeEntity_rcat(c, m);
            c.V0 = 2147745792u;
            // A nonzero byte sends the entity straight to DestroyEntity at L2, before any arrays
            // or records are touched.
            c.V0 = mu.ReadU8(c.V0 - 16842u);
            if (c.V0 != 0)
            {
                c.A0 = 4080u;
                goto L2;
            }
            c.A0 = 4080u;
            // Stores 216 as a 16-bit and as a 32-bit value at two global addresses. Each loop then
            // scans 768 16-bit entries of an array whose pointer is reread every pass and replaces
            // only zero entries with 4080, so nonzero entries keep their values.
            c.S2 = 0u;
            c.V0 = 216u;
            c.At = 2147942400u;
            mu.WriteU16(c.At + 13308, (ushort)c.V0);
            c.V0 = 216u;
            c.At = 2148073472u;
            mu.WriteU32(c.At + 29704, c.V0);
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = 2147942400u;
                c.V0 = mu.ReadU32(c.V0 + 12420);
                c.V1 = c.S2 << 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = mu.ReadU16(c.V1);
                if (c.V0 != 0)
                {
                    c.S2 = c.S2 + 1u;
                }
                else
                {
                    c.S2 = c.S2 + 1u;
                    mu.WriteU16(c.V1, (ushort)c.A0);
                }
                c.V0 = (uint)((int)c.S2 < 768 ? 1 : 0);
            }
            while (c.V0 != 0);
            c.S2 = 0u;
            c.A0 = 4080u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = 2147942400u;
                c.V0 = mu.ReadU32(c.V0 + 12504);
                c.V1 = c.S2 << 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = mu.ReadU16(c.V1);
                if (c.V0 != 0)
                {
                    c.S2 = c.S2 + 1u;
                }
                else
                {
                    c.S2 = c.S2 + 1u;
                    mu.WriteU16(c.V1, (ushort)c.A0);
                }
                c.V0 = (uint)((int)c.S2 < 768 ? 1 : 0);
            }
            while (c.V0 != 0);
            // Makes the same kind of request as the other entity, with A0=3 and A1=2; a result of
            // -1 destroys the entity at L2. The 52-byte index math, +100, +124 and bit 23 of +52
            // follow the same pattern.
            c.A0 = 3u;
            c.V0 = 2147745792u;
            c.V0 = mu.ReadU32(c.V0 - 14368u);
            c.A1 = 2u;
            c.RA = 2149258400u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L2;
            }
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.V0 = c.V0 + c.V1;
            c.V1 = mu.ReadU32(c.S3 + 52);
            mu.WriteU32(c.S3 + 100, c.A0);
            c.A0 = 8388608u;
            mu.WriteU32(c.S3 + 124, c.V0);
            c.V1 = c.V1 | c.A0;
            mu.WriteU32(c.S3 + 52, c.V1);
            // The first record gets 256 at 20, 34, 44 and 46 and zero at 8, 10, 22 and 32. The
            // word built from three 104 bytes at +4 is copied to 16, 28 and 40, and all three
            // copies carry whatever byte sat at +7.
            c.V1 = 256u;
            mu.WriteU16(c.V0 + 20, (ushort)c.V1);
            mu.WriteU16(c.V0 + 44, (ushort)c.V1);
            mu.WriteU16(c.V0 + 46, (ushort)c.V1);
            mu.WriteU16(c.V0 + 34, (ushort)c.V1);
            c.V1 = 104u;
            mu.WriteU8(c.V0 + 4, (byte)c.V1);
            mu.WriteU8(c.V0 + 5, (byte)c.V1);
            mu.WriteU8(c.V0 + 6, (byte)c.V1);
            c.A0 = mu.ReadU32(c.V0 + 4);
            c.A1 = mu.ReadU32(c.V0 + 4);
            c.A2 = mu.ReadU32(c.V0 + 4);
            c.V1 = 208u;
            mu.WriteU16(c.V0 + 38, (ushort)c.V1);
            c.V1 = 81u;
            mu.WriteU16(c.V0 + 50, (ushort)c.V1);
            c.V1 = 3u;
            mu.WriteU16(c.V0 + 8, (ushort)0);
            mu.WriteU16(c.V0 + 32, (ushort)0);
            mu.WriteU16(c.V0 + 22, (ushort)0);
            mu.WriteU16(c.V0 + 10, (ushort)0);
            mu.WriteU32(c.V0 + 16, c.A0);
            mu.WriteU32(c.V0 + 28, c.A1);
            mu.WriteU32(c.V0 + 40, c.A2);
            // The second record, reached through the link word, gets 3 at +7 before its +4 word is
            // read, so the copy at +28 carries 3 in its top byte. Its 8/32 pair is 768 minus the
            // word at 2147942400+12430 and its 20/44 pair is 576 minus it; a word of 100 gives 668
            // and 476.
            c.V0 = mu.ReadU32(c.V0);
            c.A1 = 2147942400u;
            c.A1 = c.A1 + 12430u;
            mu.WriteU8(c.V0 + 7, (byte)c.V1);
            c.A0 = mu.ReadU16(c.A1);
            c.V1 = 768u;
            c.V1 = c.V1 - c.A0;
            mu.WriteU16(c.V0 + 32, (ushort)c.V1);
            mu.WriteU16(c.V0 + 8, (ushort)c.V1);
            c.A0 = mu.ReadU16(c.A1);
            c.V1 = 576u;
            c.V1 = c.V1 - c.A0;
            mu.WriteU16(c.V0 + 44, (ushort)c.V1);
            mu.WriteU16(c.V0 + 20, (ushort)c.V1);
            c.V1 = 2147942400u;
            c.V1 = mu.ReadU16(c.V1 + 12434u);
            // +10 and +22 get the negated word at 2147942400+12434, and +34 and +46 get 240 minus
            // it. A word of 16 stores 65520 and 224.
            c.V1 = 0u - c.V1;
            mu.WriteU16(c.V0 + 22, (ushort)c.V1);
            mu.WriteU16(c.V0 + 10, (ushort)c.V1);
            c.A2 = 2147942400u;
            c.A2 = mu.ReadU16(c.A2 + 12434u);
            c.V1 = 128u;
            mu.WriteU8(c.V0 + 6, (byte)c.V1);
            mu.WriteU8(c.V0 + 5, (byte)c.V1);
            mu.WriteU8(c.V0 + 4, (byte)c.V1);
            c.A0 = mu.ReadU32(c.V0 + 4);
            c.V1 = 206u;
            mu.WriteU16(c.V0 + 38, (ushort)c.V1);
            c.V1 = 51u;
            mu.WriteU16(c.V0 + 50, (ushort)c.V1);
            c.V1 = 240u;
            // Bytes 16..18 are cleared, and the resulting word, whose top byte is the one already
            // at +19, is copied to +40.
            mu.WriteU8(c.V0 + 18, (byte)0);
            mu.WriteU8(c.V0 + 17, (byte)0);
            mu.WriteU8(c.V0 + 16, (byte)0);
            c.A1 = mu.ReadU32(c.V0 + 16);
            c.V1 = c.V1 - c.A2;
            mu.WriteU16(c.V0 + 46, (ushort)c.V1);
            mu.WriteU16(c.V0 + 34, (ushort)c.V1);
            mu.WriteU32(c.V0 + 28, c.A0);
            mu.WriteU32(c.V0 + 40, c.A1);
            c.S2 = 0u;
            // L0 scans 64 slots 188 bytes apart, with S1 starting at 2147942400+13408. S2 counts
            // the slots and is 0 on every path into L0.
            L0:
            c.S6 = 2148007936u;
            c.S6 = c.S6 - 10152u;
            c.S5 = 2148007936u;
            c.S5 = c.S5 - 4136u;
            c.S4 = 95u;
            c.S1 = 2147942400u;
            c.S1 = c.S1 + 13408u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = mu.ReadU16(c.S1 - 98);
                c.V0 = 52u;
                // A slot qualifies when the word 98 bytes before S1 is 52 and the signed word at
                // S1 is zero. Two entities are then allocated with the same A0 and A1. Each
                // non-null one is created from the current entity with 33 and given the words 134,
                // 130 and 116 bytes before S1, 95 at +36, and 0 (first) or 1 (second) at +48.
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)(short)mu.ReadU16(c.S1);
                    if (c.V0 != 0)
                    {
                        c.A0 = c.S6;
                    }
                    else
                    {
                        c.A0 = c.S6;
                        c.A1 = c.S5;
                        c.RA = 2149258804u;
                        SoTN_rcat.AllocEntity_rcat(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0)
                        {
                            c.A0 = 33u;
                        }
                        else
                        {
                            c.A0 = 33u;
                            c.A1 = c.S0;
                            c.RA = 2149258824u;
                            SoTN_rcat.CreateEntityFromCurrentEntity_rcat(c, m);
                            c.V0 = mu.ReadU16(c.S1 - 134);
                            mu.WriteU16(c.S0 + 2, (ushort)c.V0);
                            c.V0 = mu.ReadU16(c.S1 - 130);
                            mu.WriteU16(c.S0 + 6, (ushort)c.V0);
                            c.V0 = mu.ReadU16(c.S1 - 116);
                            mu.WriteU16(c.S0 + 36, (ushort)c.S4);
                            mu.WriteU16(c.S0 + 48, (ushort)0);
                            mu.WriteU16(c.S0 + 20, (ushort)c.V0);
                        }
                        c.A0 = c.S6;
                        c.A1 = c.S5;
                        c.RA = 2149258876u;
                        SoTN_rcat.AllocEntity_rcat(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0)
                        {
                            c.A0 = 33u;
                        }
                        else
                        {
                            c.A0 = 33u;
                            c.A1 = c.S0;
                            c.RA = 2149258896u;
                            SoTN_rcat.CreateEntityFromCurrentEntity_rcat(c, m);
                            c.V0 = mu.ReadU16(c.S1 - 134);
                            mu.WriteU16(c.S0 + 2, (ushort)c.V0);
                            c.V0 = mu.ReadU16(c.S1 - 130);
                            mu.WriteU16(c.S0 + 6, (ushort)c.V0);
                            c.V1 = mu.ReadU16(c.S1 - 116);
                            c.V0 = 1u;
                            mu.WriteU16(c.S0 + 36, (ushort)c.S4);
                            mu.WriteU16(c.S0 + 48, (ushort)c.V0);
                            mu.WriteU16(c.S0 + 20, (ushort)c.V1);
                        }
                        // 64 is written to the slot word even when both allocations returned zero,
                        // so the slot fails the zero test on later scans while that word stays
                        // nonzero.
                        c.V0 = 64u;
                        mu.WriteU16(c.S1, (ushort)c.V0);
                    }
                }
                c.S2 = c.S2 + 1u;
                c.V0 = (uint)((int)c.S2 < 64 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S1 = c.S1 + 188u;
            }
            c.S1 = c.S1 + 188u;
            L1:
            c.V0 = 2147745792u;
            c.V0 = mu.ReadU8(c.V0 - 16842u);
            if (c.V0 == 0)
            {
                goto L3;
            }
            L2:
            c.A0 = c.S3;
            c.RA = 2149258992u;
            SoTN_rcat.DestroyEntity_rcat(c, m);
            L3:
            c.RA = mu.ReadU32(c.SP + 44);
            c.S6 = mu.ReadU32(c.SP + 40);
            c.S5 = mu.ReadU32(c.SP + 36);
            c.S4 = mu.ReadU32(c.SP + 32);
            c.S3 = mu.ReadU32(c.SP + 28);
            c.S2 = mu.ReadU32(c.SP + 24);
            c.S1 = mu.ReadU32(c.SP + 20);
            c.S0 = mu.ReadU32(c.SP + 16);
            c.SP = c.SP + 48u;
        }
        
        /// <summary>
        /// Updates the entity at A0, kept in S0. Step 0 initializes it and sets its velocity, and
        /// any other step moves and animates it and destroys it once AnimateEntity returns zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySpikesDust_rcat(CpuContext c, IMemory m)
        {
            PSMemory mu = (PSMemory)m;
            c.SP = c.SP - 24u;
            mu.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mu.WriteU32(c.SP + 20u, c.RA);
            c.V0 = mu.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4036u;
                c.RA = 2149259084u;
                SoTN_rcat.InitializeEntity_rcat(c, m);
                // Sets +36 to 160, +84 to 8, +86 to 1 and +22 to 32923. The entity in A0 and the
                // fixed address in A1 are in place when the fixed dispatch target is called.
                c.A0 = c.S0;
                c.A1 = 2147942400u;
                c.A1 = c.A1 + 13272u;
                c.V0 = 160u;
                mu.WriteU16(c.A0 + 36, (ushort)c.V0);
                c.V0 = 8u;
                mu.WriteU16(c.A0 + 84, (ushort)c.V0);
                c.V0 = 1u;
                mu.WriteU16(c.A0 + 86, (ushort)c.V0);
                c.V0 = 32923u;
                mu.WriteU16(c.A0 + 22, (ushort)c.V0);
                c.RA = 2149259132u;
                Dispatcher.Call(c, m, 2149285156u);
                // The dispatch result, sign-extended from 16 bits, becomes the first value for
                // SetEntityVelocityFromAngle, with 40 as the second.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.A1 = 40u;
                c.RA = 2149259148u;
                SoTN_rcat.SetEntityVelocityFromAngle_rcat(c, m);
            }
            else
            {
                // MoveEntity gets A0 unchanged from entry, which is the same entity kept in S0.
                c.RA = 2149259164u;
                SoTN_rcat.MoveEntity_rcat(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4964u;
                c.A1 = c.S0;
                c.RA = 2149259180u;
                SoTN_rcat.AnimateEntity_rcat(c, m);
                // A zero result from AnimateEntity, called with the fixed address 2149056512+4964,
                // destroys the entity.
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 2149259196u;
                    SoTN_rcat.DestroyEntity_rcat(c, m);
                }
            }
            c.RA = mu.ReadU32(c.SP + 20);
            c.S0 = mu.ReadU32(c.SP + 16);
            c.SP = c.SP + 24u;
        }
    }
}
