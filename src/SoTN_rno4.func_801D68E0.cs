/*
 * Runs one frame of a small state machine for the object whose base address arrives in A0 and is
 * kept in S1. The step number is a 16-bit value at offset 44. Step 0 initializes the object and
 * claims a 52-byte record whose address is stored at offset 124. Steps 1 and 3 run the routine at
 * 0x801CD9B0 and copy the object's position into that record. The object is destroyed when no
 * record can be claimed, when step 3 ends near the starting point, or when the halfword at offset
 * 38 of the object pointed to by offset 156 is not 64.
 */
namespace Recompiled
{
    public static partial class SoTN_rno4
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D68E0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
            bool runStep1 = false;
            bool runStep3 = false;
            bool destroyNow = false;
            // S0, S1 and RA are saved in this 32-byte frame and restored at the end, so every path
            // must fall through to the epilogue rather than return early.
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V0 = a.ReadU8(c.S1 + 72u);
            if (c.V0 != 0u)
            {
                c.V0 = a.ReadU8(c.S1 + 72u);
                c.V0 = c.V0 & 128u;
                // The clearing of offset 60 and the call with argument 2 happen only when the byte
                // at offset 72 is nonzero and its top bit (128) is clear.
                if (c.V0 == 0u)
                {
                    a.WriteU16(c.S1 + 60u, (ushort)0);
                    c.A0 = 2u;
                    c.RA = 0x801D6924u;

                    func_801CE23C(c, m);
                }
            }
            c.V1 = a.ReadU16(c.S1 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                // Step 1 arrives here directly; step 0 also reaches step 1 in the same frame once
                // it has set up.
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                runStep1 = true;
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        // The table address 0x80180000 + 2924 is passed to RNO4_InitializeEntity.
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 2924u;
                        c.RA = 0x801D6978u;

                        RNO4_InitializeEntity(c, m);
                        c.A0 = 2u;
                        c.V0 = 0x80040000u;
                        // The routine whose address is read from 0x80040000 - 14408 is called with
                        // A0 = 2 and A1 = 1; its result is treated as a signed 16-bit record
                        // index.
                        c.V0 = a.ReadU32(c.V0 - 14408u);
                        c.A1 = 1u;
                        c.RA = 0x801D6990u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.A0 = (uint)((int)c.V0 >> 16);
                        c.V0 = 0xFFFFFFFFu;
                        // An index of -1 means no record was obtained, so the object is destroyed
                        // at once and the check on offset 156 is skipped.
                        if (c.A0 == c.V0)
                        {
                            c.V0 = c.A0 << 1;
                            destroyNow = true;
                        }
                        else
                        {
                            // Computes index * 52 through shifts and adds: 2i, then 3i, then 12i,
                            // then 13i, then 52i. For index 3 this gives 156, so the record sits
                            // at 0x80086FEC + 156.
                            c.V0 = c.A0 << 1;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = c.V0 << 2;
                            c.V1 = 0x80080000u;
                            c.V1 = c.V1 + 28652u;
                            c.A1 = c.V0 + c.V1;
                            c.V0 = a.ReadU32(c.S1 + 52u);
                            c.V1 = a.ReadU16(c.S1 + 2u);
                            // The index is kept at offset 100 and the record address at offset
                            // 124; steps 1 and 3 read the record address back from offset 124.
                            a.WriteU32(c.S1 + 100u, c.A0);
                            c.A0 = 8388608u;
                            a.WriteU32(c.S1 + 124u, c.A1);
                            // Sets bit 0x800000 in the flags word at offset 52, leaving its other
                            // bits as they were.
                            c.V0 = c.V0 | c.A0;
                            a.WriteU32(c.S1 + 52u, c.V0);
                            // The starting X is written to both +20 and +8, and Y (below) to +22
                            // and +10. Offsets +8 and +10 are updated every frame, while +20 and
                            // +22 keep the start point that step 3 measures against.
                            a.WriteU16(c.A1 + 20u, (ushort)c.V1);
                            a.WriteU16(c.A1 + 8u, (ushort)c.V1);
                            c.V1 = a.ReadU16(c.S1 + 6u);
                            c.V0 = 255u;
                            a.WriteU8(c.A1 + 4u, (byte)c.V0);
                            c.V0 = 96u;
                            a.WriteU8(c.A1 + 5u, (byte)c.V0);
                            a.WriteU8(c.A1 + 6u, (byte)c.V0);
                            c.V0 = 128u;
                            a.WriteU8(c.A1 + 16u, (byte)c.V0);
                            c.V0 = 64u;
                            a.WriteU8(c.A1 + 17u, (byte)c.V0);
                            a.WriteU8(c.A1 + 18u, (byte)c.V0);
                            a.WriteU16(c.A1 + 22u, (ushort)c.V1);
                            a.WriteU16(c.A1 + 10u, (ushort)c.V1);
                            // Offset 36 of the object is copied to offset 38 of the record, and 55
                            // is stored at offset 50.
                            c.V1 = a.ReadU16(c.S1 + 36u);
                            c.V0 = 55u;
                            a.WriteU16(c.A1 + 50u, (ushort)c.V0);
                            a.WriteU16(c.A1 + 38u, (ushort)c.V1);
                            // When the halfword at offset 20 is nonzero, the angle from offset 140
                            // is negated.
                            c.V0 = a.ReadU16(c.S1 + 20u);
                            c.S0 = a.ReadU16(c.S1 + 140u);
                            if (c.V0 != 0u)
                            {
                                c.S0 = 0u - c.S0;
                            }
                            // The shift left then arithmetic shift right sign-extends the angle to
                            // 16 bits before it goes to rsin and rcos.
                            c.S0 = c.S0 << 16;
                            c.S0 = (uint)((int)c.S0 >> 16);
                            c.A0 = c.S0;
                            c.RA = 0x801D6A4Cu;

                            // The sine result is multiplied by 128 and negated into offset 8, and
                            // the cosine result multiplied by 128 goes into offset 12, so the pair
                            // forms a velocity along the angle.
                            SoTN_main.rsin(c, m);
                            c.A0 = c.S0;
                            c.V0 = c.V0 << 7;
                            c.V0 = 0u - c.V0;
                            a.WriteU32(c.S1 + 8u, c.V0);
                            c.RA = 0x801D6A60u;

                            SoTN_main.rcos(c, m);
                            c.V0 = c.V0 << 7;
                            a.WriteU32(c.S1 + 12u, c.V0);
                            // Step 1 lasts 32 frames, counted down at offset 128.
                            c.V0 = 32u;
                            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
                            runStep1 = true;
                        }
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3u;
                        c.V0 = a.ReadU16(c.S1 + 44u);
                        c.V1 = a.ReadU32(c.S1 + 8u);
                        c.A0 = a.ReadU32(c.S1 + 12u);
                        c.V0 = c.V0 + 1u;
                        // Negating both velocity words reverses the direction of travel, and step
                        // 3 then runs in the same frame.
                        c.V1 = 0u - c.V1;
                        c.A0 = 0u - c.A0;
                        a.WriteU32(c.S1 + 8u, c.V1);
                        a.WriteU32(c.S1 + 12u, c.A0);
                        a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                        runStep3 = true;
                    }
                    else
                    {
                        // Steps above 3 run no step code; the object only goes through the
                        // offset-156 check.
                        c.V0 = 3u;
                        runStep3 = c.V1 == c.V0;
                    }
                }
            }
            if (runStep1)
            {
                c.RA = 0x801D6A78u;
                // The routine at 0x801CD9B0 is called through the dispatcher before the object's
                // position is copied into the record.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CD9B0u);
                c.A1 = a.ReadU32(c.S1 + 124u);
                c.V0 = a.ReadU16(c.S1 + 2u);
                a.WriteU16(c.A1 + 8u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 6u);
                a.WriteU16(c.A1 + 10u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 128u);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.S1 + 128u, (ushort)c.V0);
                // Only the low 16 bits are tested, so a counter of 1 becomes 0 and moves the
                // object to step 2. A counter of 0 wraps to 0xFFFF and keeps counting.
                c.V0 = c.V0 << 16;
                if (c.V0 == 0u)
                {
                    c.V0 = 2u;
                    a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                }
                else
                {
                    c.V0 = 2u;
                }
            }
            if (runStep3)
            {
                c.RA = 0x801D6AE4u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CD9B0u);
                c.A1 = a.ReadU32(c.S1 + 124u);
                c.V0 = a.ReadU16(c.S1 + 2u);
                a.WriteU16(c.A1 + 8u, (ushort)c.V0);
                // The current X and Y are sign-extended so that the subtraction from the signed
                // start coordinates (+20, +22) gives signed distances.
                c.V0 = c.V0 << 16;
                c.V1 = a.ReadU16(c.S1 + 6u);
                c.V0 = (uint)((int)c.V0 >> 16);
                a.WriteU16(c.A1 + 10u, (ushort)c.V1);
                c.V1 = c.V1 << 16;
                c.A1 = a.ReadU32(c.S1 + 124u);
                c.A2 = (uint)((int)c.V1 >> 16);
                c.V1 = (uint)(short)a.ReadU16(c.A1 + 20u);
                c.A0 = (uint)(short)a.ReadU16(c.A1 + 22u);
                c.V0 = c.V0 - c.V1;
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0u - c.V0;
                }
                // The object counts as back at its start only when both |dx| < 8 and |dy| < 8. For
                // example, dx = -5 and dy = 7 both pass, while dx = 8 does not.
                c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                c.A2 = c.A2 - c.A0;
                if (c.V0 != 0u)
                {
                    c.V0 = c.A2;
                    if ((int)c.A2 < 0)
                    {
                        c.V0 = 0u - c.V0;
                    }
                    c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.A0 = c.S1;
                        c.RA = 0x801D6B54u;

                        DestroyEntity_rno4(c, m);
                    }
                }
            }
            // The object at offset 156 must have 64 at its offset 38. Any other value destroys
            // this object, even if step 3 already called DestroyEntity_rno4 this frame.
            if (!destroyNow)
            {
                c.V0 = a.ReadU32(c.S1 + 156u);
                c.V1 = a.ReadU16(c.V0 + 38u);
                c.V0 = 64u;
                destroyNow = c.V1 != c.V0;
            }
            if (destroyNow)
            {
                c.A0 = c.S1;
                c.RA = 0x801D6B74u;

                DestroyEntity_rno4(c, m);
            }
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
