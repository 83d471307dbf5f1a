/*
 * Per-call update logic for entity records: each method reads and writes fields of an entity at
 * fixed byte offsets through PSMemory. The entity base is held in S2 or S0, and other routines are
 * called with arguments in A0–A3 and results returned in V0. func_801B4424 chooses a new step from
 * the bytes at +124 and +133 and the result of RNO1_GetDistanceToPlayerX. It then runs the same
 * tail that func_801B4DC4 consists of, which shifts +2 and loads +16, +18, +70 and +71 from a
 * table keyed by +86. RNO1_EntityParanthropusBoneHitbox and RNO1_EntityParanthropusSkull copy
 * fields from a record at a fixed distance before their own base, and destroy themselves once its
 * +38 leaves 0x19. func_801B519C_rno1 drives the word at +12 toward a value saved at setup, and
 * func_801B5378 chooses an argument for func_801AD044 from two collision results and a countdown.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rno1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B4424(CpuContext c, IMemory m)
        {
            // All reads and writes below go through a, the PSMemory view of m, while callees
            // receive m itself.
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            // Signed test of the byte at +124: values 0 and 1 skip all step selection and go
            // straight to the tail at L1; only 2 or more reach the distance check.
            c.V0 = a.ReadU8(((c.S2) + 124u));
            c.V0 = (uint)(((int)c.V0 < 2) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.RA = 2149270592u;
                RNO1_GetDistanceToPlayerX(c, m);
                // RNO1_GetDistanceToPlayerX returns in V0; a signed result of 96 or more leaves
                // the step unchanged and goes to L1.
                c.V0 = (uint)(((int)c.V0 < 96) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    // The byte at +133 selects the step: 1 gives step 5, 0 gives step 4, 2 sets
                    // the words at +8 and +12 and gives step 6, and values from 3 to 255 set no
                    // step. In each of these cases the halfword at +46 is cleared first.
                    c.V1 = a.ReadU8(((c.S2) + 133u));
                    if (c.V1 == c.V0)
                    {
                        a.WriteU16(((c.S2) + 46u), (ushort)0);
                    }
                    else
                    {
                        a.WriteU16(((c.S2) + 46u), (ushort)0);
                        c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            if (c.V1 != 0u)
                            {
                                goto L1;
                            }
                        }
                        else
                        {
                            // For values of 2 and above, only exactly 2 reaches L0; 3 to 255 go to
                            // L1 with no step change.
                            c.V0 = 2u;
                            if (c.V1 != c.V0)
                            {
                                goto L1;
                            }

                            goto L0;
                        }

                        // Reached only when the byte at +133 is 0.
                        c.A0 = 4u;
                        c.RA = 2149270676u;
                        RNO1_ParanthropusSetStep(c, m);
                        goto L1;
                    }

                    // Reached when the byte at +133 equals 1.
                    c.A0 = 5u;
                    c.RA = 2149270692u;
                    RNO1_ParanthropusSetStep(c, m);
                    goto L1;
                L0:
                    c.V0 = a.ReadU16(((c.S2) + 20u));
                    if (c.V0 != 0u)
                    {
                        c.V0 = 131072u;
                    }
                    else
                    {
                        c.V0 = 131072u;
                        c.V0 = 4294836224u;
                    }

                    a.WriteU32(((c.S2) + 8u), c.V0);
                    // Builds 0xFFF90000 | 0xC000 = 0xFFF9C000, which is -409600 as a signed word;
                    // it is stored at +12 before step 6 is set.
                    c.V0 = 4294508544u;
                    c.V0 = c.V0 | 49152u;
                    a.WriteU32(((c.S2) + 12u), c.V0);
                    c.A0 = 6u;
                    c.RA = 2149270744u;
                    RNO1_ParanthropusSetStep(c, m);
                }
            }

        L1:
            c.V1 = a.ReadU16(((c.S2) + 20u));
            c.V0 = a.ReadU8(((c.S2) + 125u));
            if (c.V1 != c.V0)
            {
                if (c.V1 != 0u)
                {
                    c.V0 = a.ReadU16(((c.S2) + 2u));
                    c.V0 = (c.V0) - 0x10u;
                }
                else
                {
                    c.V0 = a.ReadU16(((c.S2) + 2u));
                    c.V0 = (c.V0) + 0x10u;
                }

                a.WriteU16(((c.S2) + 2u), (ushort)c.V0);
            }

            // Subtracting 29 and comparing unsigned below 5 accepts only +86 values 29 to 33;
            // smaller values wrap to a large unsigned number and fail, so one compare checks both
            // ends.
            c.V0 = a.ReadU16(((c.S2) + 86u));
            c.V0 = (c.V0) - 0x1du;
            c.V0 = (uint)((c.V0 < 5u) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 0x12u;
            }
            else
            {
                c.V0 = 0x12u;
                // Only the low byte of +86 forms the index, which matches the halfword for 29 to
                // 33. The index is multiplied by 4, so entries are 4 bytes: halfwords at 6676 and
                // 6678 go to +16 and +18, and bytes at 6696 and 6698 go to +70 and +71. For
                // example, 31 gives offset 8, reading 6684, 6686, 6704 and 6706 past the base.
                c.V0 = a.ReadU8(((c.S2) + 86u));
                c.V0 = (c.V0) - 0x1du;
                c.V1 = ((c.V0) & 0xffu);
                c.V1 = (c.V1) << 2;
                c.At = 2149056512u;
                c.At += c.V1;
                c.V0 = a.ReadU8(((c.At) + 6696u));
                a.WriteU8(((c.S2) + 70u), (byte)c.V0);
                c.At = 2149056512u;
                c.At += c.V1;
                c.V0 = a.ReadU8(((c.At) + 6698u));
                a.WriteU8(((c.S2) + 71u), (byte)c.V0);
                c.At = 2149056512u;
                c.At += c.V1;
                c.V0 = a.ReadU16(((c.At) + 6676u));
                a.WriteU16(((c.S2) + 16u), (ushort)c.V0);
                c.At = 2149056512u;
                c.At += c.V1;
                c.V0 = a.ReadU16(((c.At) + 6678u));
                a.WriteU16(((c.S2) + 18u), (ushort)c.V0);
                goto L2;
            }

            // Outside 29 to 33, fixed values are stored instead: 0x12 into +70, 0x18 into +71, and
            // zero into +16 and +18.
            a.WriteU8(((c.S2) + 70u), (byte)c.V0);
            c.V0 = 0x18u;
            a.WriteU8(((c.S2) + 71u), (byte)c.V0);
            a.WriteU16(((c.S2) + 16u), (ushort)0);
            a.WriteU16(((c.S2) + 18u), (ushort)0);
        L2:
            c.RA = a.ReadU32(((c.SP) + 104u));
            c.S5 = a.ReadU32(((c.SP) + 100u));
            c.S4 = a.ReadU32(((c.SP) + 96u));
            c.S3 = a.ReadU32(((c.SP) + 92u));
            c.S2 = a.ReadU32(((c.SP) + 88u));
            c.S1 = a.ReadU32(((c.SP) + 84u));
            c.S0 = a.ReadU32(((c.SP) + 80u));
            c.SP = (c.SP) + 0x70u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B4DC4(CpuContext c, IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            // Same +2 adjustment and table logic as the tail of func_801B4424 from its L1, entered
            // with S2 holding the entity base.
            c.V1 = a.ReadU16(((c.S2) + 20u));
            c.V0 = a.ReadU8(((c.S2) + 125u));
            if (c.V1 != c.V0)
            {
                if (c.V1 != 0u)
                {
                    c.V0 = a.ReadU16(((c.S2) + 2u));
                    c.V0 = (c.V0) - 0x10u;
                }
                else
                {
                    c.V0 = a.ReadU16(((c.S2) + 2u));
                    c.V0 = (c.V0) + 0x10u;
                }

                a.WriteU16(((c.S2) + 2u), (ushort)c.V0);
            }

            // Same 29-to-33 range check and 4-byte-entry lookup as in func_801B4424, with the same
            // fallback values.
            c.V0 = a.ReadU16(((c.S2) + 86u));
            c.V0 = (c.V0) - 0x1du;
            c.V0 = (uint)((c.V0 < 5u) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 0x12u;
            }
            else
            {
                c.V0 = 0x12u;
                c.V0 = a.ReadU8(((c.S2) + 86u));
                c.V0 = (c.V0) - 0x1du;
                c.V1 = ((c.V0) & 0xffu);
                c.V1 = (c.V1) << 2;
                c.At = 2149056512u;
                c.At += c.V1;
                c.V0 = a.ReadU8(((c.At) + 6696u));
                a.WriteU8(((c.S2) + 70u), (byte)c.V0);
                c.At = 2149056512u;
                c.At += c.V1;
                c.V0 = a.ReadU8(((c.At) + 6698u));
                a.WriteU8(((c.S2) + 71u), (byte)c.V0);
                c.At = 2149056512u;
                c.At += c.V1;
                c.V0 = a.ReadU16(((c.At) + 6676u));
                a.WriteU16(((c.S2) + 16u), (ushort)c.V0);
                c.At = 2149056512u;
                c.At += c.V1;
                c.V0 = a.ReadU16(((c.At) + 6678u));
                a.WriteU16(((c.S2) + 18u), (ushort)c.V0);
                goto L0;
            }

            a.WriteU8(((c.S2) + 70u), (byte)c.V0);
            c.V0 = 0x18u;
            a.WriteU8(((c.S2) + 71u), (byte)c.V0);
            a.WriteU16(((c.S2) + 16u), (ushort)0);
            a.WriteU16(((c.S2) + 18u), (ushort)0);
        L0:
            c.RA = a.ReadU32(((c.SP) + 104u));
            c.S5 = a.ReadU32(((c.SP) + 100u));
            c.S4 = a.ReadU32(((c.SP) + 96u));
            c.S3 = a.ReadU32(((c.SP) + 92u));
            c.S2 = a.ReadU32(((c.SP) + 88u));
            c.S1 = a.ReadU32(((c.SP) + 84u));
            c.S0 = a.ReadU32(((c.SP) + 80u));
            c.SP = (c.SP) + 0x70u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_EntityParanthropusThrownBone(CpuContext c, IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            // Opens a 0x18-byte frame; S0 is saved before being overwritten with the entity base
            // from A0, and RA is saved because the calls below replace it.
            c.SP = (c.SP) - 0x18u;
            a.WriteU32(((c.SP) + 16u), c.S0);
            c.S0 = c.A0;
            a.WriteU32(((c.SP) + 20u), c.RA);
            // Bit 0x100 of the word at +52 destroys the entity at once; A0 still holds the entity
            // base for DestroyEntity_rno1 because nothing has changed it yet.
            c.V0 = a.ReadU32(((c.S0) + 52u));
            c.V0 = (c.V0) & 0x100u;
            if (c.V0 != 0u)
            {
                c.RA = 2149273312u;
                DestroyEntity_rno1(c, m);
            }
            else
            {
                // The halfword at +44 is the step: 0 runs the setup, 1 runs the update at L1, and
                // any other value does nothing before the exit.
                c.V1 = a.ReadU16(((c.S0) + 44u));
                if (c.V1 == 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    if (c.V1 != c.V0)
                    {
                        goto L2;
                    }

                    goto L1;
                }

                // Setup passes base+1768 to RNO1_InitializeEntity, then sets bit 4 in the byte at
                // +25.
                c.A0 = 2149056512u;
                c.A0 += 1768u;
                c.RA = 2149273368u;
                RNO1_InitializeEntity(c, m);
                c.V0 = a.ReadU8(((c.S0) + 25u));
                c.V1 = a.ReadU16(((c.S0) + 20u));
                c.V0 = (c.V0) | 0x4u;
                // Word +8 gets 131072 when +20 is nonzero and -131072 when it is zero, and word
                // +12 gets 4294574080, which is -393216 as a signed word.
                if (c.V1 == 0u)
                {
                    a.WriteU8(((c.S0) + 25u), (byte)c.V0);
                }
                else
                {
                    a.WriteU8(((c.S0) + 25u), (byte)c.V0);
                    c.V0 = 131072u;
                    goto L0;
                }

                c.V0 = 4294836224u;
            L0:
                a.WriteU32(((c.S0) + 8u), c.V0);
                c.V0 = 4294574080u;
                a.WriteU32(((c.S0) + 12u), c.V0);
                goto L2;
            L1:
                c.RA = 2149273424u;
                func_801AC7B8(c, m);
                c.V0 = a.ReadU16(((c.S0) + 30u));
                c.V1 = a.ReadU32(((c.S0) + 12u));
                c.V0 = (c.V0) - 0x100u;
                c.V1 = (c.V1) + 0x4000u;
                a.WriteU16(((c.S0) + 30u), (ushort)c.V0);
                a.WriteU32(((c.S0) + 12u), c.V1);
            }

        L2:
            c.RA = a.ReadU32(((c.SP) + 20u));
            c.S0 = a.ReadU32(((c.SP) + 16u));
            c.SP = (c.SP) + 0x18u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_EntityParanthropusBoneHitbox(CpuContext c, IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.SP = (c.SP) - 0x18u;
            a.WriteU32(((c.SP) + 16u), c.S0);
            c.S0 = c.A0;
            a.WriteU32(((c.SP) + 20u), c.RA);
            // Step 0 passes base+1756 to RNO1_InitializeEntity; every call, including that first
            // one, then runs the copy below.
            c.V0 = a.ReadU16(((c.S0) + 44u));
            if (c.V0 == 0u)
            {
                c.A0 = 2149056512u;
                c.A0 += 1756u;
                c.RA = 2149273516u;
                RNO1_InitializeEntity(c, m);
            }

            // Negative offsets reach a record starting 188 bytes before S0, read at the same
            // offsets used on this entity: -102 is its +86, -168 its +20, -186 its +2, -182 its
            // +6, -128 its +60 and -150 its +38.
            c.V1 = a.ReadU8(((c.S0) - 102u));
            // The byte from its +86 indexes a table of 4-byte entries; values 30 and above are
            // replaced by index 0, so only 0 to 29 select their own entry.
            c.V0 = (uint)(((int)c.V1 < 0x1e) ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V1 = (c.V1) << 2;
            }
            else
            {
                c.V1 = (c.V1) << 2;
                c.V1 = 0u;
                c.V1 = (c.V1) << 2;
            }

            // For example, a byte of 5 gives offset 20: halfwords at 6788 and 6790 go to +16 and
            // +18, and those at 6920 and 6922 are halved before their low bytes land in +70 and
            // +71.
            c.At = 2149056512u;
            c.At += c.V1;
            c.V0 = a.ReadU16(((c.At) + 6768u));
            c.A2 = a.ReadU16(((c.S0) - 168u));
            c.A0 = a.ReadU16(((c.S0) - 186u));
            a.WriteU16(((c.S0) + 16u), (ushort)c.V0);
            c.At = 2149056512u;
            c.At += c.V1;
            c.V0 = a.ReadU16(((c.At) + 6770u));
            a.WriteU16(((c.S0) + 18u), (ushort)c.V0);
            c.At = 2149056512u;
            c.At += c.V1;
            c.V0 = a.ReadU16(((c.At) + 6900u));
            c.A1 = a.ReadU16(((c.S0) - 182u));
            c.V0 = (c.V0) >> 1;
            a.WriteU8(((c.S0) + 70u), (byte)c.V0);
            c.At = 2149056512u;
            c.At += c.V1;
            c.V0 = a.ReadU16(((c.At) + 6902u));
            c.V1 = a.ReadU16(((c.S0) - 128u));
            // The other record's +20, +2, +6 and +60 are copied into the same offsets here on each
            // call, so this entity tracks them.
            a.WriteU16(((c.S0) + 20u), (ushort)c.A2);
            a.WriteU16(((c.S0) + 2u), (ushort)c.A0);
            a.WriteU16(((c.S0) + 6u), (ushort)c.A1);
            a.WriteU16(((c.S0) + 60u), (ushort)c.V1);
            // When the other record's +38 is no longer 0x19, this entity destroys itself, with A0
            // set to S0 as the DestroyEntity_rno1 argument.
            c.V1 = a.ReadU16(((c.S0) - 150u));
            c.V0 = (c.V0) >> 1;
            a.WriteU8(((c.S0) + 71u), (byte)c.V0);
            c.V0 = 0x19u;
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 2149273676u;
                DestroyEntity_rno1(c, m);
            }

            c.RA = a.ReadU32(((c.SP) + 20u));
            c.S0 = a.ReadU32(((c.SP) + 16u));
            c.SP = (c.SP) + 0x18u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_EntityParanthropusSkull(CpuContext c, IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.SP = (c.SP) - 0x18u;
            a.WriteU32(((c.SP) + 16u), c.S0);
            c.S0 = c.A0;
            a.WriteU32(((c.SP) + 20u), c.RA);
            // Step 0 passes base+1684 to RNO1_InitializeEntity and clears the halfwords at +64 and
            // +66; everything after runs on every call.
            c.V0 = a.ReadU16(((c.S0) + 44u));
            if (c.V0 == 0u)
            {
                c.A0 = 2149056512u;
                c.A0 += 1684u;
                c.RA = 2149273744u;
                RNO1_InitializeEntity(c, m);
                a.WriteU16(((c.S0) + 64u), (ushort)0);
                a.WriteU16(((c.S0) + 66u), (ushort)0);
            }

            // A1 = S0 - 376 is another record's base; -290, -356, -374, -370 and -338 are its +86,
            // +20, +2, +6 and +38, and A1+44 is its step. Its +86 byte indexes a table of 4-byte
            // entries, with 33 and above replaced by 0.
            c.A0 = a.ReadU8(((c.S0) - 290u));
            c.V0 = (uint)(((int)c.A0 < 0x21) ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.A1 = (c.S0) - 0x178u;
            }
            else
            {
                c.A1 = (c.S0) - 0x178u;
                c.A0 = 0u;
            }

            // The other record's +20 picks the sign of the table halfword at 7032: zero adds it to
            // the other +2 and nonzero subtracts it. For example, +2 = 100 with a table value of
            // 12 gives 112 or 88.
            c.V0 = a.ReadU16(((c.S0) - 356u));
            if (c.V0 == 0u)
            {
                c.V0 = (c.A0) & 0xffu;
            }
            else
            {
                c.V0 = (c.A0) & 0xffu;
                c.V0 = (c.V0) << 2;
                c.V1 = a.ReadU16(((c.S0) - 374u));
                c.At = 2149056512u;
                c.At += c.V0;
                c.V0 = a.ReadU16(((c.At) + 7032u));
                c.V1 = (c.V1) - c.V0;
                goto L0;
            }

            c.V0 = (c.V0) << 2;
            c.V1 = a.ReadU16(((c.S0) - 374u));
            c.At = 2149056512u;
            c.At += c.V0;
            c.V0 = a.ReadU16(((c.At) + 7032u));
            c.V1 = (c.V1) + c.V0;
        L0:
            a.WriteU16(((c.S0) + 2u), (ushort)c.V1);
            // The second halfword of the same entry, at 7034, is always added to the other +6 to
            // give this entity's +6.
            c.V0 = (c.A0) & 0xffu;
            c.V0 = (c.V0) << 2;
            c.V1 = a.ReadU16(((c.S0) - 370u));
            c.At = 2149056512u;
            c.At += c.V0;
            c.V0 = a.ReadU16(((c.At) + 7034u));
            c.V1 = (c.V1) + c.V0;
            a.WriteU16(((c.S0) + 6u), (ushort)c.V1);
            // RNO1_GetPlayerCollisionWith is called only while the other record's step is below 7,
            // with this entity in A0 and 8, 10 and 4 in A1 to A3; otherwise the result is forced
            // to 0.
            c.V0 = a.ReadU16(((c.A1) + 44u));
            c.V0 = (uint)(((int)c.V0 < 7) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.A0 = 0u;
            }
            else
            {
                c.A0 = 0u;
                c.A0 = c.S0;
                c.A1 = 8u;
                c.A2 = 0xau;
                c.A3 = 4u;
                c.RA = 2149273928u;
                RNO1_GetPlayerCollisionWith(c, m);
                c.A0 = c.V0;
            }

            // A nonzero low byte of that result adds 131072 to the word at the fixed address
            // 2147942400+13276.
            c.V0 = (c.A0) & 0xffu;
            if (c.V0 == 0u)
            {
                c.V1 = 131072u;
            }
            else
            {
                c.V1 = 131072u;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(((c.V0) + 13276u));
                c.V0 = (c.V0) + c.V1;
                c.At = 2147942400u;
                a.WriteU32(((c.At) + 13276u), c.V0);
            }

            // Same destroy rule as RNO1_EntityParanthropusBoneHitbox: once the other record's +38
            // leaves 0x19, this entity is removed.
            c.V1 = a.ReadU16(((c.S0) - 338u));
            c.V0 = 0x19u;
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 2149273992u;
                DestroyEntity_rno1(c, m);
            }

            c.RA = a.ReadU32(((c.SP) + 20u));
            c.S0 = a.ReadU32(((c.SP) + 16u));
            c.SP = (c.SP) + 0x18u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B519C_rno1(CpuContext c, IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.SP = (c.SP) - 0x18u;
            a.WriteU32(((c.SP) + 16u), c.S0);
            c.S0 = c.A0;
            a.WriteU32(((c.SP) + 20u), c.RA);
            // The halfword at +44 selects the path: 0 runs setup and then the +12 update, 0xFF
            // runs the input-driven edit at L2, and values of 2 or more other than 0xFF exit
            // directly.
            c.V1 = a.ReadU16(((c.S0) + 44u));
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u)
                    {
                        goto L3;
                    }
                }
                else
                {
                    c.V0 = 0xffu;
                    if (c.V1 != c.V0)
                    {
                        goto L3;
                    }

                    goto L2;
                }

                // Setup passes base+1780 to RNO1_InitializeEntity. The byte at +25 becomes 8 and
                // the byte at +108 becomes 208, the word at +12 starts at 65536, and +132 stores
                // the signed +6 plus the signed halfword at the fixed address 2147942400+12434.
                c.A0 = 2149056512u;
                c.A0 += 1780u;
                c.RA = 2149274104u;
                RNO1_InitializeEntity(c, m);
                c.V0 = 8u;
                a.WriteU8(((c.S0) + 25u), (byte)c.V0);
                c.V0 = 208u;
                a.WriteU8(((c.S0) + 108u), (byte)c.V0);
                c.V1 = 2147942400u;
                c.V1 = (uint)((short)a.ReadU16(((c.V1) + 12434u)));
                c.A0 = (uint)((short)a.ReadU16(((c.S0) + 6u)));
                c.V0 = 65536u;
                a.WriteU32(((c.S0) + 12u), c.V0);
                c.V1 = (c.V1) + c.A0;
                a.WriteU32(((c.S0) + 132u), c.V1);
            }

            // RNO1_AnimateEntity gets base+7168 in A0 and the entity in A1, and func_801AC7B8
            // follows; both run before the +12 update, which reads +6 afterwards.
            c.A0 = 2149056512u;
            c.A0 += 7168u;
            c.A1 = c.S0;
            c.RA = 2149274164u;
            RNO1_AnimateEntity(c, m);
            c.RA = 2149274172u;
            func_801AC7B8(c, m);
            // The difference is +132 minus the current sum of +6 and the same fixed-address
            // halfword. The halfword at +48 is added when +12 is positive and subtracted
            // otherwise.
            c.V1 = (uint)((short)a.ReadU16(((c.S0) + 6u)));
            c.V0 = 2147942400u;
            c.V0 = (uint)((short)a.ReadU16(((c.V0) + 12434u)));
            c.A0 = (c.V1) + c.V0;
            c.V0 = a.ReadU32(((c.S0) + 132u));
            c.V1 = a.ReadU32(((c.S0) + 12u));
            if ((int)c.V1 <= 0)
            {
                c.A0 = (c.V0) - c.A0;
            }
            else
            {
                c.A0 = (c.V0) - c.A0;
                c.V0 = a.ReadU16(((c.S0) + 48u));
                c.A0 = (c.A0) + c.V0;
                goto L0;
            }

            c.V0 = a.ReadU16(((c.S0) + 48u));
            c.A0 = (c.A0) - c.V0;
        L0:
            if ((int)c.A0 >= 0)
            {
                c.V1 = 65536u;
            }
            else
            {
                c.V1 = 65536u;
                c.V0 = a.ReadU32(((c.S0) + 12u));
                c.V1 = 0xffff0000u;
                c.V0 = (c.V0) - 0x2000u;
                a.WriteU32(((c.S0) + 12u), c.V0);
                c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
                goto L1;
            }

            c.V0 = a.ReadU32(((c.S0) + 12u));
            c.V0 = (c.V0) + 0x2000u;
            a.WriteU32(((c.S0) + 12u), c.V0);
            c.V0 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
        L1:
            if (c.V0 == 0u)
            {
                goto L3;
            }

            a.WriteU32(((c.S0) + 12u), c.V1);
            goto L3;
        L2:
            c.A1 = (uint)((short)a.ReadU16(((c.S0) + 86u)));
            c.A0 = 2149187584u;
            c.A0 += 23988u;
            c.RA = 2149274324u;
            SoTN_main.FntPrint(c, m);
            // Bit 0x80 of the halfword at 2148073472+29848 raises +86 by 1, with +48 as a latch so
            // a bit held over several calls counts once; a clear bit resets the latch. While the
            // latch is already set the method exits here, so the 0x20 check is skipped on that
            // call.
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(((c.V0) + 29848u));
            c.V0 = (c.V0) & 0x80u;
            if (c.V0 != 0u)
            {
                c.V0 = a.ReadU16(((c.S0) + 48u));
                if (c.V0 != 0u)
                {
                    goto L3;
                }

                c.V0 = a.ReadU16(((c.S0) + 86u));
                c.V1 = a.ReadU16(((c.S0) + 48u));
                c.V0 = (c.V0) + 0x1u;
                c.V1 = (c.V1) | 0x1u;
                a.WriteU16(((c.S0) + 86u), (ushort)c.V0);
                a.WriteU16(((c.S0) + 48u), (ushort)c.V1);
            }
            else
            {
                a.WriteU16(((c.S0) + 48u), (ushort)0);
            }

            // Bit 0x20 works the same way but lowers +86 by 1, with +46 as its latch. For example,
            // +86 = 30 with the bit set and +46 = 0 becomes 29 with +46 = 1; later calls with the
            // bit still set leave it at 29.
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(((c.V0) + 29848u));
            c.V0 = (c.V0) & 0x20u;
            if (c.V0 != 0u)
            {
                c.V0 = a.ReadU16(((c.S0) + 46u));
                if (c.V0 == 0u)
                {
                    c.V0 = a.ReadU16(((c.S0) + 86u));
                    c.V1 = a.ReadU16(((c.S0) + 46u));
                    c.V0 = (c.V0) - 0x1u;
                    c.V1 = (c.V1) | 0x1u;
                    a.WriteU16(((c.S0) + 86u), (ushort)c.V0);
                    a.WriteU16(((c.S0) + 46u), (ushort)c.V1);
                }
            }
            else
            {
                a.WriteU16(((c.S0) + 46u), (ushort)0);
            }

        L3:
            c.RA = a.ReadU32(((c.SP) + 20u));
            c.S0 = a.ReadU32(((c.SP) + 16u));
            c.SP = (c.SP) + 0x18u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B5378(CpuContext c, IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            // Saves RA and S0 in a 0x18-byte frame; S0 then keeps the first collision result
            // across the second call.
            c.SP = (c.SP) - 0x18u;
            c.A0 = 2149056512u;
            c.A0 += 7420u;
            a.WriteU32(((c.SP) + 20u), c.RA);
            a.WriteU32(((c.SP) + 16u), c.S0);
            c.RA = 2149274512u;
            // RNO1_UnkCollisionFunc2 gets base+7420; RNO1_UnkCollisionFunc then gets base+7428 and
            // 3.
            RNO1_UnkCollisionFunc2(c, m);
            c.A0 = 2149056512u;
            c.A0 += 7428u;
            c.S0 = c.V0;
            c.A1 = 3u;
            c.RA = 2149274532u;
            RNO1_UnkCollisionFunc(c, m);
            c.V1 = c.V0;
            c.V0 = 128u;
            // A first result of exactly 128, or bit 2 set in the second result, passes 5 to
            // func_801AD044 and ends; otherwise the countdown below runs.
            if (c.S0 == c.V0)
            {
                c.V0 = (c.V1) & 0x2u;
            }
            else
            {
                c.V0 = (c.V1) & 0x2u;
                if (c.V0 == 0u)
                {
                    goto L0;
                }
            }

            c.A0 = 5u;
            c.RA = 2149274564u;
            func_801AD044(c, m);
            goto L1;
        L0:
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(((c.V1) - 15432u));
            c.V0 = a.ReadU8(((c.V1) + 124u));
            if (c.V0 == 0u)
            {
                c.A0 = 4u;
                c.RA = 2149274608u;
                func_801AD044(c, m);
            }
            else
            {
                c.V0 = a.ReadU8(((c.V1) + 124u));
                c.V0 = (c.V0) - 0x1u;
                a.WriteU8(((c.V1) + 124u), (byte)c.V0);
            }

        L1:
            c.RA = a.ReadU32(((c.SP) + 20u));
            c.S0 = a.ReadU32(((c.SP) + 16u));
            c.SP = (c.SP) + 0x18u;
        }
    }
}
