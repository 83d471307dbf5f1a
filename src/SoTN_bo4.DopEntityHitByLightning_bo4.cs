/*
 * Runs one frame of behaviour for the entity whose address arrives in A0, choosing the work by the
 * step halfword at offset 44. Step 0 gets an index from a routine called through a table, seeds
 * the entity's angle and phase fields, and fills the chain of 52-byte records that the index
 * selects. Step 1 places the entity at an offset from the point held in the globals at
 * 2147942400+25304/25308, until a frame count or a global check moves it on. Step 2 does the same
 * with random scaling, an upward-accumulating drift and a lifetime countdown. Unless step 0 fails
 * or the lifetime runs out, each frame then shifts the first six chained records one place and
 * rebuilds the last one's corners; otherwise the entity goes to the routine at 2149293524.
 */
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
namespace Recompiled
{
    public static partial class SoTN_bo4
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DopEntityHitByLightning_bo4(CpuContext c, IMemory m)
        {
            // The cast assumes every caller passes a PSMemory; any other IMemory implementation
            // throws InvalidCastException here.
            PSMemory memory = (PSMemory)m;
            // Reserves a 56-byte stack frame; the saved registers fill its top 32 bytes (offsets
            // 24 to 52), which the epilogue reads back.
            c.SP -= 56;
            memory.WriteU32(c.SP + (56 + -20), c.S3);
            // S3 holds the entity address for the whole routine, so its old value is saved on the
            // line before this overwrite.
            c.S3 = c.A0;
            memory.WriteU32(c.SP + (56 + -4), c.RA);
            memory.WriteU32(c.SP + (56 + -8), c.S6);
            memory.WriteU32(c.SP + (56 + -12), c.S5);
            memory.WriteU32(c.SP + (56 + -16), c.S4);
            memory.WriteU32(c.SP + (56 + -24), c.S2);
            memory.WriteU32(c.SP + (56 + -28), c.S1);
            memory.WriteU32(c.SP + (56 + -32), c.S0);
            // A zero high byte in the flags halfword at 48 selects the global check for the
            // advance condition S0; otherwise the frame counter is used. The flags' low 4 bits are
            // used later as the sector of the angle at 124.
            c.V0 = memory.ReadU16(c.S3 + 48u);
            c.V0 = c.V0 & 65280u;
            if (c.V0 == 0u)
            {
                // S0 becomes 1 whenever the global halfword at 2147942400+25348 is anything other
                // than 11.
                c.S0 = 0u;
                c.V1 = 2147942400u;
                c.V1 = memory.ReadU16(c.V1 + 25348u);
                c.V0 = 11u;
                if (c.V1 != c.V0)
                {
                    c.S0 = 1u;
                }
            }
            else
            {
                // The halfword at 156 counts calls. 11010048 is 168<<16, so the signed comparison
                // sets S0 once the new count passes 168. Example: old count 168 becomes 169, and
                // 169<<16 > 168<<16 gives S0 = 1. Counts of 32768 and up shift to negative values
                // and give 0.
                c.S0 = 0u;
                c.V0 = memory.ReadU16(c.S3 + 156u);
                c.V1 = 11010048u;
                c.V0 = c.V0 + 1u;
                c.A0 = c.V0 << 16;
                c.S0 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
                memory.WriteU16(c.S3 + 156u, (ushort)c.V0);
            }
            // This flag selects teardown instead of the record update. It is set only when step 0
            // gets a -1 index or step 2's lifetime reaches zero.
            bool destroy = false;
            // Step 1 is handled first, then 0 and 2. Any step above 2 skips all movement and goes
            // straight to the record update.
            c.V1 = memory.ReadU16(c.S3 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                c.RA = 2149375440u;
                SoTN_main.rand(c, m);
                // The angle keeps the flag nibble as bits 9–12 and adds a random 0–511, so each
                // flag value owns a 512-wide sector. Example: nibble 3 and rand 100 give 3*512+100
                // = 1636.
                c.V0 = c.V0 & 511u;
                c.V1 = memory.ReadU16(c.S3 + 48u);
                c.A0 = (uint)(short)memory.ReadU16(c.S3 + 128u);
                c.V1 = c.V1 & 15u;
                c.V1 = c.V1 << 9;
                c.V1 = c.V1 + c.V0;
                memory.WriteU16(c.S3 + 124u, (ushort)c.V1);
                c.RA = 2149375472u;
                // S2 is rsin of the phase at 128, taken before the phase advances by the step at
                // 130, so this frame uses the previous phase.
                SoTN_main.rsin(c, m);
                c.S2 = c.V0;
                c.V0 = memory.ReadU16(c.S3 + 128u);
                c.V1 = memory.ReadU16(c.S3 + 130u);
                c.A0 = (uint)(short)memory.ReadU16(c.S3 + 124u);
                c.V0 = c.V0 + c.V1;
                memory.WriteU16(c.S3 + 128u, (ushort)c.V0);
                c.RA = 2149375500u;
                SoTN_main.rcos(c, m);
                {
                    // rcos(angle) times the phase sine, arithmetic-shifted right 7, is multiplied
                    // by 12 through (v*2+v)*4. Adding the global word at 25304 gives the 32-bit
                    // word stored at the entity's offset 0.
                    long prod = (long)(int)c.V0 * (long)(int)c.S2;
                    c.LO = (uint)prod;
                    c.HI = (uint)(prod >> 32);
                }
                c.A0 = (uint)(short)memory.ReadU16(c.S3 + 124u);
                c.V1 = c.LO;
                c.V1 = (uint)((int)c.V1 >> 7);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.S1 = c.V0 << 2;
                c.RA = 2149375532u;
                SoTN_main.rsin(c, m);
                {
                    // rsin(angle) times the phase sine, shifted right 7, becomes -14v through v-8v
                    // and then doubling. Adding the global at 25308 gives the word at offset 4.
                    // Example: a shifted product of 10 gives -140.
                    long prod = (long)(int)c.V0 * (long)(int)c.S2;
                    c.LO = (uint)prod;
                    c.HI = (uint)(prod >> 32);
                }
                c.V0 = 2147942400u;
                c.V0 = memory.ReadU32(c.V0 + 25304u);
                c.V0 = c.S1 + c.V0;
                memory.WriteU32(c.S3, c.V0);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 7);
                c.V1 = c.V0 << 3;
                c.V0 = c.V0 - c.V1;
                c.A0 = c.V0 << 1;
                c.V0 = 2147942400u;
                c.V0 = memory.ReadU32(c.V0 + 25308u);
                c.V1 = (uint)(short)memory.ReadU16(c.S3 + 146u);
                c.V0 = c.A0 + c.V0;
                // Both branches store the word at offset 4. Only when halfword 146 is nonzero does
                // the global word at 2149384192+19824 also matter: any of its bits 1–3 forces S0
                // to 1.
                if (c.V1 == 0u)
                {
                    memory.WriteU32(c.S3 + 4u, c.V0);
                }
                else
                {
                    memory.WriteU32(c.S3 + 4u, c.V0);
                    c.V0 = 2149384192u;
                    c.V0 = memory.ReadU32(c.V0 + 19824u);
                    c.V0 = c.V0 & 14u;
                    if (c.V0 != 0u)
                    {
                        c.S0 = 1u;
                    }
                }
                // Once the advance condition holds, the lifetime at 144 gets a random 16–31 and
                // the step moves to 2.
                if (c.S0 != 0u)
                {
                    c.RA = 2149375644u;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 15u;
                    c.V1 = memory.ReadU16(c.S3 + 44u);
                    c.V0 = c.V0 + 16u;
                    memory.WriteU16(c.S3 + 144u, (ushort)c.V0);
                    c.V1 = c.V1 + 1u;
                    memory.WriteU16(c.S3 + 44u, (ushort)c.V1);
                }
            }
            else
            {
                // Reaching here means the step is 0, 2 or higher, since step 1 was taken above.
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    // Step 0 calls the routine whose address is read from 2147745792-14408, with
                    // A0 = 4 and A1 = 6. Its result, sign-extended from 16 bits, is stored at 100
                    // as the record index. A result of -1 flags teardown.
                    c.A0 = 4u;
                    if (c.V1 == 0u)
                    {
                        c.V0 = 2147745792u;
                        c.V0 = memory.ReadU32(c.V0 - 14408u);
                        c.A1 = 6u;
                        c.RA = 2149375016u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = uint.MaxValue;
                        if (c.V0 == c.V1)
                        {
                            memory.WriteU32(c.S3 + 100u, c.V0);
                            destroy = true;
                        }
                        else
                        {
                            memory.WriteU32(c.S3 + 100u, c.V0);
                            // The word at 52 gets 142606336. The angle is seeded as in step 1 but
                            // with only a random 0–63 inside the sector. The phase at 128 gets a
                            // full random value truncated to 16 bits, and the phase step at 130
                            // gets 256–767.
                            c.V0 = 142606336u;
                            memory.WriteU32(c.S3 + 52u, c.V0);
                            c.RA = 2149375048u;
                            SoTN_main.rand(c, m);
                            c.V1 = memory.ReadU16(c.S3 + 48u);
                            c.V0 = c.V0 & 63u;
                            c.V1 = c.V1 & 15u;
                            c.V1 = c.V1 << 9;
                            c.V1 = c.V1 + c.V0;
                            memory.WriteU16(c.S3 + 124u, (ushort)c.V1);
                            c.RA = 2149375076u;
                            SoTN_main.rand(c, m);
                            memory.WriteU16(c.S3 + 128u, (ushort)c.V0);
                            c.RA = 2149375084u;
                            SoTN_main.rand(c, m);
                            c.V0 = c.V0 & 511u;
                            c.V1 = memory.ReadU32(c.S3 + 100u);
                            c.V0 = c.V0 + 256u;
                            memory.WriteU16(c.S3 + 130u, (ushort)c.V0);
                            // The index times 52 (v*3, *4, +v, *4) is added to 2148007936+28652 to
                            // give the head record. Each record links to the next through the word
                            // at its offset 0. Example: index 2 gives base+104.
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V1 = 2148007936u;
                            c.V1 = c.V1 + 28652u;
                            c.S2 = c.V0 + c.V1;
                            // Each record, followed until a zero link, gets its four coordinate
                            // pairs (8/10, 20/22, 32/34, 44/46) collapsed onto the entity's
                            // halfwords at 2 and 6, so the shape starts as a point. Halfword 26 is
                            // set to 26, halfword 50 to 51, and the twelve bytes at 4–6, 16–18,
                            // 28–30 and 40–42 to 128.
                            if (c.S2 != 0u)
                            {
                                c.S1 = 2149056512u;
                                c.S1 = c.S1 + 7596u;
                                c.S0 = 128u;
                                do
                                {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    c.V0 = memory.ReadU16(c.S3 + 2u);
                                    memory.WriteU16(c.S2 + 44u, (ushort)c.V0);
                                    memory.WriteU16(c.S2 + 32u, (ushort)c.V0);
                                    memory.WriteU16(c.S2 + 20u, (ushort)c.V0);
                                    memory.WriteU16(c.S2 + 8u, (ushort)c.V0);
                                    c.V1 = memory.ReadU16(c.S3 + 6u);
                                    c.V0 = 26u;
                                    memory.WriteU16(c.S2 + 26u, (ushort)c.V0);
                                    memory.WriteU16(c.S2 + 46u, (ushort)c.V1);
                                    memory.WriteU16(c.S2 + 34u, (ushort)c.V1);
                                    memory.WriteU16(c.S2 + 22u, (ushort)c.V1);
                                    memory.WriteU16(c.S2 + 10u, (ushort)c.V1);
                                    c.RA = 2149375208u;
                                    // Halfword 14 takes one of the two consecutive halfwords at
                                    // 2149056512+7596, picked by a random bit.
                                    SoTN_main.rand(c, m);
                                    c.V0 = c.V0 & 1u;
                                    c.V0 = c.V0 << 1;
                                    c.V0 = c.V0 + c.S1;
                                    c.V0 = memory.ReadU16(c.V0);
                                    memory.WriteU16(c.S2 + 14u, (ushort)c.V0);
                                    c.V1 = 2147942400u;
                                    c.V1 = memory.ReadU16(c.V1 + 25340u);
                                    c.V0 = 51u;
                                    memory.WriteU8(c.S2 + 42u, (byte)c.S0);
                                    memory.WriteU8(c.S2 + 41u, (byte)c.S0);
                                    memory.WriteU8(c.S2 + 40u, (byte)c.S0);
                                    memory.WriteU8(c.S2 + 30u, (byte)c.S0);
                                    memory.WriteU8(c.S2 + 29u, (byte)c.S0);
                                    memory.WriteU8(c.S2 + 28u, (byte)c.S0);
                                    memory.WriteU8(c.S2 + 18u, (byte)c.S0);
                                    memory.WriteU8(c.S2 + 17u, (byte)c.S0);
                                    memory.WriteU8(c.S2 + 16u, (byte)c.S0);
                                    memory.WriteU8(c.S2 + 6u, (byte)c.S0);
                                    memory.WriteU8(c.S2 + 5u, (byte)c.S0);
                                    memory.WriteU8(c.S2 + 4u, (byte)c.S0);
                                    memory.WriteU16(c.S2 + 50u, (ushort)c.V0);
                                    // Halfword 38 gets the global halfword at 2147942400+25340
                                    // minus 2.
                                    c.V1 = c.V1 - 2u;
                                    memory.WriteU16(c.S2 + 38u, (ushort)c.V1);
                                    c.S2 = memory.ReadU32(c.S2);
                                } while (c.S2 != 0u);
                            }
                            // Halfword 146 is set to 1 only when the global word at 25316 is
                            // nonzero and the global halfword at 25348 is not 17. That value
                            // enables the extra advance check in step 1.
                            c.V0 = 2147942400u;
                            c.V0 = memory.ReadU32(c.V0 + 25316u);
                            if (c.V0 == 0u)
                            {
                                c.V0 = 17u;
                            }
                            else
                            {
                                c.V0 = 17u;
                                c.V1 = 2147942400u;
                                c.V1 = memory.ReadU16(c.V1 + 25348u);
                                if (c.V1 == c.V0)
                                {
                                    c.V0 = 1u;
                                }
                                else
                                {
                                    c.V0 = 1u;
                                    memory.WriteU16(c.S3 + 146u, (ushort)c.V0);
                                }
                            }
                            // The radius at 148 starts at 16. The routine whose address is held at
                            // 2147745792-14372 is then called twice, with A0 = 1693 and then 1637.
                            // S0 keeps the slot address so the pointer is read again before the
                            // second call.
                            c.V0 = 16u;
                            c.S0 = 2147745792u;
                            c.S0 = c.S0 - 14372u;
                            memory.WriteU16(c.S3 + 148u, (ushort)c.V0);
                            c.V0 = memory.ReadU32(c.S0);
                            c.A0 = 1693u;
                            c.RA = 2149375396u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            c.V0 = memory.ReadU32(c.S0);
                            c.A0 = 1637u;
                            c.RA = 2149375412u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            c.V0 = memory.ReadU16(c.S3 + 44u);
                            c.V0 = c.V0 + 1u;
                            memory.WriteU16(c.S3 + 44u, (ushort)c.V0);
                        }
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        // Only the low 16 bits of the lifetime are tested, so reaching zero flags
                        // teardown before any movement. A lifetime already at 0 wraps to 65535 and
                        // keeps running.
                        c.V0 = memory.ReadU16(c.S3 + 144u);
                        c.V0 = c.V0 - 1u;
                        memory.WriteU16(c.S3 + 144u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if (c.V0 == 0u)
                        {
                            destroy = true;
                        }
                        else
                        {
                            // The radius, read as signed, shrinks by 1 per frame while it is
                            // positive and stays put at 0 or below.
                            c.V0 = (uint)(short)memory.ReadU16(c.S3 + 148u);
                            if ((int)c.V0 <= 0)
                            {
                                c.V1 = c.V0;
                            }
                            else
                            {
                                c.V1 = c.V0;
                                c.V0 = c.V1 - 1u;
                                memory.WriteU16(c.S3 + 148u, (ushort)c.V0);
                            }
                            c.RA = 2149375748u;
                            // The angle is seeded as in step 1, but with a random 0–255 offset
                            // inside the sector.
                            SoTN_main.rand(c, m);
                            c.V0 = c.V0 & 255u;
                            c.V1 = memory.ReadU16(c.S3 + 48u);
                            c.A0 = (uint)(short)memory.ReadU16(c.S3 + 128u);
                            c.V1 = c.V1 & 15u;
                            c.V1 = c.V1 << 9;
                            c.V1 = c.V1 + c.V0;
                            memory.WriteU16(c.S3 + 124u, (ushort)c.V1);
                            c.RA = 2149375780u;
                            SoTN_main.rsin(c, m);
                            c.S2 = c.V0;
                            c.V0 = memory.ReadU16(c.S3 + 128u);
                            c.V1 = memory.ReadU16(c.S3 + 130u);
                            c.A0 = (uint)(short)memory.ReadU16(c.S3 + 124u);
                            c.V0 = c.V0 + c.V1;
                            memory.WriteU16(c.S3 + 128u, (ushort)c.V0);
                            c.RA = 2149375808u;
                            SoTN_main.rcos(c, m);
                            c.S0 = c.V0;
                            c.RA = 2149375816u;
                            SoTN_main.rand(c, m);
                            {
                                long prod = (long)(int)c.S0 * (long)(int)c.S2;
                                c.LO = (uint)prod;
                                c.HI = (uint)(prod >> 32);
                            }
                            // The rand result's remainder by 8 uses C-style truncation: negative
                            // values get 7 added before the shift. For a nonnegative rand, the
                            // multiplier for the offset-0 term is 8–15. Example: rand 29 gives
                            // 29-24 = 5, so 13.
                            c.V1 = c.V0;
                            c.A0 = c.V1;
                            c.V0 = c.LO;
                            if ((int)c.V1 >= 0)
                            {
                                c.A1 = (uint)((int)c.V0 >> 7);
                            }
                            else
                            {
                                c.A1 = (uint)((int)c.V0 >> 7);
                                c.A0 = c.V1 + 7u;
                            }
                            c.V0 = (uint)((int)c.A0 >> 3);
                            c.V0 = c.V0 << 3;
                            c.V0 = c.V1 - c.V0;
                            c.V0 = c.V0 + 8u;
                            {
                                long prod = (long)(int)c.A1 * (long)(int)c.V0;
                                c.LO = (uint)prod;
                                c.HI = (uint)(prod >> 32);
                            }
                            // The offset-4 term is the negated shifted product of rsin(angle) and
                            // the phase sine. It is multiplied by a second random remainder plus
                            // 10, giving 10–17 for a nonnegative rand.
                            c.A0 = (uint)(short)memory.ReadU16(c.S3 + 124u);
                            c.S1 = c.LO;
                            c.RA = 2149375880u;
                            SoTN_main.rsin(c, m);
                            c.S0 = c.V0;
                            c.RA = 2149375888u;
                            SoTN_main.rand(c, m);
                            {
                                long prod = (long)(int)c.S0 * (long)(int)c.S2;
                                c.LO = (uint)prod;
                                c.HI = (uint)(prod >> 32);
                            }
                            c.V1 = c.V0;
                            c.A0 = c.V1;
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 7);
                            if ((int)c.V1 >= 0)
                            {
                                c.A1 = 0u - c.V0;
                            }
                            else
                            {
                                c.A1 = 0u - c.V0;
                                c.A0 = c.V1 + 7u;
                            }
                            c.V0 = (uint)((int)c.A0 >> 3);
                            c.V0 = c.V0 << 3;
                            c.V0 = c.V1 - c.V0;
                            c.V0 = c.V0 + 10u;
                            {
                                long prod = (long)(int)c.A1 * (long)(int)c.V0;
                                c.LO = (uint)prod;
                                c.HI = (uint)(prod >> 32);
                            }
                            // The word at 152 is a drift. Its old value is added into the offset-4
                            // result, and it then drops by 32768 (4294934528 as unsigned) each
                            // frame, so after n frames the added term is n*32768 lower.
                            c.A0 = 4294934528u;
                            c.V0 = 2147942400u;
                            c.V0 = memory.ReadU32(c.V0 + 25304u);
                            c.A1 = memory.ReadU32(c.S3 + 152u);
                            c.V0 = c.S1 + c.V0;
                            memory.WriteU32(c.S3, c.V0);
                            c.V0 = memory.ReadU32(c.S3 + 152u);
                            c.V1 = 2147942400u;
                            c.V1 = memory.ReadU32(c.V1 + 25308u);
                            c.V0 = c.V0 + c.A0;
                            memory.WriteU32(c.S3 + 152u, c.V0);
                            c.V0 = c.LO;
                            c.A0 = c.V0 + c.A1;
                            c.V1 = c.A0 + c.V1;
                            memory.WriteU32(c.S3 + 4u, c.V1);
                        }
                    }
                }
            }
            if (destroy)
            {
                // Teardown passes the entity address in A0 to the routine at 2149293524 and skips
                // the record update.
                c.A0 = c.S3;
                c.RA = 2149375708u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149293524u);
            }
            else
            {
                // S5 and S6 are this frame's anchor: the halfword at 2 plus a random -4..3, and
                // the halfword at 6 plus a random -24..7.
                c.S4 = 0u;
                c.RA = 2149376008u;
                SoTN_main.rand(c, m);
                c.V1 = memory.ReadU16(c.S3 + 2u);
                c.V0 = c.V0 & 7u;
                c.V1 = c.V1 + c.V0;
                c.S5 = c.V1 - 4u;
                c.RA = 2149376028u;
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 31u;
                // S1 is the half-width: the sign-extended radius at 148 times rsin of the phase at
                // 128, logically shifted right 12 and later sign-extended from 16 bits.
                c.S1 = memory.ReadU16(c.S3 + 148u);
                c.V1 = memory.ReadU16(c.S3 + 6u);
                c.A0 = (uint)(short)memory.ReadU16(c.S3 + 128u);
                c.V1 = c.V1 + c.V0;
                c.S6 = c.V1 - 24u;
                c.RA = 2149376056u;
                SoTN_main.rsin(c, m);
                c.V1 = c.S1 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                {
                    long prod = (long)(int)c.V1 * (long)(int)c.V0;
                    c.LO = (uint)prod;
                    c.HI = (uint)(prod >> 32);
                }
                c.T3 = 192u;
                c.V1 = memory.ReadU32(c.S3 + 100u);
                c.T2 = 207u;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                // S2 again points at the head record for the index stored at 100.
                c.S2 = c.V0 + c.V1;
                c.V0 = c.LO;
                c.S1 = c.V0 >> 12;
                // Five passes each copy a record's successor into it: three 16-byte blocks, then
                // one final word, 52 bytes in all. The record's own link is then restored, because
                // the copy replaced it. Links are followed without a zero check, so the chain
                // needs at least six records.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.T0 = c.S2;
                    c.S2 = memory.ReadU32(c.S2);
                    c.A3 = c.T0;
                    c.A2 = c.S2;
                    c.T1 = c.S2 + 48u;
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = memory.ReadU32(c.A2);
                        c.V1 = memory.ReadU32(c.A2 + 4u);
                        c.A0 = memory.ReadU32(c.A2 + 8u);
                        c.A1 = memory.ReadU32(c.A2 + 12u);
                        memory.WriteU32(c.A3, c.V0);
                        memory.WriteU32(c.A3 + 4u, c.V1);
                        memory.WriteU32(c.A3 + 8u, c.A0);
                        memory.WriteU32(c.A3 + 12u, c.A1);
                        c.A2 = c.A2 + 16u;
                        if (c.A2 == c.T1)
                        {
                            break;
                        }
                        c.A3 = c.A3 + 16u;
                    }
                    c.A3 = c.A3 + 16u;
                    c.V0 = memory.ReadU32(c.A2);
                    memory.WriteU32(c.A3, c.V0);
                    // Pass k (S4 before the increment) writes k*16-112 to bytes 12 and 36 and
                    // (k+1)*16-112 to bytes 24 and 48, giving adjacent 16-wide bands. Example:
                    // pass 0 writes bytes 144 and 160, pass 4 writes 208 and 224. Bytes 13 and 25
                    // get 192, and bytes 37 and 49 get 207.
                    c.A0 = c.S4 << 4;
                    c.A0 = c.A0 - 112u;
                    c.V1 = c.S4 + 1u;
                    c.V0 = c.V1 << 4;
                    c.V0 = c.V0 - 112u;
                    c.S4 = c.V1;
                    memory.WriteU8(c.T0 + 48u, (byte)c.V0);
                    memory.WriteU8(c.T0 + 24u, (byte)c.V0);
                    c.V0 = (uint)((int)c.S4 < 5 ? 1 : 0);
                    memory.WriteU32(c.T0, c.S2);
                    memory.WriteU8(c.T0 + 36u, (byte)c.A0);
                    memory.WriteU8(c.T0 + 12u, (byte)c.A0);
                    memory.WriteU8(c.T0 + 25u, (byte)c.T3);
                    memory.WriteU8(c.T0 + 13u, (byte)c.T3);
                    memory.WriteU8(c.T0 + 49u, (byte)c.T2);
                    // The exit skips the byte-37 write inside the loop, so it is repeated after
                    // the loop for the fifth record.
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    memory.WriteU8(c.T0 + 37u, (byte)c.T2);
                }
                memory.WriteU8(c.T0 + 37u, (byte)c.T2);
                // S2 is now the sixth record. Its pairs at 20/22 and 44/46 move to 8/10 and 32/34,
                // so the previous leading edge becomes the trailing edge.
                c.V0 = memory.ReadU16(c.S2 + 20u);
                c.V1 = memory.ReadU16(c.S2 + 22u);
                c.A0 = memory.ReadU16(c.S2 + 44u);
                c.A1 = memory.ReadU16(c.S2 + 46u);
                memory.WriteU16(c.S2 + 8u, (ushort)c.V0);
                memory.WriteU16(c.S2 + 10u, (ushort)c.V1);
                memory.WriteU16(c.S2 + 32u, (ushort)c.A0);
                memory.WriteU16(c.S2 + 34u, (ushort)c.A1);
                // The two new corners lie at the angle plus and minus 1024, wrapped to signed 16
                // bits. Each is offset from the anchor by ((trig >> 4) * half-width) >> 8, with
                // the offset-6 term subtracted.
                c.S0 = memory.ReadU16(c.S3 + 124u);
                c.S0 = c.S0 + 1024u;
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149376324u;
                SoTN_main.rcos(c, m);
                c.V0 = (uint)((int)c.V0 >> 4);
                c.S1 = c.S1 << 16;
                c.S1 = (uint)((int)c.S1 >> 16);
                {
                    long prod = (long)(int)c.V0 * (long)(int)c.S1;
                    c.LO = (uint)prod;
                    c.HI = (uint)(prod >> 32);
                }
                c.A0 = c.S0;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.S5 + c.V0;
                memory.WriteU16(c.S2 + 20u, (ushort)c.V0);
                c.RA = 2149376364u;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)((int)c.V0 >> 4);
                {
                    long prod = (long)(int)c.V0 * (long)(int)c.S1;
                    c.LO = (uint)prod;
                    c.HI = (uint)(prod >> 32);
                }
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.S6 - c.V0;
                memory.WriteU16(c.S2 + 22u, (ushort)c.V0);
                c.S0 = memory.ReadU16(c.S3 + 124u);
                c.S0 = c.S0 - 1024u;
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149376416u;
                SoTN_main.rcos(c, m);
                c.V0 = (uint)((int)c.V0 >> 4);
                {
                    long prod = (long)(int)c.V0 * (long)(int)c.S1;
                    c.LO = (uint)prod;
                    c.HI = (uint)(prod >> 32);
                }
                c.A0 = c.S0;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.S5 + c.V0;
                memory.WriteU16(c.S2 + 44u, (ushort)c.V0);
                c.RA = 2149376448u;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)((int)c.V0 >> 4);
                {
                    long prod = (long)(int)c.V0 * (long)(int)c.S1;
                    c.LO = (uint)prod;
                    c.HI = (uint)(prod >> 32);
                }
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.S6 - c.V0;
                memory.WriteU16(c.S2 + 46u, (ushort)c.V0);
                // Halfword 38 of the sixth record is the global at 25340 minus 2 when the phase,
                // masked to 0–4095, lies in 1024..3071, and plus 2 otherwise. Example: phase 5000
                // masks to 904, giving plus 2.
                c.V0 = memory.ReadU16(c.S3 + 128u);
                c.V1 = c.V0 & 4095u;
                c.V0 = (uint)((int)c.V1 < 1024 ? 1 : 0);
                bool behind = false;
                if (c.V0 != 0u)
                {
                    c.V0 = (uint)((int)c.V1 < 3072 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < 3072 ? 1 : 0);
                    behind = c.V0 != 0u;
                }
                c.V0 = 2147942400u;
                c.V0 = memory.ReadU16(c.V0 + 25340u);
                if (behind)
                {
                    c.V0 = c.V0 - 2u;
                }
                else
                {
                    c.V0 = c.V0 + 2u;
                }
                memory.WriteU16(c.S2 + 38u, (ushort)c.V0);
                // With S4 now 5, the sixth record's bands continue the pattern: 5*16-112 = -32
                // (byte 224) and 5*16-96 = -16 (byte 240). It gets the same 192 and 207 bytes as
                // the others.
                c.V0 = c.S4 << 4;
                c.V0 = c.V0 - 112u;
                c.V1 = c.S4 << 4;
                c.V1 = c.V1 - 96u;
                memory.WriteU8(c.S2 + 36u, (byte)c.V0);
                memory.WriteU8(c.S2 + 12u, (byte)c.V0);
                c.V0 = 192u;
                memory.WriteU8(c.S2 + 25u, (byte)c.V0);
                memory.WriteU8(c.S2 + 13u, (byte)c.V0);
                c.V0 = 207u;
                memory.WriteU8(c.S2 + 48u, (byte)c.V1);
                memory.WriteU8(c.S2 + 24u, (byte)c.V1);
                memory.WriteU8(c.S2 + 49u, (byte)c.V0);
                memory.WriteU8(c.S2 + 37u, (byte)c.V0);
            }
            // The saved registers are read back from the frame the prologue filled, and the frame
            // is released.
            c.RA = memory.ReadU32(c.SP + ((uint)(52)));
            c.S6 = memory.ReadU32(c.SP + ((uint)(48)));
            c.S5 = memory.ReadU32(c.SP + ((uint)(44)));
            c.S4 = memory.ReadU32(c.SP + ((uint)(40)));
            c.S3 = memory.ReadU32(c.SP + ((uint)(36)));
            c.S2 = memory.ReadU32(c.SP + ((uint)(32)));
            c.S1 = memory.ReadU32(c.SP + ((uint)(28)));
            c.S0 = memory.ReadU32(c.SP + ((uint)(24)));
            c.SP += 56;
        }
    }
}
