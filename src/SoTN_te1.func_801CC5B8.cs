/*
 * Holds the update routines for a few game entities, plus some short exit helpers. Every method
 * reads and writes a register set in CpuContext c and works on memory through PSMemory; an
 * entity's address arrives in A0 and is kept in S0 while the method runs. The two state-machine
 * routines branch on a step halfword at +0x2C and a substep at +0x2E. They call collision,
 * animation, facing and spawn helpers, and the routine at 0x801C4578 with a code in A0. Before
 * returning, they copy four values from an 8-byte table row chosen by +0x56 into +0x10, +0x12,
 * +0x46 and +0x47. The hitbox routine instead copies from the entity stored 0xBC bytes below its
 * own. The four short helpers only reload RA, S1 and S0 and release a 0x20-byte frame, so they
 * need SP to point at a frame laid out that way.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te1
    {
        /// <summary>
        /// Calls func_801C4598 with A0 = 1, then runs the shared exit sequence: RA, S1 and S0 are
        /// reloaded from SP+0x18, +0x14 and +0x10 and SP rises by 0x20. The frame itself is not
        /// allocated here, so SP must already point at one with those slots filled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CC5B8(CpuContext c, IMemory m)
        {
            // The explicit cast throws InvalidCastException if m is some other IMemory
            // implementation; the typed ReadU32/WriteU32 calls below need PSMemory.
            PSMemory a = (PSMemory)(m);
            c.A0 = 0x00000001u;
            // RA is set to a return address before each call so that the callee sees the same
            // register state a native caller would give it.
            c.RA = 0x801CC5C0u;
            func_801C4598(c, m);
            c.RA = a.ReadU32(c.SP + 0x00000018u);
            c.S1 = a.ReadU32(c.SP + 0x00000014u);
            c.S0 = a.ReadU32(c.SP + 0x00000010u);
            // Releasing the frame must come after the three reloads, because they address the
            // slots relative to the old SP.
            c.SP = c.SP + 0x20u;
            return;
        }
        /// <summary>
        /// Tests collision against the descriptor at 0x80181D30. On a hit it calls a routine
        /// through a pointer, then the 0x801C4578 routine with A0 = 4; either way it ends with the
        /// same 0x20-byte frame exit as func_801CC5B8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CC5C8(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)(m);
            // The address is built in two steps, upper half then offset, giving A0 = 0x80181D30.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x00001D30u;
            c.RA = 0x801CC5D8u;
            TE1_UnkCollisionFunc3(c, m);
            // Only bit 0 of the collision result decides the branch; other bits are ignored.
            c.V0 = c.V0 & 0x00000001u;
            if (c.V0 != 0u)
            {
                c.V0 = 0x80040000u;
                // 0x80040000 - 0x3928 = 0x8003C6D8; the word stored there is used as a call
                // target, so whatever is at that address at run time is what gets called, with A0
                // = 0x645.
                c.V0 = a.ReadU32(c.V0 - 0x00003928u);
                c.A0 = 0x00000645u;
                c.RA = 0x801CC5F8u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x00000004u;
                c.RA = 0x801CCA10u;
                Dispatcher.Call(c, m, 0x801C4578u);
            }
            c.RA = a.ReadU32(c.SP + 0x00000018u);
            c.S1 = a.ReadU32(c.SP + 0x00000014u);
            c.S0 = a.ReadU32(c.SP + 0x00000010u);
            c.SP = c.SP + 0x20u;
            return;
        }
        /// <summary>
        /// Calls the 0x801C4578 routine with A0 = 0xB, then reloads RA, S1 and S0 and releases the
        /// 0x20-byte frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CC62C(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)(m);
            c.A0 = 0x0000000Bu;
            c.RA = 0x801CC634u;
            Dispatcher.Call(c, m, 0x801C4578u);
            c.RA = a.ReadU32(c.SP + 0x00000018u);
            c.S1 = a.ReadU32(c.SP + 0x00000014u);
            c.S0 = a.ReadU32(c.SP + 0x00000010u);
            c.SP = c.SP + 0x20u;
            return;
        }
        /// <summary>
        /// Does nothing but the shared exit: it reloads RA, S1 and S0 from SP+0x18/0x14/0x10 and
        /// adds 0x20 to SP.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CCB28(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)(m);
            c.RA = a.ReadU32(c.SP + 0x00000018u);
            c.S1 = a.ReadU32(c.SP + 0x00000014u);
            c.S0 = a.ReadU32(c.SP + 0x00000010u);
            c.SP = c.SP + 0x20u;
            return;
        }
        /// <summary>
        /// Keeps one entity aligned with the entity 0xBC bytes below it. It copies that entity's
        /// fields +2, +6 and +0x14 into its own and picks a row of size values from that entity's
        /// +0x56. It destroys itself when the other entity's +0x26 is not 0x1D.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_EntityGraveKeeperHitbox(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)(m);
            // This frame is 0x18 bytes, with S0 at +0x10 and RA at +0x14; the exit at the end must
            // use the same offsets and size.
            c.SP = c.SP - 0x18u;
            a.WriteU32(c.SP + 0x00000010u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 0x00000014u, c.RA);
            // A zero substep at +0x2E means first run: the entity is set up from the descriptor at
            // 0x80180A4C before anything is copied.
            c.V0 = a.ReadU16(c.S0 + 0x0000002Eu);
            if (c.V0 == 0u)
            {
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x00000A4Cu;
                c.RA = 0x801CCB70u;
                TE1_InitializeEntity(c, m);
            }
            // Offsets below S0 address the lower entity. With base = S0 - 0xBC, -0xB6 is base+6,
            // -0xBA is base+2 and -0xA8 is base+0x14, so the same field offsets are copied across.
            c.V1 = a.ReadU16(c.S0 - 0x000000B6u);
            c.V0 = a.ReadU16(c.S0 - 0x000000BAu);
            c.A0 = a.ReadU16(c.S0 - 0x000000A8u);
            a.WriteU16(c.S0 + 0x00000006u, (ushort)c.V1);
            // base+0x56 is read sign-extended, so values of 0x8000 and above compare as negative
            // and fall into the "less than 10" branch.
            c.V1 = (uint)((short)a.ReadU16(c.S0 - 0x00000066u));
            a.WriteU16(c.S0 + 0x00000014u, (ushort)c.A0);
            a.WriteU16(c.S0 + 0x00000002u, (ushort)c.V0);
            // Maps the other entity's +0x56 to a table offset in halfword units: 9 → 8, 5 → 4, 10
            // → 12, and any other value → 0. The branch delay assignments of 4 and 0xC before the
            // final 0 do not change the result.
            c.V0 = 0x00000009u;
            if (c.V1 == c.V0)
            {
                c.A0 = c.S0 - 0x000000BCu;
            }
            else
            {
                c.A0 = c.S0 - 0x000000BCu;
                c.V0 = (uint)((int)c.V1 < 0x0000000A ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 0x00000005u;
                }
                else
                {
                    c.V0 = 0x00000005u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x00000004u;
                        goto L0;
                    }
                    c.V0 = 0x00000004u;
                    c.V0 = 0x00000000u;
                    goto L0;
                }
                c.V0 = 0x0000000Au;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x0000000Cu;
                    goto L0;
                }
                c.V0 = 0x0000000Cu;
                c.V0 = 0x00000000u;
                goto L0;
            }
            c.V0 = 0x00000008u;
            L0: ;
            // The chosen value is doubled, so rows are 8 bytes apart. For +0x56 = 10: 12 × 2 = 24,
            // and the row starts at 0x80181DC4 + 24 = 0x80181DDC.
            c.V0 = c.V0 << 1;
            c.V1 = 0x80180000u;
            c.V1 = c.V1 + 0x00001DC4u;
            c.V0 = c.V0 + c.V1;
            c.V1 = a.ReadU16(c.V0 + 0x00000000u);
            c.V0 = c.V0 + 0x00000002u;
            // Row layout: a halfword at +0 goes to +0x10, a halfword at +2 goes to +0x12, a byte
            // at +4 goes to +0x46 and a byte at +6 goes to +0x47; the byte at +5 is skipped.
            a.WriteU16(c.S0 + 0x00000010u, (ushort)c.V1);
            c.V1 = a.ReadU16(c.V0 + 0x00000000u);
            c.V0 = c.V0 + 0x00000002u;
            a.WriteU16(c.S0 + 0x00000012u, (ushort)c.V1);
            c.V1 = a.ReadU8(c.V0 + 0x00000000u);
            a.WriteU8(c.S0 + 0x00000046u, (byte)c.V1);
            c.V0 = a.ReadU8(c.V0 + 0x00000002u);
            a.WriteU8(c.S0 + 0x00000047u, (byte)c.V0);
            // A0 still holds base, so this reads the lower entity's +0x26; any value other than
            // 0x1D removes this entity.
            c.V1 = a.ReadU16(c.A0 + 0x00000026u);
            c.V0 = 0x0000001Du;
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 0x801CCC24u;
                TE1_DestroyEntity(c, m);
            }
            // The copies above are still done in the same call that destroys the entity; only the
            // frame exit follows.
            c.RA = a.ReadU32(c.SP + 0x00000014u);
            c.S0 = a.ReadU32(c.SP + 0x00000010u);
            c.SP = c.SP + 0x18u;
            return;
        }
        /// <summary>
        /// Runs a step machine for one entity. Step 0 sets it up, step 1 waits for collision, step
        /// 2 waits on a timer and a distance check, and step 3 shakes, then launches and lands. If
        /// flag 0x100 at +0x34 is set, it first spawns a replacement with +0x30 = 2 and destroys
        /// itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CCC38(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)(m);
            // The 0x28-byte frame holds S0 at +0x18, S1 at +0x1C and RA at +0x20; every path
            // leaves through L2 with these offsets.
            c.SP = c.SP - 0x28u;
            a.WriteU32(c.SP + 0x00000018u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 0x00000020u, c.RA);
            a.WriteU32(c.SP + 0x0000001Cu, c.S1);
            c.V0 = a.ReadU32(c.S0 + 0x00000034u);
            c.V0 = c.V0 & 0x00000100u;
            if (c.V0 == 0u)
            {
                c.V0 = 0x00000001u;
            }
            else
            {
                c.V0 = 0x00000001u;
                // A0 = 0x80080000 - 0x2CF8 = 0x8007D308 and A1 = A0 + 0x1780 = 0x8007EA88 are
                // passed as the range for TE1_AllocEntity.
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 0x00002CF8u;
                c.A1 = c.A0 + 0x00001780u;
                c.RA = 0x801CCC70u;
                TE1_AllocEntity(c, m);
                c.S1 = c.V0;
                // A zero result means no entity was allocated; the copy is skipped, but this
                // entity is still destroyed.
                if (c.S1 == 0u)
                {
                    c.A0 = 0x00000002u;
                }
                else
                {
                    c.A0 = 0x00000002u;
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 0x801CCC88u;
                    TE1_CreateEntityFromEntity(c, m);
                    c.V0 = 0x00000002u;
                    a.WriteU16(c.S1 + 0x00000030u, (ushort)c.V0);
                }
                c.A0 = c.S0;
                c.RA = 0x801CCC98u;
                TE1_DestroyEntity(c, m);
                goto L2;
            }
            // The step is an unsigned halfword, so the signed "< 2" test can only be true for 0 or
            // 1. 1 goes to the collision check, 0 to setup, 2 to L0, 3 to L1, and anything larger
            // exits at once.
            c.V1 = a.ReadU16(c.S0 + 0x0000002Cu);
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 0x00000002 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 0x00000002 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u)
                    {
                        goto L2;
                    }
                }
                else
                {
                    c.V0 = 0x00000002u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x00000003u;
                        goto L0;
                    }
                    c.V0 = 0x00000003u;
                    if (c.V1 != c.V0)
                    {
                        goto L2;
                    }
                    goto L1;
                }
                // Step 0 applies the descriptor at 0x80180A58, sets +0x12 to 0xFFFA (−6 as a
                // signed halfword) and the table index +0x56 to 0x15, and sets bit 2 of the byte
                // at +0x19; the step itself is not changed here.
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x00000A58u;
                c.RA = 0x801CCCF4u;
                TE1_InitializeEntity(c, m);
                c.V0 = 0xFFFFFFFAu;
                a.WriteU16(c.S0 + 0x00000012u, (ushort)c.V0);
                c.V0 = a.ReadU8(c.S0 + 0x00000019u);
                c.V1 = 0x00000015u;
                a.WriteU16(c.S0 + 0x00000056u, (ushort)c.V1);
                c.V0 = c.V0 | 0x00000004u;
                a.WriteU8(c.S0 + 0x00000019u, (byte)c.V0);
                goto L2;
            }
            // Step 1 advances to step 2 only when bit 0 of the collision test against 0x80181DE4
            // is set; otherwise it retries on the next call.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x00001DE4u;
            c.RA = 0x801CCD24u;
            TE1_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 0x00000001u;
            if (c.V0 == 0u)
            {
                goto L2;
            }
            c.V0 = a.ReadU16(c.S0 + 0x0000002Cu);
            c.V0 = c.V0 + 0x00000001u;
            a.WriteU16(c.S0 + 0x0000002Cu, (ushort)c.V0);
            goto L2;
            // Step 2: while the signed countdown at +0x80 is nonzero it is decremented and nothing
            // else happens.
            L0: ;
            c.V0 = (uint)((short)a.ReadU16(c.S0 + 0x00000080u));
            if (c.V0 == 0u)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 0x00000001u;
                a.WriteU16(c.S0 + 0x00000080u, (ushort)c.V0);
                goto L2;
            }
            c.RA = 0x801CCD68u;
            // Once the countdown is zero, the routine at 0x801C39E4 is called and its result is
            // compared signed against 0x40; at 0x40 or more the step waits another call.
            Dispatcher.Call(c, m, 0x801C39E4u);
            c.V0 = (uint)((int)c.V0 < 0x00000040 ? 1 : 0);
            if (c.V0 == 0u)
            {
                goto L2;
            }
            c.RA = 0x801CCD7Cu;
            TE1_GetSideToPlayer(c, m);
            c.A0 = 0x00000003u;
            c.V0 = c.V0 & 0x00000001u;
            // The side bit from TE1_GetSideToPlayer is inverted before being stored as facing at
            // +0x14: 0 becomes 1 and 1 becomes 0.
            c.V0 = c.V0 ^ 0x00000001u;
            a.WriteU16(c.S0 + 0x00000014u, (ushort)c.V0);
            // This arms the next phase: a 0x18-call countdown and 0xFC0 at +0x1E, then the
            // 0x801C4578 routine is called with A0 = 3.
            c.V0 = 0x00000018u;
            a.WriteU16(c.S0 + 0x00000080u, (ushort)c.V0);
            c.V0 = 0x00000FC0u;
            a.WriteU16(c.S0 + 0x0000001Eu, (ushort)c.V0);
            c.RA = 0x801CCDA0u;
            Dispatcher.Call(c, m, 0x801C4578u);
            goto L2;
            // Step 3, substep 0: the countdown at +0x80 is decremented; only its low 16 bits are
            // tested, so from 0 it wraps to 0xFFFF and keeps counting.
            L1: ;
            c.V0 = a.ReadU16(c.S0 + 0x0000002Eu);
            if (c.V0 != 0u)
            {
                c.V1 = 0x00010000u;
            }
            else
            {
                c.V1 = 0x00010000u;
                c.V0 = a.ReadU16(c.S0 + 0x00000080u);
                c.V1 = c.V0 - 0x00000001u;
                c.V0 = c.V1 << 16;
                if (c.V0 != 0u)
                {
                    a.WriteU16(c.S0 + 0x00000080u, (ushort)c.V1);
                }
                else
                {
                    a.WriteU16(c.S0 + 0x00000080u, (ushort)c.V1);
                    c.V0 = a.ReadU16(c.S0 + 0x00000014u);
                    // When the count reaches zero, X speed at +8 becomes 0x20000 when facing is
                    // nonzero, otherwise 0xFFFE0000. Y speed at +0xC becomes 0xFFFC0000, and the
                    // substep advances.
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0x00020000u;
                    }
                    else
                    {
                        c.V0 = 0x00020000u;
                        c.V0 = 0xFFFE0000u;
                    }
                    a.WriteU32(c.S0 + 0x00000008u, c.V0);
                    c.V0 = a.ReadU16(c.S0 + 0x0000002Eu);
                    c.V1 = 0xFFFC0000u;
                    a.WriteU32(c.S0 + 0x0000000Cu, c.V1);
                    c.V0 = c.V0 + 0x00000001u;
                    a.WriteU16(c.S0 + 0x0000002Eu, (ushort)c.V0);
                    goto L2;
                }
                // Bit 2 of the new count picks the direction of the ±0x20 change to +0x1E. Counts
                // 7 to 4 add and 3 to 1 subtract, so the value swings back and forth in runs of
                // four calls.
                c.V0 = c.V1 & 0x00000004u;
                if (c.V0 != 0u)
                {
                    c.V0 = a.ReadU16(c.S0 + 0x0000001Eu);
                    c.V0 = c.V0 + 0x00000020u;
                    a.WriteU16(c.S0 + 0x0000001Eu, (ushort)c.V0);
                    goto L2;
                }
                c.V0 = a.ReadU16(c.S0 + 0x0000001Eu);
                c.V0 = c.V0 - 0x00000020u;
                a.WriteU16(c.S0 + 0x0000001Eu, (ushort)c.V0);
                goto L2;
            }
            // Substep 1 or higher: when |Y speed| exceeds 0x1FFFF, index 0x16 is chosen, otherwise
            // 0x17. For example, 0xFFFC0000 gives 0x40000 and selects 0x16.
            c.V0 = a.ReadU32(c.S0 + 0x0000000Cu);
            c.V1 = c.V1 | 0x0000FFFFu;
            if ((int)c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V1 != 0u)
            {
                c.V0 = 0x00000016u;
            }
            else
            {
                c.V0 = 0x00000016u;
                c.V0 = 0x00000017u;
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x00001DE4u;
            a.WriteU16(c.S0 + 0x00000056u, (ushort)c.V0);
            c.RA = 0x801CCE68u;
            TE1_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 0x00000001u;
            if (c.V0 == 0u)
            {
                c.V0 = 0x00000015u;
            }
            else
            {
                // On a collision hit the entity returns to step 2 with index 0x15, a 0x80-call
                // countdown and +0x1E cleared. The substep at +0x2E is left as is.
                c.V0 = 0x00000015u;
                c.V1 = a.ReadU16(c.S0 + 0x0000002Cu);
                a.WriteU16(c.S0 + 0x00000056u, (ushort)c.V0);
                c.V0 = 0x00000080u;
                a.WriteU16(c.S0 + 0x00000080u, (ushort)c.V0);
                a.WriteU16(c.S0 + 0x0000001Eu, (ushort)0);
                c.V1 = c.V1 - 0x00000001u;
                a.WriteU16(c.S0 + 0x0000002Cu, (ushort)c.V1);
            }
            // Common exit: it restores S0, S1 and RA and releases the 0x28-byte frame.
            L2: ;
            c.RA = a.ReadU32(c.SP + 0x00000020u);
            c.S1 = a.ReadU32(c.SP + 0x0000001Cu);
            c.S0 = a.ReadU32(c.SP + 0x00000018u);
            c.SP = c.SP + 0x28u;
            return;
        }
        /// <summary>
        /// Runs a five-step machine selected through a jump table, then copies the table row for
        /// +0x56. When flag 0x100 at +0x34 is set and the step is not 4, Y speed and +0x3C are
        /// cleared. Bit 2 of +0x19 is set and the 0x801C4578 routine is called with A0 = 4 before
        /// dispatching.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CCEA8_te1(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)(m);
            c.SP = c.SP - 0x28u;
            a.WriteU32(c.SP + 0x00000018u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 0x00000020u, c.RA);
            a.WriteU32(c.SP + 0x0000001Cu, c.S1);
            c.V0 = a.ReadU32(c.S0 + 0x00000034u);
            c.V0 = c.V0 & 0x00000100u;
            if (c.V0 == 0u)
            {
                c.V0 = 0x00000004u;
            }
            else
            {
                c.V0 = 0x00000004u;
                c.V1 = a.ReadU16(c.S0 + 0x0000002Cu);
                // At step 4 the flag handling is skipped so it is not repeated on every call.
                if (c.V1 == c.V0)
                {
                    c.A0 = 0x00000004u;
                    goto L0;
                }
                c.A0 = 0x00000004u;
                c.V0 = a.ReadU8(c.S0 + 0x00000019u);
                a.WriteU32(c.S0 + 0x0000000Cu, 0x00000000u);
                a.WriteU16(c.S0 + 0x0000003Cu, (ushort)0x0000u);
                c.V0 = c.V0 | 0x00000004u;
                a.WriteU8(c.S0 + 0x00000019u, (byte)c.V0);
                c.RA = 0x801CCEF8u;
                Dispatcher.Call(c, m, 0x801C4578u);
            }
            c.V1 = a.ReadU16(c.S0 + 0x0000002Cu);
            L0: ;
            // Steps 5 and above (an unsigned compare) skip all step code and only copy the table
            // row.
            c.V0 = c.V1 < 0x00000005u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // The jump table word is read from 0x801C0000 + step×4 − 0x150C, which is
                // 0x801BEAF4 + step×4, and matched against the five label addresses below.
                c.At = 0x801C0000u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At - 0x0000150Cu);
                uint switchValue1 = c.V0;
                if (switchValue1 <= 0x801CCF58u)
                {
                    switch (switchValue1)
                    {
                        case 0x801CCF24u: goto L1;
                        case 0x801CCF58u: goto L2;
                        default: break;
                    }
                }
                else
                {
                    switch (switchValue1)
                    {
                        case 0x801CCFB4u: goto L3;
                        case 0x801CD00Cu: goto L5;
                        case 0x801CD1A0u: goto L8;
                        default: break;
                    }
                }
                // A table word that matches none of the labels is run through Dispatcher.Call, and
                // the method returns at once without the row copy or the frame exit.
                Dispatcher.Call(c, m, c.V0);
                return;
                // Applies the descriptor at 0x80180A70 and sets index 1. It stores at +0x84 the
                // sum of +4 and the word at 0x80072B40, which is the reference the jump phases
                // later compare against.
                L1: ;
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x00000A70u;
                c.RA = 0x801CCF34u;
                TE1_InitializeEntity(c, m);
                c.V0 = 0x00000001u;
                a.WriteU16(c.S0 + 0x00000056u, (ushort)c.V0);
                c.V0 = 0x80070000u;
                c.V0 = a.ReadU32(c.V0 + 0x00002B40u);
                c.V1 = a.ReadU32(c.S0 + 0x00000004u);
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.S0 + 0x00000084u, c.V0);
                goto L9;
                // Animates with 0x80181E00 and turns to face the player each time
                // TE1_AnimateEntity returns 0.
                L2: ;
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x00001E00u;
                c.A1 = c.S0;
                c.RA = 0x801CCF68u;
                TE1_AnimateEntity(c, m);
                if (c.V0 == 0u)
                {
                    c.RA = 0x801CCF78u;
                    TE1_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 0x00000001u;
                    c.V0 = c.V0 ^ 0x00000001u;
                    a.WriteU16(c.S0 + 0x00000014u, (ushort)c.V0);
                }
                c.RA = 0x801CCF8Cu;
                // Moves on only when the 0x801C39E4 result is below 0x50 and the func_801C3A20
                // result is below 0x40, both compared signed.
                Dispatcher.Call(c, m, 0x801C39E4u);
                c.V0 = (uint)((int)c.V0 < 0x00000050 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    goto L9;
                }
                c.RA = 0x801CCFA0u;
                func_801C3A20(c, m);
                c.V0 = (uint)((int)c.V0 < 0x00000040 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    goto L4;
                }
                goto L9;
                // Same facing update with the 0x80181E10 animation; the signed countdown at +0x80
                // must reach zero before L4 runs.
                L3: ;
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x00001E10u;
                c.A1 = c.S0;
                c.RA = 0x801CCFC4u;
                TE1_AnimateEntity(c, m);
                if (c.V0 == 0u)
                {
                    c.RA = 0x801CCFD4u;
                    TE1_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 0x00000001u;
                    c.V0 = c.V0 ^ 0x00000001u;
                    a.WriteU16(c.S0 + 0x00000014u, (ushort)c.V0);
                }
                c.V0 = (uint)((short)a.ReadU16(c.S0 + 0x00000080u));
                if (c.V0 == 0u)
                {
                    c.V1 = c.V0;
                }
                else
                {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 0x00000001u;
                    a.WriteU16(c.S0 + 0x00000080u, (ushort)c.V0);
                    goto L9;
                }
                // Reached from L2 and L3; it calls the 0x801C4578 routine with A0 = 3.
                L4: ;
                c.A0 = 0x00000003u;
                c.RA = 0x801CD004u;
                Dispatcher.Call(c, m, 0x801C4578u);
                goto L9;
                // Substep dispatch: 0 starts a jump, 1 rises and falls, 2 comes down, and any
                // other value only copies the row.
                L5: ;
                c.V1 = a.ReadU16(c.S0 + 0x0000002Eu);
                c.V0 = 0x00000001u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 0x00000002 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < 0x00000002 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        if (c.V1 != 0u)
                        {
                            goto L9;
                        }
                    }
                    else
                    {
                        c.V0 = 0x00000002u;
                        if (c.V1 != c.V0)
                        {
                            goto L9;
                        }
                        goto L7;
                    }
                    c.RA = 0x801CD050u;
                    TE1_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 0x00000001u;
                    c.V0 = c.V0 ^ 0x00000001u;
                    a.WriteU16(c.S0 + 0x00000014u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 0x00000014u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0x00010000u;
                    }
                    else
                    {
                        c.V0 = 0x00010000u;
                        c.V0 = 0xFFFE0000u;
                    }
                    // ORing in 0x8000 gives an X speed of 0x18000 when facing is nonzero,
                    // otherwise 0xFFFE8000. Y speed starts at 0x40000.
                    c.V0 = c.V0 | 0x00008000u;
                    a.WriteU32(c.S0 + 0x00000008u, c.V0);
                    c.V0 = a.ReadU16(c.S0 + 0x0000002Eu);
                    c.V1 = 0x00040000u;
                    a.WriteU32(c.S0 + 0x0000000Cu, c.V1);
                    goto L6;
                }
                // While Y speed is −0x20000 or higher, 0x2000 is taken off on each call. From
                // 0x40000 it reaches −0x20000 after 48 calls and −0x22000 on the next, after which
                // this method stops changing it and animates with 0x80181E1C.
                c.RA = 0x801CD090u;
                func_801C3A98(c, m);
                c.V0 = a.ReadU32(c.S0 + 0x0000000Cu);
                c.V1 = 0xFFFE0000u;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 0x00001E1Cu;
                    c.A1 = c.S0;
                    c.RA = 0x801CD0B4u;
                    TE1_AnimateEntity(c, m);
                }
                else
                {
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 0x00001E10u;
                    c.A1 = c.S0;
                    c.RA = 0x801CD0CCu;
                    TE1_AnimateEntity(c, m);
                    c.V0 = a.ReadU32(c.S0 + 0x0000000Cu);
                    c.V0 = c.V0 - 0x2000u;
                    a.WriteU32(c.S0 + 0x0000000Cu, c.V0);
                }
                c.V0 = a.ReadU32(c.S0 + 0x0000000Cu);
                // Zero or positive Y speed keeps the substep.
                if ((int)c.V0 >= 0)
                {
                    goto L9;
                }
                // Once +4 plus the word at 0x80072B40 falls below the value saved in +0x84, X
                // speed is cleared and the substep advances.
                c.V0 = a.ReadU32(c.S0 + 0x00000004u);
                c.V1 = 0x80070000u;
                c.V1 = a.ReadU32(c.V1 + 0x00002B40u);
                c.A0 = a.ReadU32(c.S0 + 0x00000084u);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 - c.A0;
                if ((int)c.V0 >= 0)
                {
                    goto L9;
                }
                c.V0 = a.ReadU16(c.S0 + 0x0000002Eu);
                a.WriteU32(c.S0 + 0x00000008u, 0x00000000u);
                // Shared substep increment: V0 holds the substep read just before the jump here.
                L6: ;
                c.V0 = c.V0 + 0x00000001u;
                a.WriteU16(c.S0 + 0x0000002Eu, (ushort)c.V0);
                goto L9;
                // Y speed grows by 0x4000 per call and is capped at 0x8000. For example, 0x6000
                // becomes 0xA000 and is cut to 0x8000.
                L7: ;
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x00001E1Cu;
                c.A1 = c.S0;
                c.RA = 0x801CD130u;
                TE1_AnimateEntity(c, m);
                c.RA = 0x801CD138u;
                func_801C3A98(c, m);
                c.V0 = a.ReadU32(c.S0 + 0x0000000Cu);
                c.V1 = 0x00008000u;
                c.V0 = c.V0 + 0x00004000u;
                a.WriteU32(c.S0 + 0x0000000Cu, c.V0);
                c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    a.WriteU32(c.S0 + 0x0000000Cu, c.V1);
                }
                c.V0 = a.ReadU32(c.S0 + 0x00000004u);
                c.V1 = 0x80070000u;
                c.V1 = a.ReadU32(c.V1 + 0x00002B40u);
                c.A0 = a.ReadU32(c.S0 + 0x00000084u);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 - c.A0;
                // Until the sum rises above the saved +0x84 value, the method only copies the row;
                // V0 = 0x80 here has no effect on that.
                if ((int)c.V0 <= 0)
                {
                    c.V0 = 0x00000080u;
                    goto L9;
                }
                c.V0 = 0x00000080u;
                a.WriteU16(c.S0 + 0x00000080u, (ushort)c.V0);
                c.V0 = 0x00000001u;
                a.WriteU16(c.S0 + 0x00000056u, (ushort)c.V0);
                c.RA = 0x801CD188u;
                TE1_GetSideToPlayer(c, m);
                // Unlike the other facing updates, this stores the side bit without inverting it.
                c.A0 = 0x00000002u;
                c.V0 = c.V0 & 0x00000001u;
                a.WriteU16(c.S0 + 0x00000014u, (ushort)c.V0);
                c.RA = 0x801CD198u;
                Dispatcher.Call(c, m, 0x801C4578u);
                goto L9;
                // Each call adds 0x40 to +0x1E and 0x1800 to Y speed and animates with 0x80181E28.
                // When the animation returns 0, a replacement with +0x30 = 0 is spawned if
                // allocation succeeds, and this entity is destroyed.
                L8: ;
                c.RA = 0x801CD1A8u;
                func_801C3A98(c, m);
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x00001E28u;
                c.A1 = c.S0;
                c.V0 = a.ReadU16(c.S0 + 0x0000001Eu);
                c.V1 = a.ReadU32(c.S0 + 0x0000000Cu);
                c.V0 = c.V0 + 0x00000040u;
                c.V1 = c.V1 + 0x00001800u;
                a.WriteU16(c.S0 + 0x0000001Eu, (ushort)c.V0);
                a.WriteU32(c.S0 + 0x0000000Cu, c.V1);
                c.RA = 0x801CD1D0u;
                TE1_AnimateEntity(c, m);
                if (c.V0 == 0u)
                {
                    c.A0 = 0x80080000u;
                    c.A0 = c.A0 - 0x00002CF8u;
                    c.A1 = c.A0 + 0x00001780u;
                    c.RA = 0x801CD1E8u;
                    TE1_AllocEntity(c, m);
                    c.S1 = c.V0;
                    if (c.S1 == 0u)
                    {
                        c.A0 = 0x00000002u;
                    }
                    else
                    {
                        c.A0 = 0x00000002u;
                        c.A1 = c.S0;
                        c.A2 = c.S1;
                        c.RA = 0x801CD200u;
                        TE1_CreateEntityFromEntity(c, m);
                        a.WriteU16(c.S1 + 0x00000030u, (ushort)0);
                    }
                    c.A0 = c.S0;
                    c.RA = 0x801CD20Cu;
                    TE1_DestroyEntity(c, m);
                    // Jumps past the row copy, so nothing is written into the destroyed entity.
                    goto L10;
                }
            }
            // The row is chosen by the signed index at +0x56 times 8. For index 1 the row is
            // 0x80181E58, and its halfwords and bytes go to +0x10, +0x12, +0x46 and +0x47 as in
            // the hitbox routine.
            L9: ;
            c.V0 = (uint)((short)a.ReadU16(c.S0 + 0x00000056u));
            c.V1 = 0x80180000u;
            c.V1 = c.V1 + 0x00001E50u;
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 + c.V1;
            c.V1 = a.ReadU16(c.V0 + 0x00000000u);
            c.V0 = c.V0 + 0x00000002u;
            a.WriteU16(c.S0 + 0x00000010u, (ushort)c.V1);
            c.V1 = a.ReadU16(c.V0 + 0x00000000u);
            c.V0 = c.V0 + 0x00000002u;
            a.WriteU16(c.S0 + 0x00000012u, (ushort)c.V1);
            c.V1 = a.ReadU8(c.V0 + 0x00000000u);
            a.WriteU8(c.S0 + 0x00000046u, (byte)c.V1);
            c.V0 = a.ReadU8(c.V0 + 0x00000002u);
            a.WriteU8(c.S0 + 0x00000047u, (byte)c.V0);
            // Exit shared by the destroy path and every step path: it restores S0, S1 and RA and
            // releases the 0x28-byte frame.
            L10: ;
            c.RA = a.ReadU32(c.SP + 0x00000020u);
            c.S1 = a.ReadU32(c.SP + 0x0000001Cu);
            c.S0 = a.ReadU32(c.SP + 0x00000018u);
            c.SP = c.SP + 0x28u;
            return;
        }
    }
}
