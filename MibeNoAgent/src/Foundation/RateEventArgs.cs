namespace MibeNo.Foundation
{
    using System;

    /// <summary>
    /// <see cref="EventArgs"/>-derived class used to return rate calculation data.
    /// </summary>
    public class RateEventArgs : EventArgs
    {
        /// <summary>
        /// Neither value is validated, so a zero or negative time is passed on as given.
        /// </summary>
        TimeSpan measuredTime;
        /// <summary>
        /// A double, so fractional unit counts are kept.
        /// </summary>
        double unitsProcessed;

        /// <summary>
        /// Gets and sets the time that has elapsed since the last rate calculation.
        /// </summary>
        public TimeSpan MeasuredTime
        {
            get
            {
                return measuredTime;
            }
            // Settable, so a handler can change the values that later handlers see.
            set
            {
                measuredTime = value;
            }
        }

        /// <summary>
        /// Gets and sets the number of units that were processed since the last rate calculation.
        /// </summary>
        public double UnitsProcessed
        {
            get
            {
                return unitsProcessed;
            }
            set
            {
                unitsProcessed = value;
            }
        }

        /// <summary>
        /// Instantiates a new instance of the <see cref="RateEventArgs"/> class. 
        /// </summary>
        /// <param name="measuredTime">Measured time.</param>
        /// <param name="unitsProcessed">Number of units processed.</param>
        public RateEventArgs(TimeSpan measuredTime, double unitsProcessed)
        {
            this.measuredTime = measuredTime;
            this.unitsProcessed = unitsProcessed;
        }
    }
}
