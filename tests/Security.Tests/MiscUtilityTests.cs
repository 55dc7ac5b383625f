/*
 * Unit tests for several small helpers: email validation, a PropertyComparer built from property
 * descriptors, the DomainComparer, and the Constants display-name switch. The property comparer
 * test reuses one comparer and changes its property and direction between sorts. Each sort starts
 * from the order the previous one left. The email test with a too-long domain then checks that the
 * same validator still accepts a good address.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MyPropertyComparer;
using Utility;
using Utility.DomainController;
using Xunit;

namespace Security.Tests
{
    public class MiscUtilityTests
    {
        /// <summary>
        /// Accepted forms include apostrophes and plus tags, a bracketed IP literal, a quoted local
        /// part and non-ASCII letters. Consecutive dots, a one-letter top-level domain, a missing @
        /// and null are rejected.
        /// </summary>
        [Theory]
        [InlineData("first.last@example.com", true)]
        [InlineData("o'brien+tag@mail.example.co.uk", true)]
        [InlineData("user@[192.168.0.1]", true)]
        [InlineData("\"quoted name\"@example.com", true)]
        [InlineData("jörg@bücher.de", true)]
        [InlineData("a..b@example.com", false)]
        [InlineData("user@example.c", false)]
        [InlineData("no-at-sign.example.com", false)]
        [InlineData(null, false)]
        public void EmailValidationChecksFormatAndDomain(string email, bool valid)
        {
            Assert.Equal(valid, new EmailValidation().IsValidEmail(email));
        }

        [Fact]
        public void EmailValidationFailsABadIdnDomainAndRecoversOnTheNextCall()
        {
            EmailValidation v = new EmailValidation();
            // A 64-character label exceeds the 63-character DNS label limit. The call after it
            // checks that this failure does not carry over into the next validation.
            Assert.False(v.IsValidEmail("user@" + new string('a', 64) + ".com"));
            Assert.True(v.IsValidEmail("user@example.com"));
        }

        public class Row
        {
            public string Name { get; set; }
            public string Owner { get; set; }
            public int Size { get; set; }
        }

        [Fact]
        public void PropertyComparerSortsByTheChosenPropertyAndDirection()
        {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(Row));
            // Distinct names, one null Owner and sizes 10, 2 and 30 make every ordering easy to
            // tell apart.
            List<Row> rows = new List<Row> { new Row { Name = "b", Owner = "z", Size = 10 }, new Row { Name = "c", Owner = null, Size = 2 }, new Row { Name = "a", Owner = "y", Size = 30 } };

            // Sizes 30, 10, 2 in descending order give a, b, c.
            rows.Sort(new PropertyComparer<Row>(props["Size"], ListSortDirection.Descending));
            Assert.Equal(new[] { "a", "b", "c" }, rows.Select(r => r.Name));

            PropertyComparer<Row> comparer = new PropertyComparer<Row>(props["Name"], ListSortDirection.Descending);
            rows.Sort(comparer);
            Assert.Equal(new[] { "c", "b", "a" }, rows.Select(r => r.Name));

            // In ascending order by Owner, the null Owner comes first (c), then y (a), then z (b).
            comparer.SetPropertyAndDirection(props["Owner"], ListSortDirection.Ascending);
            rows.Sort(comparer);
            Assert.Equal(new[] { "c", "a", "b" }, rows.Select(r => r.Name));

            // Ascending sizes 2, 10, 30 give c, b, a. Sizes compare as numbers; compared as text,
            // 10 would sort before 2.
            comparer.SetPropertyAndDirection(props["Size"], ListSortDirection.Ascending);
            rows.Sort(comparer);
            Assert.Equal(new[] { "c", "b", "a" }, rows.Select(r => r.Name));
        }

        [Fact]
        public void DomainComparerOrdersByNameAndTreatsNullAsEqual()
        {
            List<DcDomain> domains = new List<DcDomain> { new DcDomain { domainName = "corp.local" }, new DcDomain { domainName = "ad.example" }, new DcDomain { domainName = "b.example" } };
            domains.Sort(new DomainComparer());
            Assert.Equal(new[] { "ad.example", "b.example", "corp.local" }, domains.Select(d => d.domainName));
            // A null argument compares as equal to any domain, giving 0 instead of throwing.
            Assert.Equal(0, new DomainComparer().Compare(null, domains[0]));
        }

        [Fact]
        public void SetAllCyberHawkNamesRenamesTheDisplayNames()
        {
            // The switch changes shared static fields, so any later test that reads these display
            // names sees the new values.
            Constants.SetAllCyberHawkNames();
            Assert.Equal(Constants.CYBER_HAWK_NAME, Constants.DETECTOR_DISPLAY_NAME);
            Assert.Equal(Constants.CYBER_HAWK_SDS_NAME, Constants.SDS_DETECTOR_DISPLAY_NAME);
            Assert.Equal(Constants.CYBER_HAWK_WELCOME_TITLE, Constants.DETECTOR_WELCOME_TITLE);
            Assert.Equal(Constants.CYBER_HAWK_NAME, Constants.DETECTOR_DISPLAY_NAME_APPLIANCES_CONTROL_LIST);
            Assert.Equal(Constants.CYBER_HAWK_APPLIANCE, Constants.DETECTOR_APPLIANCE_DISPLAY_NAME);
        }
    }
}
