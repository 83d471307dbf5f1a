/*
 * Runs one frame of a projectile-like entity's step machine. It reads the entity's step at +44,
 * picks a handler from a table of code addresses, and updates position, velocities, timers and the
 * step in the entity record held in S0. Steps 0 to 7 accelerate the entity against its facing,
 * bounce it on a contact flag, let it fall or fly, and end it through DestroyEntity_bo6 once a
 * timer runs out. Most paths then pass through a shared tail that records a position trail and
 * clears the contact flags. The remaining table targets work on the entity in S7, move it along a
 * circle built from rcos and rsin, and leave through func_801C5A58 or func_801C5A48.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo6
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicEntitySubwpnCross(CpuContext c, IMemory mem)
    {
        PSMemory m = (PSMemory)mem;
        // The entity record pointer arrives in A0 and is kept in S0. S0 and RA are spilled to a
        // 24-byte stack frame, which label_16 unwinds.
        c.SP = c.SP - 24u;
        m.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        m.WriteU32(c.SP + 20u, c.RA);
        // Steps 0–7 index a table of 32-bit code addresses at step × 4 bytes. A step of 8 or more
        // skips every handler and goes straight to the shared tail.
        c.V1 = m.ReadU16(c.S0 + 44u);
        c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
            goto label_15;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149187584u;
        c.At = c.At + c.V0;
        c.V0 = m.ReadU32(c.At + 28424u);
        // Table values are matched against the code addresses handled in this method. Any
        // unmatched value is passed to the dispatcher as a call target, and the method returns
        // right after.
        switch (c.V0)
        {
            case 0x801C423Cu: goto label_0;
            case 0x801C4328u: goto label_1;
            case 0x801C434Cu: goto label_2;
            case 0x801C4400u: goto label_4;
            case 0x801C4498u: goto label_6;
            case 0x801C44F0u: goto label_7;
            case 0x801C4664u: goto label_11;
            case 0x801C46BCu: goto label_12;
            case 0x801C5668u: goto label_17;
            case 0x801C57B4u: goto label_19;
            case 0x801C57ECu: goto label_20;
        }
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, c.V0);
        return;
        // Step 0, first frame: initialises the entity from a template address, sets up its fields
        // and advances it to step 1.
        label_0:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1108u;
        c.V0 = 4u;
        m.WriteU16(c.S0 + 176u, (ushort)c.V0);
        // Each call first loads RA with the return address that a MIPS jal at that point would
        // leave.
        c.RA = 2149335632u;
        InitializeEntity_bo6(c, mem);
        c.A0 = c.S0;
        c.A1 = 5u;
        c.V1 = m.ReadU16(c.S0 + 60u);
        // A global counter picks one of four 512-byte trail buffers: +132 = base + 2244 + counter
        // × 512. The counter is then advanced modulo 4, so a counter of 3 gives offset 1536 and
        // wraps to 0.
        c.A3 = 2149384192u;
        c.A3 = m.ReadU32(c.A3 + 4292u);
        c.V0 = 939524096u;
        m.WriteU32(c.S0 + 52u, c.V0);
        c.V0 = c.A3 << 9;
        c.At = 2149384192u;
        // The entity's +60 value is saved globally so that step 4 can restore it.
        m.WriteU16(c.At + 4296u, (ushort)c.V1);
        c.V1 = 2149384192u;
        c.V1 = c.V1 + 2244u;
        c.V0 = c.V0 + c.V1;
        c.A3 = c.A3 + 1u;
        c.A3 = c.A3 & 3u;
        m.WriteU32(c.S0 + 132u, c.V0);
        c.At = 2149384192u;
        m.WriteU32(c.At + 4292u, c.A3);
        c.A2 = 0u;
        c.RA = 2149335712u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, 2149301696u);
        c.V0 = 4294934532u;
        m.WriteU16(c.S0 + 84u, (ushort)c.V0);
        c.V0 = 68u;
        m.WriteU16(c.S0 + 90u, (ushort)c.V0);
        c.V0 = 2149056512u;
        c.V0 = c.V0 + 10608u;
        m.WriteU32(c.S0 + 76u, c.V0);
        // +20, the direction value tested by later steps, and +36 are copied from global fields.
        c.V0 = 2147942400u;
        c.V0 = m.ReadU16(c.V0 + 25324u);
        c.A0 = 196608u;
        m.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = 2147942400u;
        c.V0 = m.ReadU16(c.V0 + 25340u);
        // A0 is built as 196608 | 36864 = 233472 before BO6_RicSetSpeedX is called with it.
        c.A0 = c.A0 | 36864u;
        m.WriteU16(c.S0 + 36u, (ushort)c.V0);
        c.RA = 2149335776u;
        BO6_RicSetSpeedX(c, mem);
        c.V0 = 4u;
        m.WriteU8(c.S0 + 25u, (byte)c.V0);
        c.V0 = 3072u;
        m.WriteU16(c.S0 + 30u, (ushort)c.V0);
        // +70 and +71 get 8 each; they widen the overlap test in label_8. +6 is reduced by 8.
        c.V0 = m.ReadU16(c.S0 + 6u);
        c.V1 = 8u;
        m.WriteU8(c.S0 + 70u, (byte)c.V1);
        m.WriteU8(c.S0 + 71u, (byte)c.V1);
        c.V0 = c.V0 - 8u;
        m.WriteU16(c.S0 + 6u, (ushort)c.V0);
        // Calls a function pointer fetched from a global slot, with A0 = 1695.
        c.V0 = 2147745792u;
        c.V0 = m.ReadU32(c.V0 - 14372u);
        c.A0 = 1695u;
        c.RA = 2149335836u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, c.V0);
        c.V0 = 1u;
        m.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto label_15;
        // Step 1 waits until the global u16 at +25384 reads 1, then moves to step 2. Either way,
        // this frame runs the shared acceleration code below.
        label_1:
        c.V1 = 2147942400u;
        c.V1 = m.ReadU16(c.V1 + 25384u);
        c.V0 = 1u;
        if (c.V1 != c.V0)
        {
            c.A1 = 4096u;
            goto label_3;
        }
        c.A1 = 4096u;
        c.V0 = m.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + 1u;
        m.WriteU16(c.S0 + 44u, (ushort)c.V0);
        // Step 2 enters here.
        label_2:
        c.A1 = 4096u;
        // Shared by steps 1 and 2: +30 drops by 128, x advances by the velocity at +8, and the
        // velocity is pushed by 4096 against the facing. It subtracts 4096 when +20 is 0 and adds
        // it otherwise.
        label_3:
        c.V0 = m.ReadU16(c.S0 + 30u);
        c.V1 = m.ReadU32(c.S0 + 8u);
        c.V0 = c.V0 - 128u;
        m.WriteU16(c.S0 + 30u, (ushort)c.V0);
        c.V0 = m.ReadU32(c.S0);
        c.A0 = m.ReadU16(c.S0 + 20u);
        c.V0 = c.V0 + c.V1;
        if (c.A0 == 0u)
        {
            m.WriteU32(c.S0, c.V0);
        }
        else
        {
            m.WriteU32(c.S0, c.V0);
            c.A1 = 4294963200u;
        }
        c.V1 = m.ReadU32(c.S0 + 8u);
        c.V0 = 49151u;
        c.V1 = c.V1 - c.A1;
        m.WriteU32(c.S0 + 8u, c.V1);
        // When |velocity| is 49151 or less, the step becomes 3. For example, 53248 becomes 49152
        // and stays in this step; next frame, 45056 moves the entity to step 3.
        if ((int)c.V1 < 0)
        {
            c.V1 = 0u - c.V1;
        }
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = 3u;
        }
        else
        {
            c.V0 = 3u;
            m.WriteU16(c.S0 + 44u, (ushort)c.V0);
        }
        // A contact counts when byte +72 equals 2 or bit 256 of +52 is set. The tail clears both,
        // so only contacts raised since the last pass count.
        c.V1 = m.ReadU8(c.S0 + 72u);
        c.V0 = 2u;
        if (c.V1 != c.V0)
        {
            c.V0 = m.ReadU32(c.S0 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u) goto label_15;
        }
        // On contact, the velocity is reset to 2048 with its sign kept (zero counts as positive).
        // Timer +124 ends at 16 because the 30 written first is overwritten, the step is forced to
        // 3 and +60 is cleared.
        c.V0 = m.ReadU32(c.S0 + 8u);
        if ((int)c.V0 >= 0)
        {
            c.V0 = 2048u;
        }
        else
        {
            c.V0 = 2048u;
            c.V0 = 4294965248u;
        }
        m.WriteU32(c.S0 + 8u, c.V0);
        c.V0 = 30u;
        m.WriteU16(c.S0 + 124u, (ushort)c.V0);
        c.V0 = 3u;
        m.WriteU16(c.S0 + 44u, (ushort)c.V0);
        c.V0 = 16u;
        m.WriteU16(c.S0 + 124u, (ushort)c.V0);
        m.WriteU16(c.S0 + 60u, (ushort)0);
        goto label_15;
        // Step 3 works like steps 1–2, but +30 drops by 256. Once |velocity| exceeds 49152 after
        // the ±4096 change, the step advances to 4.
        label_4:
        c.A1 = 4096u;
        c.V0 = m.ReadU16(c.S0 + 30u);
        c.V1 = m.ReadU32(c.S0 + 8u);
        c.V0 = c.V0 - 256u;
        m.WriteU16(c.S0 + 30u, (ushort)c.V0);
        c.V0 = m.ReadU32(c.S0);
        c.A0 = m.ReadU16(c.S0 + 20u);
        c.V0 = c.V0 + c.V1;
        if (c.A0 == 0u)
        {
            m.WriteU32(c.S0, c.V0);
        }
        else
        {
            m.WriteU32(c.S0, c.V0);
            c.A1 = 4294963200u;
        }
        c.V1 = m.ReadU8(c.S0 + 72u);
        c.V0 = 2u;
        if (c.V1 != c.V0)
        {
            c.V0 = m.ReadU32(c.S0 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u) goto label_5;
        }
        if (c.A0 == 0u)
        {
            c.A1 = 4096u;
        }
        else
        {
            c.A1 = 4096u;
            c.A1 = 4294963200u;
        }
        label_5:
        c.V1 = m.ReadU32(c.S0 + 8u);
        c.V0 = 49152u;
        c.V1 = c.V1 - c.A1;
        m.WriteU32(c.S0 + 8u, c.V1);
        if ((int)c.V1 < 0)
        {
            c.V1 = 0u - c.V1;
        }
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0u) goto label_15;
        c.V0 = m.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + 1u;
        m.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto label_15;
        // Step 4 keeps changing the velocity by ±4096 per frame. When |velocity| exceeds 163840
        // (131072 | 32768), the step moves to 5 and +60 gets back the value saved in step 0.
        // Execution then continues into the step 5 code.
        label_6:
        c.V0 = m.ReadU16(c.S0 + 20u);
        if (c.V0 == 0u)
        {
            c.A1 = 4096u;
        }
        else
        {
            c.A1 = 4096u;
            c.A1 = 4294963200u;
        }
        c.V1 = 131072u;
        c.V0 = m.ReadU32(c.S0 + 8u);
        c.V1 = c.V1 | 32768u;
        c.V0 = c.V0 - c.A1;
        m.WriteU32(c.S0 + 8u, c.V0);
        if ((int)c.V0 < 0)
        {
            c.V0 = 0u - c.V0;
        }
        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V1 != 0u)
        {
            c.V0 = m.ReadU16(c.S0 + 44u);
            c.V1 = 2149384192u;
            c.V1 = m.ReadU16(c.V1 + 4296u);
            c.V0 = c.V0 + 1u;
            m.WriteU16(c.S0 + 60u, (ushort)c.V1);
            m.WriteU16(c.S0 + 44u, (ushort)c.V0);
        }
        // Step 5, and step 4 after its own work: timer +124 counts down. The entity bounces only
        // when the decrement leaves bit 15 set (for example 0 becoming 65535) and a contact is
        // present.
        label_7:
        c.V0 = m.ReadU16(c.S0 + 124u);
        c.V0 = c.V0 - 1u;
        m.WriteU16(c.S0 + 124u, (ushort)c.V0);
        // Shifting left by 16 keeps only the 16-bit timer, so the signed test looks at its bit 15.
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0)
        {
            c.V0 = 2u;
        }
        else
        {
            c.V0 = 2u;
            c.V1 = m.ReadU8(c.S0 + 72u);
            if (c.V1 == c.V0)
            {
                c.V0 = 4294770688u;
            }
            else
            {
                c.V0 = 4294770688u;
                c.V0 = m.ReadU32(c.S0 + 52u);
                c.V0 = c.V0 & 256u;
                if (c.V0 == 0u)
                {
                    c.V0 = 4294770688u;
                    goto label_8;
                }
                c.V0 = 4294770688u;
            }
            // Bounce: y velocity +12 = -196608, timer +124 = 50, +60 is cleared and the step
            // becomes 6. The x velocity is halved and negated, rounding toward zero by adding the
            // sign bit before the arithmetic shift; -163841 gives -163840 >> 1 = -81920, stored as
            // 81920.
            m.WriteU32(c.S0 + 12u, c.V0);
            c.V0 = 50u;
            m.WriteU16(c.S0 + 124u, (ushort)c.V0);
            c.V0 = m.ReadU32(c.S0 + 8u);
            c.V1 = 6u;
            m.WriteU16(c.S0 + 60u, (ushort)0);
            m.WriteU16(c.S0 + 44u, (ushort)c.V1);
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            c.V0 = 0u - c.V0;
            m.WriteU32(c.S0 + 8u, c.V0);
        }
        // Overlap test against a global point. Its x is the 16-bit sum of the globals at +25306
        // and +25320, and its y is the sum of +25310 and +25322. The entity overlaps when |x
        // distance| < global byte +25374 + byte +70 and |y distance| < global byte +25375 + byte
        // +71.
        label_8:
        c.V1 = 2147942400u;
        c.V1 = m.ReadU16(c.V1 + 25306u);
        c.A0 = 2147942400u;
        c.A0 = m.ReadU16(c.A0 + 25320u);
        c.A1 = 2147942400u;
        c.A1 = m.ReadU16(c.A1 + 25310u);
        c.V0 = 2147942400u;
        c.V0 = m.ReadU16(c.V0 + 25322u);
        c.V1 = c.V1 + c.A0;
        c.A1 = c.A1 + c.V0;
        c.V1 = c.V1 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V0 = (uint)(short)m.ReadU16(c.S0 + 2u);
        c.A0 = m.ReadU8(c.S0 + 70u);
        c.V0 = c.V0 - c.V1;
        c.V1 = 2147942400u;
        c.V1 = m.ReadU8(c.V1 + 25374u);
        if ((int)c.V0 < 0)
        {
            c.V0 = 0u - c.V0;
        }
        c.V1 = c.V1 + c.A0;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V1 = c.A1 << 16;
        }
        else
        {
            c.V1 = c.A1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = (uint)(short)m.ReadU16(c.S0 + 6u);
            c.A0 = m.ReadU8(c.S0 + 71u);
            c.V0 = c.V0 - c.V1;
            c.V1 = 2147942400u;
            c.V1 = m.ReadU8(c.V1 + 25375u);
            if ((int)c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }
            c.V1 = c.V1 + c.A0;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            // Overlap on both axes ends the flight with step 7.
            if (c.V0 != 0u)
            {
                c.V0 = 7u;
                goto label_9;
            }
            c.V0 = 7u;
        }
        // Without overlap, leaving the range in the travel direction also ends the flight. That
        // means x below -32 when +20 is 0, or x of 289 or more when +20 is non-zero.
        c.V0 = m.ReadU16(c.S0 + 20u);
        if (c.V0 == 0u)
        {
            c.V0 = (uint)(short)m.ReadU16(c.S0 + 2u);
            c.V0 = (uint)((int)c.V0 < -32 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 7u;
                goto label_9;
            }
            c.V0 = 7u;
            goto label_10;
        }
        c.V0 = (uint)(short)m.ReadU16(c.S0 + 2u);
        c.V0 = (uint)((int)c.V0 < 289 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = 7u;
            goto label_10;
        }
        c.V0 = 7u;
        // Step 7 is set with timer 32, and control returns through the epilogue, skipping the
        // shared tail this frame.
        label_9:
        m.WriteU16(c.S0 + 44u, (ushort)c.V0);
        c.V0 = 32u;
        m.WriteU16(c.S0 + 124u, (ushort)c.V0);
        goto label_16;
        // Still flying: +30 drops by 128 and x advances by the x velocity.
        label_10:
        c.V0 = m.ReadU16(c.S0 + 30u);
        c.V1 = m.ReadU32(c.S0);
        c.A0 = m.ReadU32(c.S0 + 8u);
        c.V0 = c.V0 - 128u;
        c.V1 = c.V1 + c.A0;
        m.WriteU16(c.S0 + 30u, (ushort)c.V0);
        m.WriteU32(c.S0, c.V1);
        goto label_15;
        // Step 6, after a bounce: the timer counts down, x moves by +8, and the y velocity grows
        // by 10240 per frame before being added to y at +4. +30 rises by 384. Starting from
        // -196608, the y velocity turns positive on the 20th frame.
        label_11:
        c.V0 = m.ReadU16(c.S0 + 124u);
        c.V0 = c.V0 - 1u;
        m.WriteU16(c.S0 + 124u, (ushort)c.V0);
        // The test uses only the low 16 bits, so the entity is destroyed exactly when the timer
        // reaches 0.
        c.V0 = c.V0 << 16;
        if (c.V0 == 0u) goto label_13;
        c.V1 = m.ReadU32(c.S0);
        c.A0 = m.ReadU32(c.S0 + 8u);
        c.V0 = m.ReadU32(c.S0 + 12u);
        c.V1 = c.V1 + c.A0;
        m.WriteU32(c.S0, c.V1);
        c.V1 = m.ReadU32(c.S0 + 4u);
        c.V0 = c.V0 + 10240u;
        m.WriteU32(c.S0 + 12u, c.V0);
        c.V0 = m.ReadU16(c.S0 + 30u);
        c.A0 = m.ReadU32(c.S0 + 12u);
        c.V0 = c.V0 + 384u;
        c.V1 = c.V1 + c.A0;
        m.WriteU16(c.S0 + 30u, (ushort)c.V0);
        m.WriteU32(c.S0 + 4u, c.V1);
        goto label_15;
        // Step 7 counts +124 down and destroys the entity on the 32nd frame after label_9 sets it.
        // Meanwhile, +60 and +84 are held at 0 and x keeps moving.
        label_12:
        c.V0 = m.ReadU16(c.S0 + 124u);
        c.V0 = c.V0 - 1u;
        m.WriteU16(c.S0 + 124u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) goto label_14;
        // Destroy path shared with step 6; afterwards control goes straight to the epilogue.
        label_13:
        c.A0 = c.S0;
        c.RA = 2149336800u;
        DestroyEntity_bo6(c, mem);
        goto label_16;
        label_14:
        c.V0 = m.ReadU32(c.S0);
        c.V1 = m.ReadU32(c.S0 + 8u);
        m.WriteU16(c.S0 + 60u, (ushort)0);
        m.WriteU16(c.S0 + 84u, (ushort)0);
        c.V0 = c.V0 + c.V1;
        m.WriteU32(c.S0, c.V0);
        // Shared tail: frame counter +126 is incremented. During steps 2–5 (step − 2 < 4 as
        // unsigned, so steps 0 and 1 wrap to large values), its low 4 bits select the calls.
        // Frames 1, 6 and 11 call 2149301696 with A1 = 3, and frames 4, 8 and 12 call it with A1 =
        // 393220.
        label_15:
        c.V1 = m.ReadU16(c.S0 + 126u);
        c.V0 = m.ReadU16(c.S0 + 44u);
        c.V1 = c.V1 + 1u;
        c.V0 = c.V0 - 2u;
        c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
        if (c.V0 == 0u)
        {
            m.WriteU16(c.S0 + 126u, (ushort)c.V1);
        }
        else
        {
            m.WriteU16(c.S0 + 126u, (ushort)c.V1);
            c.V1 = c.V1 & 15u;
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
            }
            else
            {
                c.A0 = c.S0;
                c.A1 = 3u;
                c.A2 = 0u;
                c.RA = 2149336888u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, 2149301696u);
            }
            c.V0 = m.ReadU16(c.S0 + 126u);
            c.V1 = 4u;
            c.V0 = c.V0 & 15u;
            if (c.V0 != c.V1)
            {
                c.A0 = c.S0;
            }
            else
            {
                c.A0 = c.S0;
                c.A1 = 393216u;
                c.A1 = c.A1 | 4u;
                c.A2 = 0u;
                c.RA = 2149336924u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, 2149301696u);
            }
            c.V0 = m.ReadU16(c.S0 + 126u);
            c.V1 = 6u;
            c.V0 = c.V0 & 15u;
            if (c.V0 != c.V1)
            {
                c.A0 = c.S0;
            }
            else
            {
                c.A0 = c.S0;
                c.A1 = 3u;
                c.A2 = 0u;
                c.RA = 2149336956u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, 2149301696u);
            }
            c.V0 = m.ReadU16(c.S0 + 126u);
            c.V1 = 8u;
            c.V0 = c.V0 & 15u;
            if (c.V0 != c.V1)
            {
                c.A0 = c.S0;
            }
            else
            {
                c.A0 = c.S0;
                c.A1 = 393216u;
                c.A1 = c.A1 | 4u;
                c.A2 = 0u;
                c.RA = 2149336992u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, 2149301696u);
            }
            c.V0 = m.ReadU16(c.S0 + 126u);
            c.V1 = 12u;
            c.V0 = c.V0 & 15u;
            if (c.V0 != c.V1)
            {
                c.A0 = c.S0;
            }
            else
            {
                c.A0 = c.S0;
                c.A1 = 393216u;
                c.A1 = c.A1 | 4u;
                c.A2 = 0u;
                c.RA = 2149337028u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, 2149301696u);
            }
            c.V0 = m.ReadU16(c.S0 + 126u);
            c.V1 = 11u;
            c.V0 = c.V0 & 15u;
            if (c.V0 != c.V1)
            {
                c.A0 = c.S0;
            }
            else
            {
                c.A0 = c.S0;
                c.A1 = 3u;
                c.A2 = 0u;
                c.RA = 2149337060u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, 2149301696u);
            }
        }
        // +22 gets 33200 when bit 1 of the global word is set, and 33201 otherwise.
        c.V0 = 2147745792u;
        c.V0 = m.ReadU32(c.V0 - 14140u);
        c.V0 = c.V0 >> 1;
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u)
        {
            c.V0 = 33200u;
        }
        else
        {
            c.V0 = 33200u;
            c.V0 = 33201u;
        }
        m.WriteU16(c.S0 + 22u, (ushort)c.V0);
        // Appends the position to the trail buffer chosen in step 0. Entry index +128 × 4 bytes
        // stores x + global +12430 and y + global +12434 as two u16 values. The index wraps at 64,
        // so the 256 bytes used fit in the 512-byte slot.
        c.V1 = m.ReadU16(c.S0 + 128u);
        c.A0 = m.ReadU32(c.S0 + 132u);
        c.V0 = m.ReadU16(c.S0 + 2u);
        c.A1 = 2147942400u;
        c.A1 = m.ReadU16(c.A1 + 12430u);
        c.V1 = c.V1 << 2;
        c.A0 = c.A0 + c.V1;
        c.V0 = c.V0 + c.A1;
        m.WriteU16(c.A0, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S0 + 6u);
        c.V1 = 2147942400u;
        c.V1 = m.ReadU16(c.V1 + 12434u);
        c.V0 = c.V0 + c.V1;
        m.WriteU16(c.A0 + 2u, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S0 + 128u);
        c.V0 = c.V0 + 1u;
        c.V0 = c.V0 & 63u;
        m.WriteU16(c.S0 + 128u, (ushort)c.V0);
        // Global +5630 is set to 2 on every pass that reaches the tail.
        c.V0 = 2u;
        c.At = 2149384192u;
        m.WriteU16(c.At + 5630u, (ushort)c.V0);
        // Contact inputs are consumed: byte +72 is cleared and bit 256 of +52 is masked off, since
        // 4294967039 has every bit but 256 set.
        c.V0 = m.ReadU32(c.S0 + 52u);
        c.V1 = 4294967039u;
        m.WriteU8(c.S0 + 72u, (byte)0);
        c.V0 = c.V0 & c.V1;
        m.WriteU32(c.S0 + 52u, c.V0);
        // Epilogue: restores RA and S0 and pops the 24-byte frame.
        label_16:
        c.RA = m.ReadU32(c.SP + 20u);
        c.S0 = m.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
        // The code from here works on the entity in S7 and leaves through func_801C5A48 or
        // func_801C5A58 instead of the epilogue. This target initialises that entity.
        label_17:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1168u;
        c.V0 = 2u;
        m.WriteU16(c.S7 + 176u, (ushort)c.V0);
        c.RA = 2149340796u;
        InitializeEntity_bo6(c, mem);
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = m.ReadU32(c.V0 - 14408u);
        c.A1 = 5u;
        c.RA = 2149340820u;
        // A global function pointer is called with A0 = 4 and A1 = 5. Its result, sign-extended
        // from 16 bits, is stored at +100, and a result of -1 sends control to func_801C5A48.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 4294967295u;
        if (c.V0 == c.V1)
        {
            m.WriteU32(c.S7 + 100u, c.V0);
            func_801C5A48(c, mem);
            return;
        }
        m.WriteU32(c.S7 + 100u, c.V0);
        c.V0 = 411041792u;
        // SP+16 holds the node index for the loop below, starting at 0.
        m.WriteU32(c.SP + 16u, 0u);
        c.V1 = m.ReadU32(c.S7 + 100u);
        c.A0 = 2148007936u;
        c.A0 = c.A0 + 28652u;
        m.WriteU32(c.S7 + 52u, c.V0);
        m.WriteU16(c.S7 + 20u, (ushort)0);
        // S6 = base + index × 52, built as ((3 × index) × 4 + index) × 4; index 2 gives 104.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.S6 = c.V0 + c.A0;
        // +124 = byte +48 × 512 + 3072; the same byte × 512 later seeds the angle at +160.
        c.V1 = m.ReadU8(c.S7 + 48u);
        c.V0 = m.ReadU16(c.S7 + 6u);
        c.V1 = c.V1 << 9;
        c.V1 = c.V1 + 3072u;
        c.V0 = c.V0 - 12u;
        m.WriteU16(c.S7 + 124u, (ushort)c.V1);
        if (c.S6 == 0u)
        {
            m.WriteU16(c.S7 + 6u, (ushort)c.V0);
        }
        else
        {
            m.WriteU16(c.S7 + 6u, (ushort)c.V0);
            c.T0 = 28u;
            c.A0 = 24u;
            c.V1 = 40u;
            c.A3 = 2147942400u;
            c.A3 = c.A3 + 25340u;
            c.A2 = 317u;
            c.A1 = 264u;
            // Walks a linked list from S6 through the word at offset 0 of each node until that
            // word is 0, filling fields in each node. The first node (index 0) gets 264 at +50 and
            // later nodes get 317. For index i > 0, the entity bytes at 139 + i, 143 + i and 147 +
            // i are cleared.
            while (true)
            {
                // Interrupts are polled on each pass of the walk.
                ZalriVel.Runtime.Interrupts.Poll(c, mem);
                m.WriteU16(c.S6 + 26u, (ushort)c.T0);
                m.WriteU8(c.S6 + 36u, (byte)0);
                m.WriteU8(c.S6 + 25u, (byte)0);
                m.WriteU8(c.S6 + 13u, (byte)0);
                m.WriteU8(c.S6 + 12u, (byte)0);
                m.WriteU8(c.S6 + 48u, (byte)c.A0);
                m.WriteU8(c.S6 + 24u, (byte)c.A0);
                m.WriteU8(c.S6 + 49u, (byte)c.V1);
                m.WriteU8(c.S6 + 37u, (byte)c.V1);
                // +38 of each node is the global u16 at +25340 plus 4.
                c.V0 = m.ReadU16(c.A3);
                c.V0 = c.V0 + 4u;
                m.WriteU16(c.S6 + 38u, (ushort)c.V0);
                c.T1 = m.ReadU32(c.SP + 16u);
                if (c.T1 == 0u)
                {
                    c.V0 = c.S7 + c.T1;
                    m.WriteU16(c.S6 + 50u, (ushort)c.A1);
                }
                else
                {
                    c.V0 = c.S7 + c.T1;
                    m.WriteU16(c.S6 + 50u, (ushort)c.A2);
                    m.WriteU8(c.V0 + 139u, (byte)0);
                    m.WriteU8(c.V0 + 143u, (byte)0);
                    m.WriteU8(c.V0 + 147u, (byte)0);
                }
                c.T1 = m.ReadU32(c.SP + 16u);
                c.S6 = m.ReadU32(c.S6);
                c.T1 = c.T1 + 1u;
                if (c.S6 == 0u)
                {
                    break;
                }
                m.WriteU32(c.SP + 16u, c.T1);
            }
            m.WriteU32(c.SP + 16u, c.T1);
        }
        // Sets +70 and +71 to 12, the multiplier +156 to 16, the step to 1 and the angle +160 to
        // byte +48 × 512.
        c.V0 = 12u;
        m.WriteU8(c.S7 + 70u, (byte)c.V0);
        m.WriteU8(c.S7 + 71u, (byte)c.V0);
        c.V0 = 16u;
        m.WriteU32(c.S7 + 156u, c.V0);
        c.V0 = m.ReadU8(c.S7 + 48u);
        c.V1 = 1u;
        m.WriteU16(c.S7 + 44u, (ushort)c.V1);
        c.V0 = c.V0 << 9;
        m.WriteU16(c.S7 + 160u, (ushort)c.V0);
        func_801C5A58(c, mem);
        return;
        // The multiplier at +156 is used at its old value and stored incremented. Once the new
        // value reaches 41 (old 40), +162 = 16 and the step advances.
        label_19:
        c.S1 = m.ReadU32(c.S7 + 156u);
        c.V0 = c.S1 + 1u;
        m.WriteU32(c.S7 + 156u, c.V0);
        c.V0 = (uint)((int)c.V0 < 41 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V1 = 16u;
        }
        else
        {
            c.V1 = 16u;
            c.V0 = m.ReadU16(c.S7 + 44u);
            m.WriteU16(c.S7 + 162u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            m.WriteU16(c.S7 + 44u, (ushort)c.V0);
        }
        c.V1 = m.ReadU16(c.S7 + 160u);
        goto label_21;
        // Counts +162 down; at 0 it is reloaded with 8 and the step advances. The multiplier at
        // +156 is used unchanged.
        label_20:
        c.V0 = m.ReadU16(c.S7 + 162u);
        c.V0 = c.V0 - 1u;
        m.WriteU16(c.S7 + 162u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u)
        {
            c.V1 = 8u;
        }
        else
        {
            c.V1 = 8u;
            c.V0 = m.ReadU16(c.S7 + 44u);
            m.WriteU16(c.S7 + 162u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            m.WriteU16(c.S7 + 44u, (ushort)c.V0);
        }
        c.V1 = m.ReadU16(c.S7 + 160u);
        c.S1 = m.ReadU32(c.S7 + 156u);
        // Circular motion: the sign-extended angle from +160 is used, then +160 advances by 192
        // and +124 by 128. The x velocity is rcos(angle) × multiplier and the y velocity is
        // −rsin(angle) × multiplier, and both are added to the position.
        label_21:
        c.V0 = m.ReadU16(c.S7 + 124u);
        c.S0 = c.V1 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.V1 = c.V1 + 192u;
        c.V0 = c.V0 + 128u;
        m.WriteU16(c.S7 + 160u, (ushort)c.V1);
        m.WriteU16(c.S7 + 124u, (ushort)c.V0);
        c.RA = 2149341252u;
        SoTN_main.rcos(c, mem);
        // Emulates MIPS mult: the signed 64-bit product is split into LO and HI, and only the low
        // 32 bits in LO are kept.
        long e = (long)(int)c.V0 * (long)(int)c.S1;
        c.LO = (uint)e;
        c.HI = (uint)(e >> 32);
        c.A0 = c.S0;
        c.V0 = c.LO;
        m.WriteU32(c.S7 + 8u, c.V0);
        c.RA = 2149341272u;
        SoTN_main.rsin(c, mem);
        c.V0 = 0u - c.V0;
        long f = (long)(int)c.V0 * (long)(int)c.S1;
        c.LO = (uint)f;
        c.HI = (uint)(f >> 32);
        c.A0 = m.ReadU32(c.S7 + 8u);
        c.V1 = m.ReadU32(c.S7 + 4u);
        c.V0 = c.LO;
        m.WriteU32(c.S7 + 12u, c.V0);
        c.V0 = m.ReadU32(c.S7);
        c.A1 = m.ReadU32(c.S7 + 12u);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 + c.A1;
        m.WriteU32(c.S7, c.V0);
        m.WriteU32(c.S7 + 4u, c.V1);
        func_801C5A58(c, mem);
    }
}
