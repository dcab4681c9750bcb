/*
 * Builds a fixed bank of football quiz questions in memory and registers the whole bank with the
 * shared question store in one call. A set of topic lists is created first. Each question is then
 * built with one of those lists as its tags and appended to a local list. A question is either a
 * free-text question with its own list of QuestionAnswer entries or a true/false question with a
 * single boolean. Nothing is registered until every question has been built, and then the full
 * list is handed to QuestionsStore.AddQuestions. No state is kept between calls, so each call
 * creates new question objects.
 */
using System.Collections.Generic;
using System.Linq;
using QuizGameFramework.GameObjects.Questions;
using QuizGameFramework.GameObjects.TextQuestion;
using QuizGameFramework.GameObjects.TrueFalseTextQuestion;

namespace QuizGameFramework.GameObjects.QuestionSet
{   
	/// <summary>
	/// Static holder with no fields: all of its data lives in locals of AddQuestionsToStore, so the
	/// class carries nothing from one call to the next.
	/// </summary>
	public static class FootballQuestionsSet1
    {
        // Add the questions to the question store
        public static void AddQuestionsToStore()
        {
			// Every topic list below ends with the same three entries, FOOTBALL, SPORT and ALL,
			// and each puts at most one narrower topic in front of them. Every question in this
			// set therefore carries those three shared topics plus at most one specific one. The
			// call passes this same list object to every question tagged with it, rather than a
			// separate list per question. This list adds NATIONALITY.
			List<QuestionTopic> NATIONALITY_AND_FOOTBALL_AND_SPORT_AND_ALL = new List<QuestionTopic>() {
				QuestionTopic.NATIONALITY,
				QuestionTopic.FOOTBALL,
				QuestionTopic.SPORT,
				QuestionTopic.ALL
			};
			// The only list with no narrower topic, just the three shared ones. It tags questions
			// that fit none of the specific categories, including the single true/false question
			// and the one whose answer is a city.
			List<QuestionTopic> FOOTBALL_AND_SPORT_AND_ALL = new List<QuestionTopic>() {
				QuestionTopic.FOOTBALL,
				QuestionTopic.SPORT,
				QuestionTopic.ALL
			};
			// Adds NUMBERS for questions answered with a count or an age. The answer is still
			// passed as a string literal such as "5" or "17", not as a numeric value.
			List<QuestionTopic> NUMBERS_AND_FOOTBALL_AND_SPORT_AND_ALL = new List<QuestionTopic>() {
				QuestionTopic.NUMBERS,
				QuestionTopic.FOOTBALL,
				QuestionTopic.SPORT,
				QuestionTopic.ALL
			};
			// Adds FOOTBALL_PLAYERS. It is the most used list in this set, and most of the
			// questions tagged with it are answered with a person's name, though a few are not.
			List<QuestionTopic> FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL = new List<QuestionTopic>() {
				QuestionTopic.FOOTBALL_PLAYERS,
				QuestionTopic.FOOTBALL,
				QuestionTopic.SPORT,
				QuestionTopic.ALL
			};
			// Adds COUNTRY_NAME, used for questions answered by naming a country.
			List<QuestionTopic> COUNTRY_NAME_AND_FOOTBALL_AND_SPORT_AND_ALL = new List<QuestionTopic>() {
				QuestionTopic.COUNTRY_NAME,
				QuestionTopic.FOOTBALL,
				QuestionTopic.SPORT,
				QuestionTopic.ALL
			};
			// Adds FOOTBALL_TEAMS, used for questions whose answer is the name of a club.
			List<QuestionTopic> FOOTBALL_TEAMS_AND_FOOTBALL_AND_SPORT_AND_ALL = new List<QuestionTopic>() {
				QuestionTopic.FOOTBALL_TEAMS,
				QuestionTopic.FOOTBALL,
				QuestionTopic.SPORT,
				QuestionTopic.ALL
			};
			// Adds COLOURS. Only one question below uses this list, yet it keeps the shared tail,
			// so that question is still tagged with the football, sport and catch-all topics.
			List<QuestionTopic> COLOURS_AND_FOOTBALL_AND_SPORT_AND_ALL = new List<QuestionTopic>() {
				QuestionTopic.COLOURS,
				QuestionTopic.FOOTBALL,
				QuestionTopic.SPORT,
				QuestionTopic.ALL
			};
			// Adds ANIMALS. Like the colours list, it is used by a single question and keeps the
			// shared three topics after its own.
			List<QuestionTopic> ANIMALS_AND_FOOTBALL_AND_SPORT_AND_ALL = new List<QuestionTopic>() {
				QuestionTopic.ANIMALS,
				QuestionTopic.FOOTBALL,
				QuestionTopic.SPORT,
				QuestionTopic.ALL
			};
			
            // Collects every question before anything is registered. Both free-text and true/false
            // questions are added to this one list of the common Question type. They stay in the
            // order they are added, which is the order written below.
            List<Question> questions = new List<Question>();
            // The TextQuestion prefix selects the free-text question type, whose constructor takes
            // the prompt, the list of answers and the topic list. Here the answer list holds a
            // single entry flagged true and no entries flagged false, which is the pattern for
            // most questions in this set.
            questions.Add(new TextQuestion.Question("Which country won the first world cup in 1930?", new List<QuestionAnswer>() {
				new QuestionAnswer("Uruguay", true)
			}, COUNTRY_NAME_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("England's World Cup debut came in 1950, where they suffered an infamous 1-0 defeat by which nation?", new List<QuestionAnswer>() {
				new QuestionAnswer("U.S.A.", true)
			}, COUNTRY_NAME_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("What nationality was Carlos Caszely who received the first ever World Cup red card in 1974?", new List<QuestionAnswer>() {
				new QuestionAnswer("Chilean", true)
			}, NATIONALITY_AND_FOOTBALL_AND_SPORT_AND_ALL));
            // The \' escape inside a double-quoted string is legal C# and produces a plain
            // apostrophe. It has the same effect as writing the apostrophe unescaped, so prompts
            // using either form store identical characters.
            questions.Add(new TextQuestion.Question("Which football player is famous for his 1986 \'Hand of God\'?", new List<QuestionAnswer>() {
				new QuestionAnswer("Diego Maradona", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            // The TrueFalseTextQuestion prefix selects the true/false type. Its constructor takes
            // the expected answer as a bool in place of a QuestionAnswer list, and here that value
            // is true. This is the only true/false question in the set, so every other entry goes
            // through the free-text constructor with an answer list.
            questions.Add(new TrueFalseTextQuestion.Question("Referees are allowed to stop games in Brazil 2014 due to hot weather?", true, FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("In 2002, which country became the first semi-finalists from outside Europe and the Americas?", new List<QuestionAnswer>() {
				new QuestionAnswer("South Korea", true)
			}, NATIONALITY_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Who is the only player to score a hat-trick in a World Cup Final?", new List<QuestionAnswer>() {
				new QuestionAnswer("Geoff Hurst", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Which team has demanded a jacuzzi in every room for their 2014 visit to in Brazil?", new List<QuestionAnswer>() {
				new QuestionAnswer("Japan", true)
			}, COUNTRY_NAME_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Which English goalkeeper has kept 10 clean sheets in World Cup games?", new List<QuestionAnswer>() {
				new QuestionAnswer("Peter Shilton", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Which country beat South Korea 9-0 in 1954, and El Salvador 10-1 in 1982?", new List<QuestionAnswer>() {
				new QuestionAnswer("Hungary", true)
			}, COUNTRY_NAME_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Who were the first host nation to go out in the first round?", new List<QuestionAnswer>() {
				new QuestionAnswer("South Africa", true)
			}, COUNTRY_NAME_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Which German won the World Cup as both a player and a manager?", new List<QuestionAnswer>() {
				new QuestionAnswer("Franz Beckenbauer", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Which English goalkeeper made his world cup debut aged 39?", new List<QuestionAnswer>() {
				new QuestionAnswer("David James", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Which French player has picked up four yellows and two red cards in three world cups?", new List<QuestionAnswer>() {
				new QuestionAnswer("Zinedine Zidane", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Which Italian won the World Cup aged 40?", new List<QuestionAnswer>() {
				new QuestionAnswer("Dino Zoff", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            // The answer is the string "5". The same text also answers two other NUMBERS questions
            // below, each wrapped in its own QuestionAnswer object, so the three answers are
            // separate objects with equal text.
            questions.Add(new TextQuestion.Question("How many countries have hosted the world cup twice?", new List<QuestionAnswer>() {
				new QuestionAnswer("5", true)
			}, NUMBERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("In 2006, which English referee showed three yellow cards to the same Croatian player?", new List<QuestionAnswer>() {
				new QuestionAnswer("Graham Poll", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Which Manchester United player became the youngest player in world cup history in 1982?", new List<QuestionAnswer>() {
				new QuestionAnswer("Norman Whiteside", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Name the oldest goalscorer in World Cup history?", new List<QuestionAnswer>() {
				new QuestionAnswer("Roger Milla", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            // Another NUMBERS question whose answer, an age, is passed as the string "17". The
            // topic tag is the only thing marking it as numeric.
            questions.Add(new TextQuestion.Question("How old was Pele when he won his first World Cup?", new List<QuestionAnswer>() {
				new QuestionAnswer("17", true)
			}, NUMBERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("What was the name of the 1966 World Cup mascot?", new List<QuestionAnswer>() {
				new QuestionAnswer("World Cup Willie", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("How many goals did Holland score against Spain in their 2014 group match?", new List<QuestionAnswer>() {
				new QuestionAnswer("5", true)
			}, NUMBERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            // Unlike most entries, this answer list has four entries flagged false after the
            // single one flagged true, giving five answers in all. The entry flagged true comes
            // first in the list. Only two questions in this set carry entries flagged false, this
            // one and the one about the scorer with the unusual trait further down.
            questions.Add(new TextQuestion.Question("What was the name of the dog who found the Jules Rimet Trophy after its theft in 1966?", new List<QuestionAnswer>() {
				new QuestionAnswer("Pickles", true),
				new QuestionAnswer("Fred", false),
				new QuestionAnswer("Mook", false),
				new QuestionAnswer("Boob", false),
				new QuestionAnswer("Polly", false)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Who was the 1966 \'golden boot\' winner?", new List<QuestionAnswer>() {
				new QuestionAnswer("Ferreira Eusebio", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("In which country was the 1978 tournament held?", new List<QuestionAnswer>() {
				new QuestionAnswer("Argentina", true)
			}, COUNTRY_NAME_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Who was England captain in Spain in 1982?", new List<QuestionAnswer>() {
				new QuestionAnswer("Mick Mills", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            // Four answers here: the first is flagged true and the other three false. The question
            // is tagged with the plain three-topic list because none of the narrower topics fits a
            // description of a person.
            questions.Add(new TextQuestion.Question("What was unusual about Hector Castro, who scored the winning goal for Uruguay in the 1930 World Cup?", new List<QuestionAnswer>() {
				new QuestionAnswer("He had one arm", true),
				new QuestionAnswer("He was homeless", false),
				new QuestionAnswer("He had a unibrow", false),
				new QuestionAnswer("He had three legs", false)
			}, FOOTBALL_AND_SPORT_AND_ALL));
            // Tagged COUNTRY_NAME, so like the other country questions it carries that topic in
            // addition to the three shared ones.
            questions.Add(new TextQuestion.Question("Which country lost in both the 1974 and 1978 finals?", new List<QuestionAnswer>() {
				new QuestionAnswer("Holland", true)
			}, COUNTRY_NAME_AND_FOOTBALL_AND_SPORT_AND_ALL));
            // The only question using the ANIMALS list. Its answer is the only one in the set that
            // starts with a lowercase letter; every other text answer begins with a capital or a
            // digit.
            questions.Add(new TextQuestion.Question("What type of animal was the 1996 mascot Footix?", new List<QuestionAnswer>() {
				new QuestionAnswer("rooster", true)
			}, ANIMALS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Which player won the 2002 World Cup and also finished top scorer?", new List<QuestionAnswer>() {
				new QuestionAnswer("Ronaldo", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            // First of the FOOTBALL_TEAMS questions. Each of these has a single answer flagged
            // true, naming the club.
            questions.Add(new TextQuestion.Question("Which team moved into the light in 1997, following 99 years at Roker Park?", new List<QuestionAnswer>() {
				new QuestionAnswer("Sunderland", true)
			}, FOOTBALL_TEAMS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            // The answer is a city, not a country, so this question takes the three-topic list
            // rather than COUNTRY_NAME.
            questions.Add(new TextQuestion.Question("In which city is Estadio Centinario located which hosted the finals of first World Cup?", new List<QuestionAnswer>() {
				new QuestionAnswer("Montevideo", true)
			}, FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Which Italian football club did Dennis Law once play for?", new List<QuestionAnswer>() {
				new QuestionAnswer("Torino", true)
			}, FOOTBALL_TEAMS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Which Argentinian star got to wear the No 10 jersey after the retirement of Maradona from the Argentinian squad?", new List<QuestionAnswer>() {
				new QuestionAnswer("Ariel Ortega", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Paul Ince captained which football club from 1997 to 1999?", new List<QuestionAnswer>() {
				new QuestionAnswer("Liverpool", true)
			}, FOOTBALL_TEAMS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Which English striker scored a hat trick in the 1966 World Cup Final?", new List<QuestionAnswer>() {
				new QuestionAnswer("Geoff Hurst", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Which Premiership club were the first to give up a shirt sponsorship fee - in order to promote a charity beween 2008/2010?", new List<QuestionAnswer>() {
				new QuestionAnswer("Aston Villa", true)
			}, FOOTBALL_TEAMS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Who scored the infamous \'Hand of God\' goal?", new List<QuestionAnswer>() {
				new QuestionAnswer("Diego Maradona", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("For which club did Scottish professional footballer Danny McGrain play?", new List<QuestionAnswer>() {
				new QuestionAnswer("Celtic", true)
			}, FOOTBALL_TEAMS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("In 1999, who was voted European Player of the Century?", new List<QuestionAnswer>() {
				new QuestionAnswer("Johan Cruyff", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Which football club did English internationals Peter Shilton, John Gregory and Seth Johnson all once play for?", new List<QuestionAnswer>() {
				new QuestionAnswer("Derby County", true)
			}, FOOTBALL_TEAMS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            // Another single-answer club question; like the rest of the FOOTBALL_TEAMS entries it
            // has no answers flagged false.
            questions.Add(new TextQuestion.Question("Name the most Northerly Scottish Premiership Club?", new List<QuestionAnswer>() {
				new QuestionAnswer("Ross County", true)
			}, FOOTBALL_TEAMS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Which English League club did Ian Botham play for?", new List<QuestionAnswer>() {
				new QuestionAnswer("Scunthorpe United", true)
			}, FOOTBALL_TEAMS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Which English football team are nicknamed the \'Hornets\'?", new List<QuestionAnswer>() {
				new QuestionAnswer("Watford", true)
			}, FOOTBALL_TEAMS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Which player turned TV pundit holds the record for the most career top-flight goals, with 357?", new List<QuestionAnswer>() {
				new QuestionAnswer("Jimmy Greaves", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Name the only footballer to have played for Everton, Liverpool, Manchester City and Manchester United?", new List<QuestionAnswer>() {
				new QuestionAnswer("Peter Beardsley", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Of all teams in the English leagues, which one has the shortest name?", new List<QuestionAnswer>() {
				new QuestionAnswer("Bury", true)
			}, FOOTBALL_TEAMS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("In football, who was nicknamed \'The Divine Ponytail\'?", new List<QuestionAnswer>() {
				new QuestionAnswer("Roberto Baggio", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Which former football manager and player is known as \'Mr Bojangles\'?", new List<QuestionAnswer>() {
				new QuestionAnswer("Ron Atkinson", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Who is the only Scottish player to have been named European Footballer of the Year?", new List<QuestionAnswer>() {
				new QuestionAnswer("Denis Law", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            // NUMBERS question whose answer is again the string "5", a separate QuestionAnswer
            // object with the same text as the earlier ones.
            questions.Add(new TextQuestion.Question("How many football World Cups have been won by Brazil?", new List<QuestionAnswer>() {
				new QuestionAnswer("5", true)
			}, NUMBERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Who scored the first goal in the history of the Premier League?", new List<QuestionAnswer>() {
				new QuestionAnswer("Brian Deane", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Which football team play at the KC Stadium?", new List<QuestionAnswer>() {
				new QuestionAnswer("Hull City", true)
			}, FOOTBALL_TEAMS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Which Scottish League football team are nicknamed the \'Gable Endies\'?", new List<QuestionAnswer>() {
				new QuestionAnswer("Montrose", true)
			}, FOOTBALL_TEAMS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            // The only question using the COLOURS list, with a single answer flagged true.
            questions.Add(new TextQuestion.Question("What colour sweatshirt did Brian Clough always wear to matches?", new List<QuestionAnswer>() {
				new QuestionAnswer("Green", true)
			}, COLOURS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Who is second in the all-time Premiership League top goalscores\' list?", new List<QuestionAnswer>() {
				new QuestionAnswer("Andy Cole", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Who was Britian\'s first one million pound player?", new List<QuestionAnswer>() {
				new QuestionAnswer("Trevor Francis", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Which team used to play at Filbert Street?", new List<QuestionAnswer>() {
				new QuestionAnswer("Leicester City", true)
			}, FOOTBALL_TEAMS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Matthew Le Tissier played for which team?", new List<QuestionAnswer>() {
				new QuestionAnswer("Southampton", true)
			}, FOOTBALL_TEAMS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Which English league team\'s name starts with 5 consonants?", new List<QuestionAnswer>() {
				new QuestionAnswer("Crystal Palace", true)
			}, FOOTBALL_TEAMS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Which German club did Kevin Keegan play for?", new List<QuestionAnswer>() {
				new QuestionAnswer("Hamburger SV", true)
			}, FOOTBALL_TEAMS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Which club did Sir Alex Ferguson call \'a small club, with a small mentality\' in 2009?", new List<QuestionAnswer>() {
				new QuestionAnswer("Manchester City", true)
			}, FOOTBALL_TEAMS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            // The last NUMBERS question in the set. Its answer is passed as the string "3" like
            // the other numeric answers.
            questions.Add(new TextQuestion.Question("How many Premier League titles have Arsenal won?", new List<QuestionAnswer>() {
				new QuestionAnswer("3", true)
			}, NUMBERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Which famous team were originally known as Newton Heath?", new List<QuestionAnswer>() {
				new QuestionAnswer("Manchester United", true)
			}, FOOTBALL_TEAMS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            // The last question tagged NATIONALITY. The three questions with this tag all receive
            // the same list object built at the top of the method.
            questions.Add(new TextQuestion.Question("What nationality is ex Fulham manager Martin Jol?", new List<QuestionAnswer>() {
				new QuestionAnswer("Dutch", true)
			}, NATIONALITY_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Who is the English Premier League\'s all time leading goal scorer?", new List<QuestionAnswer>() {
				new QuestionAnswer("Alan Shearer", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Who did Barcelona sell to Real Madrid for 60 million Euros in 2010?", new List<QuestionAnswer>() {
				new QuestionAnswer("Luis Figo", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            questions.Add(new TextQuestion.Question("Name the manager of the Wales national football team?", new List<QuestionAnswer>() {
				new QuestionAnswer("Chris Coleman", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            // The last question tagged COUNTRY_NAME, with one answer flagged true naming the host
            // country.
            questions.Add(new TextQuestion.Question("Which country hosted the 1970 World Cup?", new List<QuestionAnswer>() {
				new QuestionAnswer("Mexico", true)
			}, COUNTRY_NAME_AND_FOOTBALL_AND_SPORT_AND_ALL));
            // The final question. After this Add, the local list holds every question built above
            // in the order written, ready to be handed over in one call.
            questions.Add(new TextQuestion.Question("Who did Miss McLoughlin marry in 2008?", new List<QuestionAnswer>() {
				new QuestionAnswer("Wayne Rooney", true)
			}, FOOTBALL_PLAYERS_AND_FOOTBALL_AND_SPORT_AND_ALL));
            // The only point where anything leaves this method. If any constructor above throws,
            // this line is never reached and none of the set is registered. The store receives the
            // list object built here, and this method keeps no reference to it after returning.
            QuestionsStore.AddQuestions(questions);
        }
    }
}
