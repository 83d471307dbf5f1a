/*
 * Runs one frame of a step-driven entity routine, choosing its work from the 16-bit step at offset
 * 0x2C of the entity passed in A0. Step 0 initializes the entity and spawns twelve child entities
 * into the consecutive 0xBC-byte slots after it. Step 1 advances to step 3 once bit 0 of a global
 * word is set. Step 2 counts down a timer and then moves to step 3. Step 3 writes a byte flag into
 * the first two child slots and moves to step 4. Any higher step does nothing.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled
{
    public static partial class SoTN_no1
    {
        #region Functions

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801BD8AC(CpuContext c, IMemory m)
        {
            var sw = (PSMemory)m;
            // S0–S2 and RA are saved in a 0x20-byte frame and restored at L03, the single exit
            // point.
            c.SP -= 0x20U;
            sw.WriteU32(c.SP + 0x00000018U, c.S2);
            c.S2 = c.A0;
            sw.WriteU32(c.SP + 0x0000001CU, c.RA);
            sw.WriteU32(c.SP + 0x00000014U, c.S1);
            sw.WriteU32(c.SP + 0x00000010U, c.S0);
            c.V1 = sw.ReadU16(c.S2 + 0x0000002CU);
            c.V0 = 1U;
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 < 2U ? 1U : 0U;
            }
            else
            {
                c.V0 = c.V1 < 2U ? 1U : 0U;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto L03;
                    }
                }
                else
                {
                    c.V0 = 2U;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3U;
                        goto L00;
                    }
                    c.V0 = 3U;
                    if (c.V1 == c.V0)
                    {
                        c.V1 = 1U; goto L01;
                    }
                    c.V1 = 1U; goto L03;
                }
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 0x00000968U;
                // S0 walks the slots after the parent, each one entity size (0xBC) further on.
                c.S0 = c.S2 + 0x000000BCU;
                c.RA = 2149308696U;
                InitializeEntity_no1(c, m);
                c.S1 = 1U;
                sw.WriteU16(c.S2 + 0x00000054U, 0);
                sw.WriteU16(c.S2 + 0x00000056U, 0);
                // Runs for S1 = 1 through 5 and fills two slots per pass. The first child's offset
                // 0x30 gets S1+0x100 and the second's gets S1, so pass 2 writes 0x102 and then 2.
                do
                {
                    Interrupts.Poll(c, m);
                    c.A0 = 0x00000036U;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149308724U;
                    CreateEntityFromEntity_no1(c, m);
                    c.V0 = c.S1 + 0x00000100U;
                    sw.WriteU16(c.S0 + 0x00000030U, (ushort)c.V0);
                    c.S0 = c.S0 + 0x000000BCU;
                    c.A0 = 0x00000036U;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149308752U;
                    CreateEntityFromEntity_no1(c, m);
                    c.V0 = c.S1;
                    sw.WriteU16(c.S0 + 0x00000030U, (ushort)c.V0);
                    c.S1 = c.S1 + 1U;
                    c.V0 = c.S1 < 0x00000006U ? 1U : 0U;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S0 = c.S0 + 0x000000BCU;
                } while (true);
                // The 11th slot gets type 0x38 and the 12th gets type 0x39.
                c.S0 = c.S0 + 0x000000BCU;
                c.A0 = 0x00000038U;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 2149308792U;
                CreateEntityFromEntity_no1(c, m);
                c.A0 = 0x00000039U;
                c.A1 = c.S2;
                c.A2 = c.S0 + 0x000000BCU;
                c.RA = 2149308808U;
                CreateEntityFromEntity_no1(c, m);
                goto L03;
            }
            // Step 1 does nothing until bit 0 of this global word is set, then adds 2 to reach
            // step 3.
            c.V0 = 2149056512U;
            c.V0 = sw.ReadU32(c.V0 + 0x00001570U);
            c.V0 = c.V0 & 0x00000001U;
            if (c.V0 == 0)
            {
                goto L03;
            }
            c.V0 = sw.ReadU16(c.S2 + 0x0000002CU);
            c.V0 = c.V0 + 0x00000002U;
        // Every step change is stored here before the shared exit.
        L02:
            sw.WriteU16(c.S2 + 0x0000002CU, (ushort)c.V0);
        L03:
            c.RA = sw.ReadU32(c.SP + 0x0000001CU);
            c.S2 = sw.ReadU32(c.SP + 0x00000018U);
            c.S1 = sw.ReadU32(c.SP + 0x00000014U);
            c.S0 = sw.ReadU32(c.SP + 0x00000010U);
            c.SP += 0x00000020U;
            return;
        // Step 2 only moves on when the 16-bit counter at 0x9C reaches zero. The shift tests only
        // its low 16 bits, so a counter of 1 becomes 0 and the step goes to 3.
        L00:
            c.V0 = sw.ReadU16(c.S2 + 0x0000009CU);
            c.V0 = c.V0 - 0x00000001U;
            sw.WriteU16(c.S2 + 0x0000009CU, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                goto L03;
            }
            c.V0 = sw.ReadU16(c.S2 + 0x0000002CU);
            c.V0 = c.V0 + 0x00000001U;
            goto L02;
        L01:
            c.V0 = sw.ReadU16(c.S2 + 0x0000002CU);
            // Offsets 0x140 and 0x1FC are byte 0x84 of the first and second child slots. Both get
            // V1, which is 1.
            sw.WriteU8(c.S2 + 0x00000140U, (byte)c.V1);
            sw.WriteU8(c.S2 + 0x000001FCU, (byte)c.V1);
            c.V0 = c.V0 + 0x00000001U;
            goto L02;
        }
        #endregion

    }
}
