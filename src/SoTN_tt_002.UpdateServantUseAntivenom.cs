/*
 * Each method advances, by one call, a step machine for the entity whose address arrives in A0,
 * branching on the 16-bit step stored at entity+44. Both first compute a target point beside a
 * pair of 16-bit globals and keep it in scratch globals, which the steering and distance steps
 * read later in the same call. A step is chosen by comparing an entry of a 7-entry address table
 * with the entry points of the handlers; an unmatched entry goes to the runtime dispatcher
 * instead. Steps that keep running end with CheckForValidAbility and ServantUpdateAnim_tt_002,
 * while the paths that reset the step to 0 return without them.
 */
using System;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_tt_002
    {
        /// <summary>
        /// The entity address is moved into S0 and used for the whole call; S0 and RA are saved in
        /// a 24-byte stack frame and restored at L38.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static void UpdateServantUseAntivenom(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP-24;
            a.WriteU32(c.SP+16,c.S0);
            // This 16-bit global only picks the side of the horizontal offset: nonzero keeps -24
            // (stored as the ushort 0xFFE8), zero replaces it with +24.
            c.V1 = 2147942400;
            c.V1 = a.ReadU16(c.V1+13292);
            c.V0 = 4294967272;
            a.WriteU32(c.SP+20,c.RA);
            c.At = 2149056512;
            a.WriteU16(c.At-27840,(ushort)c.V0);
            c.S0 = c.A0;
            if (c.V1 != 0) goto L1;
            c.V0 = 24;
            c.At = 2149056512;
            a.WriteU16(c.At-27840,(ushort)c.V0);
    L1:
            c.V0 = 2147942400;
            // Target X is the signed global plus the signed offset, e.g. 100 + (-24) = 76, stored
            // as a 32-bit word that later steps reread at the same address.
            c.V0 = (uint)(short)a.ReadU16(c.V0+13274);
            c.V1 = 2149056512;
            c.V1 = (uint)(short)a.ReadU16(c.V1-27840);
            c.V0 = c.V0+c.V1;
            c.At = 2149056512;
            a.WriteU32(c.At-27868,c.V0);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)a.ReadU16(c.V0+13278);
            c.V1 = a.ReadU16(c.S0+44);
            c.V0 = c.V0-24;
            c.At = 2149056512;
            a.WriteU32(c.At-27864,c.V0);
            // Steps 0 to 6 index the table at 2148990976+14416, 4 bytes per step; a step of 7 or
            // more goes straight to the common tail at L11.
            c.V0 = c.V1 < 7 ? 1U : 0U;
            if (c.V0 != 0) goto L3;
            c.V0 = c.V1<<2;
            goto L11;
    L3:
            c.V0 = c.V1<<2;
            c.At = 2148990976;
            c.At = c.At+c.V0;
            c.V0 = a.ReadU32(c.At+14416);
            {
                // The table value is matched against the six handler entry addresses; any other
                // value is handed to the runtime dispatcher and the method returns right after
                // that call.
                uint __s = c.V0;
                if (__s == 2149014280) goto L4;
                if (__s == 2149014308) goto L5;
                if (__s == 2149014528) goto L6;
                if (__s == 2149014656) goto L7;
                if (__s == 2149014804) goto L8;
                if (__s == 2149014852) goto L10;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            }
    // Setup step: runs the ability initializer and sets animation frame 14; the step field at +44
    // is not written here.
    L4:
            c.A0 = c.S0;
            c.RA = 2149014288;
            ExecuteAbilityInitialize_tt_002(c, m);
            c.A0 = c.S0;
            c.A1 = 14;
            c.RA = 2149014300;
            SetAnimationFrame_tt_002(c, m);
            goto L11;
    // Steering step: the angle from the entity to the target point, the current heading at +134
    // and 384 go to StepAngleTowards_tt_002, and the result becomes the new heading.
    L5:
            c.A1 = 2149056512;
            c.A1 = (uint)(short)a.ReadU16(c.A1-27868);
            c.A2 = 2149056512;
            c.A2 = (uint)(short)a.ReadU16(c.A2-27864);
            c.A0 = c.S0;
            c.RA = 2149014332;
            CalculateAngleToEntity_tt_002(c, m);
            // Shifting left 16 and then arithmetically right 16 sign-extends the low half, so
            // 0xFFFF becomes -1.
            c.V0 = c.V0<<16;
            c.V0 = (uint)((int)c.V0>>16);
            c.At = 2149056512;
            a.WriteU32(c.At-27852,c.V0);
            c.A0 = 2149056512;
            c.A0 = (uint)(short)a.ReadU16(c.A0-27852);
            c.A1 = (uint)(short)a.ReadU16(c.S0+134);
            c.A2 = 384;
            c.RA = 2149014368;
            StepAngleTowards_tt_002(c, m);
            c.A0 = c.V0<<16;
            c.A0 = (uint)((int)c.A0>>16);
            c.At = 2149056512;
            a.WriteU32(c.At-27848,c.A0);
            c.V0 = 2149056512;
            c.V0 = a.ReadU16(c.V0-27848);
            // Only the low 16 bits become the heading at +134; A0 still holds the sign-extended
            // angle, which is the argument to rsin.
            a.WriteU16(c.S0+134,(ushort)c.V0);
            c.RA = 2149014400;
            SoTN_main.rsin(c, m);
            // Velocity is the sine and cosine results times 32 (shift by 5): the negated sine part
            // goes to +12, the cosine part to +8, e.g. an rcos result of 100 gives 3200.
            c.V0 = c.V0<<5;
            c.A0 = 2149056512;
            c.A0 = a.ReadU32(c.A0-27848);
            c.V0 = 0-c.V0;
            a.WriteU32(c.S0+12,c.V0);
            c.RA = 2149014424;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0<<5;
            a.WriteU32(c.S0+8,c.V0);
            c.RA = 2149014440;
            SelectAnimationFrame(c, m);
            c.A0 = c.S0;
            c.A1 = 2149056512;
            c.A1 = a.ReadU32(c.A1-27868);
            c.A2 = 2149056512;
            c.A2 = a.ReadU32(c.A2-27864);
            // The position words at +0 and +4 move by the velocity before the distance is
            // measured, so the check uses the new position.
            c.V0 = a.ReadU32(c.S0);
            c.A3 = a.ReadU32(c.S0+8);
            c.V1 = a.ReadU32(c.S0+4);
            c.T0 = a.ReadU32(c.S0+12);
            c.V0 = c.V0+c.A3;
            c.V1 = c.V1+c.T0;
            a.WriteU32(c.S0,c.V0);
            a.WriteU32(c.S0+4,c.V1);
            c.RA = 2149014496;
            CalculateDistance_tt_002(c, m);
            c.At = 2149056512;
            // A signed distance below 2 (0, 1 or any negative value) advances the step by one
            // through L28; otherwise the step stays and the tail runs.
            a.WriteU32(c.At-27844,c.V0);
            c.V0 = ((int)c.V0 < 2) ? 1U : 0U;
            if (c.V0 == 0) goto L11;
            c.V0 = a.ReadU16(c.S0+44);
            c.V0 = c.V0+1;
            goto L28;
    // A zero byte at 2148073472+31258 sets animation frame 20 and jumps the step directly to 5; a
    // nonzero byte goes on to the range search.
    L6:
            c.V0 = 2148073472;
            c.V0 = a.ReadU8(c.V0+31258);
            if (c.V0 == 0) goto L30;
            c.A0 = 1;
            goto L29;
    L30:
            c.A0 = 1;
            c.A0 = c.S0;
            c.A1 = 20;
            c.RA = 2149014560;
            SetAnimationFrame_tt_002(c, m);
            c.V0 = 5;
            goto L28;
    L29:
            c.A1 = 39;
            c.RA = 2149014576;
            SearchForEntityInRange_tt_002(c, m);
            if (c.V0 != 0) goto L37;
            c.V0 = 209;
            c.A0 = c.S0;
            c.A1 = 18;
            c.RA = 2149014596;
            SetAnimationFrame_tt_002(c, m);
            // The function pointer stored at 2147745792-14372 is called, with the word at
            // 2148990976+11212 as argument, only when the global at 2149056512-27940 equals 6;
            // either way the step advances by one.
            c.V1 = 2149056512;
            c.V1 = a.ReadU32(c.V1-27940);
            c.V0 = 6;
            if (c.V1 != c.V0) goto L39;
            c.A0 = 2148990976;
            c.A0 = a.ReadU32(c.A0+11212);
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0-14372);
            c.RA = 2149014644;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    L39:
            c.V0 = a.ReadU16(c.S0+44);
            c.V0 = c.V0+1;
            goto L28;
    L7:
            c.V0 = 2147942400;
            c.V0 = a.ReadU16(c.V0+13292);
            c.V1 = a.ReadU16(c.S0+80);
            // Field +20 becomes 1 when the global at +13292 is 0 and 0 otherwise; the handler at
            // L10 copies that global unchanged instead.
            c.V0 = (c.V0 < 1) ? 1U : 0U;
            a.WriteU16(c.S0+20,(ushort)c.V0);
            c.V0 = 11;
            // Nothing happens until field +80 reads 11; before that the tail runs and the step
            // stays.
            if (c.V1 != c.V0) goto L31;
            c.V0 = 3;
            c.V1 = 2149056512;
            c.V1 = a.ReadU32(c.V1-27940);
            // The same pointer call with the word at +11212 is made here only when the global at
            // -27940 equals 3.
            if (c.V1 == c.V0) goto L32;
            c.A0 = c.S0;
            goto L35;
    L32:
            c.A0 = c.S0;
            c.A0 = 2148990976;
            c.A0 = a.ReadU32(c.A0+11212);
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0-14372);
            c.RA = 2149014736;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S0;
    L35:
            c.A1 = 55;
            c.A2 = 0;
            // The byte tested by the earlier step is decremented, storing only its low 8 bits, so
            // 0 would become 255; then the pointer at 2147745792-14348 gets (entity, 55, 0).
            c.V1 = 2148073472;
            c.V1 = c.V1+31258;
            c.V0 = a.ReadU8(c.V1);
            c.A3 = 2147745792;
            c.A3 = a.ReadU32(c.A3-14348);
            c.V0 = c.V0-1;
            a.WriteU8(c.V1,(byte)c.V0);
            c.RA = 2149014780;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.A3);
            c.A0 = c.S0;
            c.A1 = 223;
            c.A2 = 3;
            c.RA = 2149014796;
            // Creates event entity 223 with 3 as the third argument, then L26 advances the step.
            CreateEventEntity_Local(c, m);
            goto L26;
    L31:
            c.V0 = 3;
            goto L11;
    // Wait step: the 16-bit counter at +140 is incremented on each call; starting from 0, calls 1
    // to 60 keep waiting and the 61st, reaching 61, falls to L37.
    L8:
            c.V0 = a.ReadU16(c.S0+140);
            c.V0 = c.V0+1;
            a.WriteU16(c.S0+140,(ushort)c.V0);
            c.V0 = c.V0<<16;
            c.V0 = (uint)((int)c.V0>>16);
            c.V0 = ((int)c.V0 < 61) ? 1U : 0U;
            if (c.V0 == 0) goto L37;
            c.V0 = 209;
            goto L11;
    // Reset path: +38 gets 209 and the step returns to 0, and the jump to L38 skips
    // CheckForValidAbility and the animation update on this call.
    L37:
            c.V0 = 209;
            a.WriteU16(c.S0+38,(ushort)c.V0);
            a.WriteU16(c.S0+44,(ushort)0);
            goto L38;
    // Waits until field +80 is 32; on that call the pointer at -14372 is called with the word at
    // 2148990976+11224.
    L10:
            c.V0 = 2147942400;
            c.V0 = a.ReadU16(c.V0+13292);
            c.V1 = a.ReadU16(c.S0+80);
            a.WriteU16(c.S0+20,(ushort)c.V0);
            c.V0 = 32;
            if (c.V1 != c.V0) goto L11;
            c.A0 = 2148990976;
            c.A0 = a.ReadU32(c.A0+11224);
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0-14372);
            c.RA = 2149014908;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    // Shared advance: clears the counter at +140 so the wait step counts from 0, then stores
    // step+1.
    L26:
            c.V0 = a.ReadU16(c.S0+44);
            a.WriteU16(c.S0+140,(ushort)0);
            c.V0 = c.V0+1;
    L28:
            a.WriteU16(c.S0+44,(ushort)c.V0);
    // Common tail: CheckForValidAbility, then ServantUpdateAnim_tt_002 with A1 = 0 and A2 =
    // 2148990976+11028.
    L11:
            c.A0 = c.S0;
            c.RA = 2149014932;
            CheckForValidAbility(c, m);
            c.A0 = c.S0;
            c.A2 = 2148990976;
            c.A2 = c.A2+11028;
            c.A1 = 0;
            c.RA = 2149014952;
            ServantUpdateAnim_tt_002(c, m);
    L38:
            c.RA = a.ReadU32(c.SP+20);
            c.S0 = a.ReadU32(c.SP+16);
            c.SP = c.SP+24;
            return;
        }

        /// <summary>
        /// Follows the same prologue, target point and table scheme as UpdateServantUseAntivenom,
        /// with a 40-byte frame and its own table at 2148990976+14448; its counting steps read
        /// their byte, pointer argument and event argument through an 8-byte record chosen by field
        /// +48.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static void UpdateServantUseElementalResist(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP-40;
            a.WriteU32(c.SP+32,c.S0);
            c.V1 = 2147942400;
            c.V1 = a.ReadU16(c.V1+13292);
            c.V0 = 4294967272;
            a.WriteU32(c.SP+36,c.RA);
            c.At = 2149056512;
            a.WriteU16(c.At-27840,(ushort)c.V0);
            c.S0 = c.A0;
            if (c.V1 != 0) goto L42;
            c.V0 = 24;
            c.At = 2149056512;
            a.WriteU16(c.At-27840,(ushort)c.V0);
    L42:
            c.V0 = 2147942400;
            c.V0 = (uint)(short)a.ReadU16(c.V0+13274);
            c.V1 = 2149056512;
            c.V1 = (uint)(short)a.ReadU16(c.V1-27840);
            c.V0 = c.V0+c.V1;
            c.At = 2149056512;
            a.WriteU32(c.At-27868,c.V0);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)a.ReadU16(c.V0+13278);
            c.V1 = a.ReadU16(c.S0+44);
            c.V0 = c.V0-24;
            c.At = 2149056512;
            a.WriteU32(c.At-27864,c.V0);
            c.V0 = c.V1 < 7 ? 1U : 0U;
            if (c.V0 != 0) goto L44;
            c.V0 = c.V1<<2;
            goto L52;
    L44:
            c.V0 = c.V1<<2;
            c.At = 2148990976;
            c.At = c.At+c.V0;
            // Unmatched table values go to the dispatcher and return, as in the other method.
            c.V0 = a.ReadU32(c.At+14448);
            {
                uint __s = c.V0;
                if (__s == 2149015116) goto L45;
                if (__s == 2149015144) goto L46;
                if (__s == 2149015364) goto L47;
                if (__s == 2149015480) goto L48;
                if (__s == 2149015760) goto L53;
                if (__s == 2149015808) goto L51;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            }
    // The setup and steering handlers repeat the other method's steps with identical constants.
    L45:
            c.A0 = c.S0;
            c.RA = 2149015124;
            ExecuteAbilityInitialize_tt_002(c, m);
            c.A0 = c.S0;
            c.A1 = 14;
            c.RA = 2149015136;
            SetAnimationFrame_tt_002(c, m);
            goto L52;
    L46:
            c.A1 = 2149056512;
            c.A1 = (uint)(short)a.ReadU16(c.A1-27868);
            c.A2 = 2149056512;
            c.A2 = (uint)(short)a.ReadU16(c.A2-27864);
            c.A0 = c.S0;
            c.RA = 2149015168;
            CalculateAngleToEntity_tt_002(c, m);
            c.V0 = c.V0<<16;
            c.V0 = (uint)((int)c.V0>>16);
            c.At = 2149056512;
            a.WriteU32(c.At-27852,c.V0);
            c.A0 = 2149056512;
            c.A0 = (uint)(short)a.ReadU16(c.A0-27852);
            c.A1 = (uint)(short)a.ReadU16(c.S0+134);
            c.A2 = 384;
            c.RA = 2149015204;
            StepAngleTowards_tt_002(c, m);
            c.A0 = c.V0<<16;
            c.A0 = (uint)((int)c.A0>>16);
            c.At = 2149056512;
            a.WriteU32(c.At-27848,c.A0);
            c.V0 = 2149056512;
            c.V0 = a.ReadU16(c.V0-27848);
            a.WriteU16(c.S0+134,(ushort)c.V0);
            c.RA = 2149015236;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0<<5;
            c.A0 = 2149056512;
            c.A0 = a.ReadU32(c.A0-27848);
            c.V0 = 0-c.V0;
            a.WriteU32(c.S0+12,c.V0);
            c.RA = 2149015260;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0<<5;
            a.WriteU32(c.S0+8,c.V0);
            c.RA = 2149015276;
            SelectAnimationFrame(c, m);
            c.A0 = c.S0;
            c.A1 = 2149056512;
            c.A1 = a.ReadU32(c.A1-27868);
            c.A2 = 2149056512;
            c.A2 = a.ReadU32(c.A2-27864);
            c.V0 = a.ReadU32(c.S0);
            c.A3 = a.ReadU32(c.S0+8);
            c.V1 = a.ReadU32(c.S0+4);
            c.T0 = a.ReadU32(c.S0+12);
            c.V0 = c.V0+c.A3;
            c.V1 = c.V1+c.T0;
            a.WriteU32(c.S0,c.V0);
            a.WriteU32(c.S0+4,c.V1);
            c.RA = 2149015332;
            CalculateDistance_tt_002(c, m);
            c.At = 2149056512;
            a.WriteU32(c.At-27844,c.V0);
            c.V0 = ((int)c.V0 < 2) ? 1U : 0U;
            if (c.V0 == 0) goto L52;
            c.V0 = a.ReadU16(c.S0+44);
            c.V0 = c.V0+1;
            goto L50;
    L47:
            c.V0 = a.ReadU16(c.S0+48);
            c.V1 = 2147942400;
            c.V1 = a.ReadU16(c.V1+13292);
            c.V0 = c.V0<<3;
            a.WriteU16(c.S0+20,(ushort)c.V1);
            c.At = 2148990976;
            c.At = c.At+c.V0;
            c.V0 = (uint)(short)a.ReadU16(c.At+9366);
            c.At = 2148073472;
            c.At = c.At+c.V0;
            c.V0 = a.ReadU8(c.At+31114);
            // A zero byte sets animation frame 16 and jumps the step to 5.
            if (c.V0 == 0) goto L49;
            c.A0 = 1;
            goto L34;
    L49:
            c.A0 = 1;
            c.A0 = c.S0;
            c.A1 = 16;
            c.RA = 2149015432;
            SetAnimationFrame_tt_002(c, m);
            c.V0 = 5;
            goto L50;
    // A nonzero search result goes to L30, which stores 209 at +38 and reaches L28 to reset the
    // step and skip the tail.
    L34:
            c.A1 = 39;
            c.RA = 2149015448;
            SearchForEntityInRange_tt_002(c, m);
            if (c.V0 != 0) goto L30;
            c.V0 = 209;
            c.A0 = c.S0;
            c.A1 = 18;
            c.RA = 2149015468;
            SetAnimationFrame_tt_002(c, m);
            c.V0 = a.ReadU16(c.S0+44);
            c.V0 = c.V0+1;
            goto L50;
    L48:
            c.V0 = 2147942400;
            c.V0 = a.ReadU16(c.V0+13292);
            c.V1 = a.ReadU16(c.S0+80);
            // Same +20 rule and same wait for field +80 = 11 as the matching step of the other
            // method.
            c.V0 = (c.V0 < 1) ? 1U : 0U;
            a.WriteU16(c.S0+20,(ushort)c.V0);
            c.V0 = 11;
            if (c.V1 != c.V0) goto L52;
            c.RA = 2149015520;
            // The random value becomes its remainder by 256 with truncation toward zero: a
            // negative value gets 255 added before the arithmetic shift. Example: 1000 >> 8 = 3, 3
            // << 8 = 768, roll = 232.
            SoTN_main.rand(c, m);
            c.V1 = c.V0;
            if ((int)c.V1 < 0) goto L25;
            c.A0 = 0;
            goto L15;
    L25:
            c.A0 = 0;
            c.V0 = c.V1+0xff;
    L15:
            c.A1 = (uint)((int)c.V0>>8);
            c.V0 = c.A1<<8;
            c.A1 = c.V1-c.V0;
            c.V1 = 2148990976;
            c.V1 = c.V1+11236;
    // Walks 8-byte entries from 2148990976+11236, counting in A0, until a signed threshold word is
    // not below the roll; no other bound exists, so the table must reach a threshold of at least
    // 255. Example: thresholds 100, 200 and roll 150 stop at A0 = 1.
    L16:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = a.ReadU32(c.V1);
            c.V0 = ((int)c.V0 < (int)c.A1) ? 1U : 0U;
            if (c.V0 != 0) goto L18;
            c.A2 = c.A0<<3;
            goto L17;
    L18:
            c.A2 = c.A0<<3;
            c.V1 = c.V1+8;
            c.A0 = c.A0+1;
            goto L16;
    L17:
            c.At = 2148990976;
            c.At = c.At+c.A2;
            // The word after the chosen threshold is the argument for the pointer at -14372.
            c.A0 = a.ReadU32(c.At+11240);
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0-14372);
            c.RA = 2149015620;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Decrements the byte reached through the same record; only the low 8 bits are stored.
            c.V0 = a.ReadU16(c.S0+48);
            c.V0 = c.V0<<3;
            c.At = 2148990976;
            c.At = c.At+c.V0;
            c.V1 = (uint)(short)a.ReadU16(c.At+9366);
            c.At = 2148073472;
            c.At = c.At+c.V1;
            c.V0 = a.ReadU8(c.At+31114);
            c.A0 = c.S0;
            c.V0 = c.V0-1;
            c.At = 2148073472;
            c.At = c.At+c.V1;
            a.WriteU8(c.At+31114,(byte)c.V0);
            c.V0 = a.ReadU16(c.S0+48);
            c.A2 = 0;
            c.V0 = c.V0<<3;
            c.At = 2148990976;
            c.At = c.At+c.V0;
            c.A1 = (uint)(short)a.ReadU16(c.At+9368);
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0-14348);
            // The record's half-word at +9368 goes into the upper 16 bits with 55 below, e.g. 2
            // gives (2 << 16) | 55 = 131127.
            c.A1 = c.A1<<16;
            c.A1 = c.A1|55;
            c.RA = 2149015720;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU16(c.S0+48);
            c.A0 = c.S0;
            c.V0 = c.V0<<3;
            c.At = 2148990976;
            c.At = c.At+c.V0;
            // The record's half-word at +9370 is the third argument for event entity 223, then L43
            // clears +140 and advances the step.
            c.A2 = (uint)(short)a.ReadU16(c.At+9370);
            c.A1 = 223;
            c.RA = 2149015752;
            CreateEventEntity_Local(c, m);
            goto L43;
    L50:
            a.WriteU16(c.S0+44,(ushort)c.V0);
            goto L52;
    L30:
            c.V0 = 209;
    L14:
            a.WriteU16(c.S0+38,(ushort)c.V0);
            goto L28;
    L53:
            c.V0 = a.ReadU16(c.S0+140);
            c.V0 = c.V0+1;
            a.WriteU16(c.S0+140,(ushort)c.V0);
            c.V0 = c.V0<<16;
            c.V0 = (uint)((int)c.V0>>16);
            c.V0 = ((int)c.V0 < 61) ? 1U : 0U;
            if (c.V0 == 0) goto L55;
            c.V0 = 209;
            goto L52;
    L55:
            c.V0 = 209;
            goto L14;
    L28:
            a.WriteU16(c.S0+44,(ushort)0);
            goto L38;
    L51:
            c.V0 = 2147942400;
            c.V0 = a.ReadU16(c.V0+13292);
            c.V1 = a.ReadU16(c.S0+80);
            a.WriteU16(c.S0+20,(ushort)c.V0);
            c.V0 = 32;
            if (c.V1 != c.V0) goto L52;
            c.A0 = 2148990976;
            c.A0 = a.ReadU32(c.A0+11224);
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0-14372);
            c.RA = 2149015864;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    L43:
            c.V0 = a.ReadU16(c.S0+44);
            a.WriteU16(c.S0+140,(ushort)0);
            c.V0 = c.V0+1;
            goto L50;
    L52:
            c.A0 = c.S0;
            c.RA = 2149015888;
            CheckForValidAbility(c, m);
            c.A0 = c.S0;
            c.A2 = 2148990976;
            c.A2 = c.A2+11028;
            c.A1 = 0;
            c.RA = 2149015908;
            ServantUpdateAnim_tt_002(c, m);
    L38:
            c.RA = a.ReadU32(c.SP+36);
            c.S0 = a.ReadU32(c.SP+32);
            c.SP = c.SP+40;
            return;
        }
    }
}
